/*
 * Holds one row of a paged result set as a bindable object: typed backing fields, each exposed
 * through a property that raises PropertyChanged only when its value changes, plus a dictionary
 * for six personnel columns. GetValueFromField and SetValueFromField give generic, enum-keyed
 * access to the same state, so a caller can fill or read a row by PagedItemResultField without
 * naming properties. The two paths share the backing fields but differ in notification: property
 * setters notify listeners, while SetValueFromField writes fields directly and raises no event.
 * The personnel columns live only in the private dictionary, so only the two enum-keyed methods
 * reach them.
 */
using System;
using VelriRex.KnownObjects;
using System.ComponentModel;

namespace VelriRex.Paging
{
    #region PagedItemResult

    /// <summary>
    /// Class that defines a paged item in the result set.
    /// 
    /// Paged Item Result contains only a small subset of possible properties. <para />
    /// However, since it computes property values based PagedItemResultField and its derived from INotifyPropertyChanged, it enables dynamic property update in WPF-based UI.
    /// </summary>
    public class PagedItemResult : INotifyPropertyChanged
    {

        #region Fields

        /// <summary>
        /// Stays 0 until the three-argument constructor, SetValueFromField or the ObjectType
        /// property assigns it.
        /// </summary>
        private int _objectType;
        /// <summary>
        /// Starts as Guid.Empty; the enum-keyed getter hands this out in string form, while the
        /// caObjectId property returns the Guid itself.
        /// </summary>
        private Guid _caObjectId = Guid.Empty;
        /// <summary>
        /// Starts empty rather than null, but the three-argument constructor and the ItemName
        /// property will store a null if given one.
        /// </summary>
        private string _itemName = String.Empty;
        /// <summary>
        /// DateTime.MinValue stands for a time never supplied; Convert.ToDateTime(null) in
        /// SetValueFromField yields the same value.
        /// </summary>
        private DateTime _lastModified = DateTime.MinValue;
        private string _lastModifiedBy = String.Empty;
        /// <summary>
        /// Defaults to true, unlike IsEnabled, so a row counts as in the user partition until told
        /// otherwise.
        /// </summary>
        private bool _isInUserPartition = true;
        private bool _isEnabled = false;
        /// <summary>
        /// ItemField1 to ItemField9 are reachable both through their properties and through the
        /// enum-keyed methods, and stay null until assigned.
        /// </summary>
        private string _itemField1;
        private string _itemField2;
        private string _itemField3;
        private string _itemField4;
        private string _itemField5;
        private string _itemField6;
        private string _itemField7;
        private string _itemField8;
        private string _itemField9;
        private string _itemField10;
        /// <summary>
        /// ItemField10 to ItemField17 have no case in GetValueFromField or SetValueFromField, so
        /// only their properties read and write them.
        /// </summary>
        private string _itemField11;
        /// <summary>
        /// Fields 12, 14 and 16 are bools defaulting to false, while the odd-numbered ones around
        /// them are strings.
        /// </summary>
        private bool _itemField12 = false;
        private string _itemField13;
        private bool _itemField14 = false;
        private string _itemField15;
        private bool _itemField16 = false;
        private string _itemField17;
        private int _keyValue1 = 0;
        private string _keyValue2;
        /// <summary>
        /// Keyed by Facility, BadgeID, LastName, FirstName, MiddleName and PIVI; a key exists only
        /// after SetValueFromField has stored it. The reference is readonly but the contents
        /// change, and no PropertyChanged is raised when they do.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<PagedItemResultField, string> _personnelFields = new System.Collections.Generic.Dictionary<PagedItemResultField, string>();

        #endregion

        #region ctor

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PagedItemResult()
        {

        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public PagedItemResult(int objectType, Guid caObjectId, String itemName)
            :this()
        {
            // set field values
            _objectType = objectType;
            // Fields are assigned directly rather than through the properties, so no
            // PropertyChanged is raised; no handler can be attached during construction anyway.
            _caObjectId = caObjectId;
            // itemName is stored as given, so a null argument replaces the empty-string default
            // with null.
            _itemName = itemName;
        }

        #endregion

        #region GetValueFromField

        /// <summary>
        /// Method to return matching field value
        /// </summary>
        /// <param name="fldType"></param>
        /// <returns></returns>
        public object GetValueFromField(PagedItemResultField fldType)
        {
            // Returns the raw backing value boxed as object, so callers must cast to that field's
            // own type (int, bool, DateTime or string); reading never raises PropertyChanged.
            switch (fldType)
            {
                case PagedItemResultField.ObjectType:
                    return _objectType;

                // Returned as a string, not a Guid, in the default hyphenated form; that string
                // parses back through the Guid constructor in SetValueFromField, so a
                // read-then-write round trip keeps the value.
                case PagedItemResultField.caObjectId:
                    return _caObjectId.ToString();

                case PagedItemResultField.ItemName:
                    return _itemName;

                case PagedItemResultField.LastModified:
                    return _lastModified;

                case PagedItemResultField.LastModifiedBy:
                    return _lastModifiedBy;

                case PagedItemResultField.IsInUserPartition:
                    return _isInUserPartition;

                case PagedItemResultField.IsEnabled:
                    return _isEnabled;

                case PagedItemResultField.ItemField1:
                    return _itemField1;

                case PagedItemResultField.ItemField2:
                    return _itemField2;

                case PagedItemResultField.ItemField3:
                    return _itemField3;

                case PagedItemResultField.ItemField4:
                    return _itemField4;

                case PagedItemResultField.ItemField5:
                    return _itemField5;

                case PagedItemResultField.ItemField6:
                    return _itemField6;

                case PagedItemResultField.ItemField7:
                    return _itemField7;

                case PagedItemResultField.ItemField8:
                    return _itemField8;

                case PagedItemResultField.ItemField9:
                    return _itemField9;

                case PagedItemResultField.KeyValue1:
                    return _keyValue1;

                case PagedItemResultField.KeyValue2:
                    return _keyValue2;

                // The personnel grid's own columns.
                case PagedItemResultField.Facility:
                // The six personnel columns share one lookup in _personnelFields, and a column
                // never set on this row yields null rather than throwing.
                case PagedItemResultField.BadgeID:
                case PagedItemResultField.LastName:
                case PagedItemResultField.FirstName:
                case PagedItemResultField.MiddleName:
                case PagedItemResultField.PIVI:
                    string personnelValue;
                    return _personnelFields.TryGetValue(fldType, out personnelValue) ? personnelValue : null;

                // Any enum value without a case above reads as null, which a caller cannot tell
                // apart from a stored null.
                default:
                    return null;
            }
        }

        #endregion

        #region SetValueFromField

        /// <summary>
        /// Method to set a field value
        /// </summary>
        /// <param name="fldType"></param>
        /// <param name="pValue"></param>
        public void SetValueFromField(PagedItemResultField fldType, object pValue)
        {
            // Writes straight into backing fields, bypassing the property setters, so bound UI is
            // not notified; callers that need a refresh must go through the properties. A field
            // with no matching case is silently ignored because the switch has no default.
            switch (fldType)
            {
                case PagedItemResultField.ObjectType:
                    // Convert.ToInt32 accepts numbers and numeric strings; a double rounds to the
                    // nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4, and null becomes
                    // 0.
                    _objectType = Convert.ToInt32(pValue);
                    break;

                case PagedItemResultField.caObjectId:
                    // Parses the value's string form, so a Guid or the string from
                    // GetValueFromField both work; null throws NullReferenceException from
                    // ToString and a malformed string throws FormatException.
                    Guid myGuid = new Guid(pValue.ToString());
                    _caObjectId = myGuid;
                    break;

                case PagedItemResultField.ItemName:
                    // ToString on a null value throws NullReferenceException, which holds for
                    // every case below that calls pValue.ToString().
                    _itemName = pValue.ToString();
                    break;

                case PagedItemResultField.LastModified:
                    // A text date is parsed with the current culture, so the same string can give
                    // different dates on differently configured machines; null gives
                    // DateTime.MinValue.
                    _lastModified = Convert.ToDateTime(pValue);
                    break;

                case PagedItemResultField.LastModifiedBy:
                    _lastModifiedBy = pValue.ToString();
                    break;

                case PagedItemResultField.IsInUserPartition:
                    // Convert.ToBoolean takes a bool, a number (nonzero is true) or the strings
                    // "True"/"False" in any letter case; a string such as "1" throws
                    // FormatException, and null gives false.
                    _isInUserPartition = Convert.ToBoolean(pValue);
                    break;

                case PagedItemResultField.IsEnabled:
                    _isEnabled = Convert.ToBoolean(pValue);
                    break;

                case PagedItemResultField.ItemField1:
                    _itemField1 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField2:
                    _itemField2 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField3:
                    _itemField3 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField4:
                    _itemField4 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField5:
                    _itemField5 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField6:
                    _itemField6 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField7:
                    _itemField7 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField8:
                    _itemField8 = pValue.ToString();
                    break;

                case PagedItemResultField.ItemField9:
                    _itemField9 = pValue.ToString();
                    break;

                case PagedItemResultField.KeyValue1:
                    _keyValue1 = Convert.ToInt32(pValue);
                    break;

                case PagedItemResultField.KeyValue2:
                    // Convert.ToString turns null into an empty string, so this case accepts null
                    // where the ItemField cases throw.
                    _keyValue2 = Convert.ToString(pValue);
                    break;

                case PagedItemResultField.Facility:
                case PagedItemResultField.BadgeID:
                case PagedItemResultField.LastName:
                case PagedItemResultField.FirstName:
                case PagedItemResultField.MiddleName:
                case PagedItemResultField.PIVI:
                    // The indexer adds the key or overwrites an existing entry, so repeated sets
                    // keep the last value; a null value throws in ToString before the dictionary
                    // is touched.
                    _personnelFields[fldType] = pValue.ToString();
                    break;
            } // switch
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every property below follows one pattern: the setter assigns and raises PropertyChanged
        /// only when the new value differs, so repeating the same value raises nothing. The name
        /// string passed must match the property name exactly for WPF bindings to refresh.
        /// </summary>
        public int ObjectType
        {
            // DebuggerStepThrough makes the debugger step over this getter instead of into it.
            [System.Diagnostics.DebuggerStepThrough]
            get { return _objectType; }
            set
            {
                if (_objectType != value)
                {
                    _objectType = value;
                    this.NotifyPropertyChanged("ObjectType");
                }
            }
        }

        public Guid caObjectId
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _caObjectId; }
            set
            {
                // Guid equality compares all 128 bits, so assigning an equal Guid built elsewhere
                // raises no event.
                if (_caObjectId != value)
                {
                    _caObjectId = value;
                    this.NotifyPropertyChanged("caObjectId");
                }
            }
        }

        public string ItemName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemName; }
            set
            {
                // String != compares contents ordinally, not references, so an equal string from
                // another source raises nothing, while null versus empty string does count as a
                // change.
                if (_itemName != value)
                {
                    _itemName = value;
                    this.NotifyPropertyChanged("ItemName");
                }
            }
        }

        public DateTime LastModified
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _lastModified; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // (local versus UTC) counts as unchanged and raises no event.
                if (_lastModified != value)
                {
                    _lastModified = value;
                    this.NotifyPropertyChanged("LastModified");
                }
            }
        }

        public string LastModifiedBy
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _lastModifiedBy; }
            set
            {
                if (_lastModifiedBy != value)
                {
                    _lastModifiedBy = value;
                    this.NotifyPropertyChanged("LastModifiedBy");
                }
            }
        }

        public bool IsInUserPartition
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _isInUserPartition; }
            set
            {
                if (_isInUserPartition != value)
                {
                    _isInUserPartition = value;
                    this.NotifyPropertyChanged("IsInUserPartition");
                }
            }
        }

        public bool IsEnabled
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _isEnabled; }
            set
            {
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        public string ItemField1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField1; }
            set
            {
                if (_itemField1 != value)
                {
                    _itemField1 = value;
                    this.NotifyPropertyChanged("ItemField1");
                }
            }
        }

        public string ItemField2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField2; }
            set
            {
                if (_itemField2 != value)
                {
                    _itemField2 = value;
                    this.NotifyPropertyChanged("ItemField2");
                }
            }
        }

        public string ItemField3
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField3; }
            set
            {
                if (_itemField3 != value)
                {
                    _itemField3 = value;
                    this.NotifyPropertyChanged("ItemField3");
                }
            }
        }

        public string ItemField4
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField4; }
            set
            {
                if (_itemField4 != value)
                {
                    _itemField4 = value;
                    this.NotifyPropertyChanged("ItemField4");
                }
            }
        }

        public string ItemField5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField5; }
            set
            {
                if (_itemField5 != value)
                {
                    _itemField5 = value;
                    this.NotifyPropertyChanged("ItemField5");
                }
            }
        }

        public string ItemField6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField6; }
            set
            {
                if (_itemField6 != value)
                {
                    _itemField6 = value;
                    this.NotifyPropertyChanged("ItemField6");
                }
            }
        }

        public string ItemField7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField7; }
            set
            {
                if (_itemField7 != value)
                {
                    _itemField7 = value;
                    this.NotifyPropertyChanged("ItemField7");
                }
            }
        }

        public string ItemField8
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField8; }
            set
            {
                if (_itemField8 != value)
                {
                    _itemField8 = value;
                    this.NotifyPropertyChanged("ItemField8");
                }
            }
        }

        public string ItemField9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField9; }
            set
            {
                if (_itemField9 != value)
                {
                    _itemField9 = value;
                    this.NotifyPropertyChanged("ItemField9");
                }
            }
        }

        public string ItemField10
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField10; }
            set
            {
                if (_itemField10 != value)
                {
                    _itemField10 = value;
                    this.NotifyPropertyChanged("ItemField10");
                }
            }
        }

        public string ItemField11
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField11; }
            set
            {
                if (_itemField11 != value)
                {
                    _itemField11 = value;
                    this.NotifyPropertyChanged("ItemField11");
                }
            }
        }

        public bool ItemField12
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField12; }
            set
            {
                if (_itemField12 != value)
                {
                    _itemField12 = value;
                    this.NotifyPropertyChanged("ItemField12");
                }
            }
        }

        public string ItemField13
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField13; }
            set
            {
                if (_itemField13 != value)
                {
                    _itemField13 = value;
                    this.NotifyPropertyChanged("ItemField13");
                }
            }
        }

        public bool ItemField14
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField14; }
            set
            {
                if (_itemField14 != value)
                {
                    _itemField14 = value;
                    this.NotifyPropertyChanged("ItemField14");
                }
            }
        }

        public string ItemField15
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField15; }
            set
            {
                if (_itemField15 != value)
                {
                    _itemField15 = value;
                    this.NotifyPropertyChanged("ItemField15");
                }
            }
        }

        public bool ItemField16
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField16; }
            set
            {
                if (_itemField16 != value)
                {
                    _itemField16 = value;
                    this.NotifyPropertyChanged("ItemField16");
                }
            }
        }

        public string ItemField17
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _itemField17; }
            set
            {
                if (_itemField17 != value)
                {
                    _itemField17 = value;
                    this.NotifyPropertyChanged("ItemField17");
                }
            }
        }

        public int KeyValue1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _keyValue1; }
            set
            {
                if (_keyValue1 != value)
                {
                    _keyValue1 = value;
                    this.NotifyPropertyChanged("KeyValue1");
                }
            }
        }

        public string KeyValue2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _keyValue2; }
            set
            {
                if (_keyValue2 != value)
                {
                    _keyValue2 = value;
                    this.NotifyPropertyChanged("KeyValue2");
                }
            }
        }

        #endregion

        #region Event - IPropertyChanged

        /// <summary>
        /// Used to ensure UI output property changes caused by directly changing class 
        /// properties. (e.g. directly modifying ItemName property)
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so derived classes can raise change events for their own properties; the
        /// [field: NonSerialized] on the event applies to its compiler-generated delegate field, so
        /// serializers that honour it leave the subscriber list out.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            // The null check skips raising when no handler is attached, since invoking a null
            // delegate would throw NullReferenceException; the sender is this row and the args
            // carry only the property name.
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    #endregion
}

using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;

/// <summary>
/// This class is created only to control all of the items security level
/// Every item that is on the screen can be controlled by this class
/// </summary>
public class FieldSecurity
{
    #region Member Variables, private
    /// <summary>
    /// Null until the first key lookup, then filled once per instance from the table for screenKey;
    /// later ScreenKey changes do not reload it.
    /// </summary>
    private Dictionary<string, FieldSecurityLevel> _securityLevels = null;
    /// <summary>
    /// Maps each WebControl to its per-item security key; a control holds at most one key.
    /// </summary>
    private Hashtable securityKeys = new Hashtable();
    private bool addingnew = false;
    private string screenKey = "";
    private List<RolePartition> _checkedPartitionList = new List<RolePartition>();
    #endregion Member Variables

    #region Constructor
    /// <summary>
    /// empty constructor 
    /// </summary>
    public FieldSecurity()
    {
    }
    #endregion Constructor
    #region Properties
    public string ScreenKey
    {
        get
        {
            return screenKey;
        }
        set
        {
            screenKey = value;
        }
    }
    public bool AddingNew
    {
        get
        {
            return addingnew;
        }
        set
        {
            addingnew = value;
        }
    }

    public Dictionary<string, FieldSecurityLevel> SecurityLevels
    {
        get { return _securityLevels; }
    }

    public List<RolePartition> CheckedPartitionList
    {
        get { return _checkedPartitionList; }
        set { _checkedPartitionList = value; }
    }
    #endregion Properties

    #region Public Methods
    /// <summary>
    /// set a security key for a control on the screen 
    /// for advanced field security on per item level
    /// </summary>
    /// <param name="control"></param>
    /// <param name="value"></param>
    public void SetSecurityKey(WebControl control, string value)
    {
        if (value == null)
            value = string.Empty;

        // An empty or null key unregisters the control, so ApplySecurity leaves it untouched.
        if (value.Length == 0)
        {
            securityKeys.Remove(control);
            return;
        }
        securityKeys[control] = value;
    }

    /// <summary>
    /// Read the Per Item security level from Field_Security_Level table
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public FieldSecurityLevel GetFieldSecurityLevelForKey(string key)
    {
        // An empty key never triggers the database load and counts as no restriction.
        if (string.IsNullOrEmpty(key))
            return FieldSecurityLevel.FullAccess;

        if (_securityLevels == null)
            _securityLevels = ClientData.GetFieldSecurityLevelForWebScreen(screenKey);

        // Keys absent from the loaded table fall back to None, which leaves the control as the
        // screen default set it.
        if (_securityLevels != null && _securityLevels.ContainsKey(key))
            return _securityLevels[key];

        return FieldSecurityLevel.FullAccess;
    }
    /// <summary>
    /// Make the controls inherit the general security level for that screen's privilege 
    /// </summary>
    /// <param name="ctrl"></param>
    /// <param name="screenChildPrivLevel"></param>
    public void ApplyDefaultSecurity(WebControl ctrl, FieldSecurityLevel screenChildPrivLevel)
    {
        // Levels other than None and ReadOnly change nothing here; Invisible is applied only by
        // the per-item step.
        switch (screenChildPrivLevel)
        {
            case FieldSecurityLevel.FullAccess:
                ctrl.Enabled = true;
                ctrl.Visible = true;
                break;
            case FieldSecurityLevel.ReadOnly:
                ctrl.Enabled = false;
                break;
        }
    }

    /// <summary>
    /// Get the General screen child's security level for a screen for a role.
    /// </summary>
    /// <param name="screenPrivLevel"></param>
    /// <returns></returns>
    public FieldSecurityLevel GetScreenChildDefaultPrivLevel(int screenPrivLevel)
    {
        // Privilege levels 4 and 5 make every child field read-only by default; any other value,
        // including unknown ones, leaves fields editable.
        switch (screenPrivLevel)
        {
            case 4:
            case 5:
                return FieldSecurityLevel.ReadOnly; // For Edit and View mode 
            default:
                return FieldSecurityLevel.FullAccess; // For Add/Remove and No rights
        }
    }

    /// <summary>
    /// Apply the security level on whatever objects gets added onto securityKeys. This is a 
    /// microsoft collection for caching Controls and their security keys. Now in this method, based 
    /// on the key - it evaluates the levels (NONE, READONLY, FULL )and takes necessary decision to go 
    /// with.
    /// </summary>
    public void ApplySecurity()
    {
        // With no privileges loaded the controls keep whatever state they already had.
        if (ClientData.GetPrivilegeCount() <= 0)
        {
            //order it to send a message to client for immediately chnaging his role!!. This may happen when Console database has database 
            return;
        }
        // The screen's own key is looked up in the same table as the field keys, so it must not
        // clash with a field key.
        FieldSecurityLevel sclevel = GetFieldSecurityLevelForKey(screenKey);
        foreach (DictionaryEntry entry in securityKeys)
        {
            string key = (string)entry.Value;
            WebControl control = (WebControl)entry.Key;

            //first apply the default settings (which is screen's) to the control
            ApplyDefaultSecurity(control, GetScreenChildDefaultPrivLevel((int)sclevel));

            // When adding a new record the screen-wide read-only default is lifted, but a per-item
            // ReadOnly or Invisible below still wins.
            if (addingnew)
                control.Enabled = true;

            //now apply the per item security level 
            switch (GetFieldSecurityLevelForKey(key))
            {
                case FieldSecurityLevel.Hidden:
                    control.Enabled = false;
                    control.Visible = false;
                    break;
                case FieldSecurityLevel.ReadOnly:
                    control.Enabled = false;
                    break;
            }
        }
    }


    public void ApplySubPrivilegeLevelSecurity()
    {
        if (ClientData.GetPrivilegeCount() <= 0)
            //order it to send a message to client for immediately changing his role!!. This may happen when Console database has database errors.
            return;

        int sclevel = 0;
       
        // Any partition with Restriction 0 leaves the level at 0 (unrestricted); otherwise the
        // strictest, i.e. largest, restriction applies. For example, restrictions {2, 3} give 3,
        // while {0, 3} give 0.
        if (_checkedPartitionList != null && _checkedPartitionList.Count > 0)
            if (_checkedPartitionList.Where(w => w.Restriction.Equals(0)).FirstOrDefault() == null)
                sclevel = _checkedPartitionList.Max(w => w.Restriction);

        foreach (DictionaryEntry entry in securityKeys)
        {
            string key = (string)entry.Value;
            WebControl control = (WebControl)entry.Key;
            // Unlike ApplySecurity, a level with no case here leaves controls as they are instead
            // of re-enabling them.
            switch ((FieldSecurityLevel)sclevel)
            {
                case FieldSecurityLevel.Hidden:
                    control.Enabled = false;
                    control.Visible = false;
                    break;
                case FieldSecurityLevel.ReadOnly:
                    // ReadOnly here also forces the control visible again.
                    control.Visible = true;
                    control.Enabled = false;
                    break;                
            }
            
        }
    }
    #endregion
}

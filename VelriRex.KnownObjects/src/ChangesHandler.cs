/*
 * Tracks whether the user has edited any control in a Windows Forms control tree, and mirrors that
 * flag on the Save, Cancel and Close toolbar tools. SetupValueChangeEvents walks the tree and uses
 * reflection to attach OnChangesMadeToControl to each change event of type EventHandler. That
 * handler calls SetChangesMade unless changes are being ignored or a false alarm is pending.
 * ResetChangesMade clears the flag and restores the toolbar. The manager given to the constructor
 * must hold tools keyed Save, Cancel and Close before the flag first changes.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;

namespace VelriRex.KnownObjects
{
    public class ChangesHandler
    {
        /// <summary>
        /// While this is true, SetChangesMade returns at once, so events raised during setup or
        /// data loading do not mark the form as changed.
        /// </summary>
        protected bool InLoadingData { get; set; }
        protected UltraToolbarsManager tbMgr = null;

        bool _changesMade = false;

        public ChangesHandler(UltraToolbarsManager mgr)
        {
            tbMgr = mgr;
        }

        public bool ChangesMade
        {
            get
            {
                return _changesMade;
            }
            set
            {
                _changesMade = value;
            }
        }

        /// <summary>
        /// The next change event clears this flag instead of setting ChangesMade, whatever
        /// IgnoreChanges holds, so exactly one event is skipped.
        /// </summary>
        public bool ChangesMadeFalseAlarm { get; set; }
        public bool IgnoreChanges { get; set; }

        protected virtual void UpdateChangesMadeControls()
        {
        }

        public void SetupValueChangeEvents(Control ctrl)
        {
            if (ctrl != null)
            {
                // The earlier value is restored at the end, so the recursive calls below keep the
                // outer call's loading state.
                bool oldLoading = InLoadingData;
                InLoadingData = true;
                bool ignoreControl = false;

                foreach (Control c in ctrl.Controls)
                {
                    object zeroCheck = c.Tag;
                    // A control whose Tag converts to the integer 0 is skipped together with its
                    // children. A null Tag, or one that throws on conversion, leaves the control
                    // included: Tag "0" is skipped and Tag "x" is wired.
                    ignoreControl = (zeroCheck != null);

                    if (ignoreControl)
                    {
                        try
                        {
                            ignoreControl = Convert.ToInt32(zeroCheck).Equals(0);
                        }
                        catch
                        {
                            ignoreControl = false;
                        }
                    }

                    if (!ignoreControl)
                    {
                        SetEventHandler(c, "ValueChanged");
                        SetEventHandler(c, "CheckedChanged");
                        SetEventHandler(c, "SelectedIndexChanged");
                        SetEventHandler(c, "SelectedValueChanged");
                        SetEventHandler(c, "TextChanged");

                        if (c.HasChildren)
                            SetupValueChangeEvents(c);
                    }
                }

                ResetChangesMade();

                InLoadingData = oldLoading;
            }
        }

        public void ResetChangesMade()
        {
            if (_changesMade)
            {
                _changesMade = false;

                tbMgr.Tools["Save"].SharedProps.Enabled = false;
                tbMgr.Tools["Cancel"].SharedProps.Enabled = false;
                tbMgr.Tools["Close"].SharedProps.Enabled = true;

                UpdateChangesMadeControls();
            }

            IgnoreChanges = false;
        }

        public void SetChangesMade()
        {
            if (this.InLoadingData)
                return;

            if (!_changesMade)
            {
                _changesMade = true;

                tbMgr.Tools["Save"].SharedProps.Enabled = true;
                tbMgr.Tools["Cancel"].SharedProps.Enabled = true;
                tbMgr.Tools["Close"].SharedProps.Enabled = false;

                UpdateChangesMadeControls();
            }
        }

        #region Privates
        void SetEventHandler(Control c, string pEventName)
        {
            EventInfo evt = null;
            evt = c.GetType().GetEvent(pEventName);

            // Missing events, and events whose delegate type is anything other than EventHandler,
            // are skipped silently. Running setup twice on the same controls attaches the handler
            // twice.
            if (evt != null && evt.EventHandlerType == typeof(EventHandler))
            {
                evt.AddEventHandler(c, new EventHandler(this.OnChangesMadeToControl));
            }
        }

        protected void OnChangesMadeToControl(object sender, EventArgs e)
        {
            if (!IgnoreChanges && !ChangesMadeFalseAlarm)
            {
                SetChangesMade();
            }
            else
            {
                ChangesMadeFalseAlarm = false;
            }
        }
        #endregion
    }
}

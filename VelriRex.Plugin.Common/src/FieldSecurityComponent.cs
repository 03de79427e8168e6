/*
 * Adds a SecurityKey property to WinForms controls, keeps a map from each control to its key, and
 * enables, disables or hides those controls according to field security levels fetched from
 * ClientData for the screen. GetFieldSecurityLevelForKey fetches the level dictionary on first use
 * and caches it, and any key it cannot find gives FullAccess. ApplySecurity, ApplySecurityAfter
 * and ApplySubPrivilegeLevelSecurity each walk the map, and each leaves every control untouched
 * when ClientData reports no privileges. DoInformationExport writes the configured and
 * unconfigured controls of a screen to a text file.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using VelriRex.KnownObjects;
using VelriRex.BL.ClientDataHandler;
using VelriRex.Plugin.Interface;
using System.Collections.Generic;
namespace VelriRex.Plugin.Common
{
    [ProvideProperty("SecurityKey", typeof(Control))]
	public class FieldSecurityComponent : Component, IExtenderProvider
	{
        /// <summary>
        /// it is too complicated to create a proper viewer for this information
        /// instead an external text file is badass and easy
        /// Actually if this is better than read-only it
        /// will need to be a factory that returns the appropriate screen
        /// </summary>
        public static bool ExportInformation = false;

        /// <summary>
        /// Cast to FieldSecurityLevel by ApplySubPrivilegeLevelSecurity, which applies this one
        /// level to every registered control whatever its key.
        /// </summary>
        public int Restriction;

        #region designer variables
        /// <summary>
        /// Maps each Control to its key string; SetSecurityKey removes an entry instead of storing
        /// an empty key, so every entry holds a non-empty key.
        /// </summary>
        private Hashtable securityKeys = new Hashtable();
        private string screenKey = "";
        /// <summary>
        /// Null until the first successful lookup, then reused; changing ScreenKey afterwards does
        /// not reload it.
        /// </summary>
        private Dictionary<string, FieldSecurityLevel> _securityLevels;
        #endregion

		#region constructors

		public FieldSecurityComponent()
		{
			// This call is required by the Windows.Forms COMPONENT designer.
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent runs only when a container is given; otherwise components stays null
		/// and Dispose skips it.
		/// </summary>
		public FieldSecurityComponent(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
				InitializeComponent();
			}
		}

		#endregion

		#region IExtenderProvider interface functions

		bool IExtenderProvider.CanExtend(Object extendee)
		{
			if (extendee is Control)
			{
                if (!(extendee is FieldSecurityComponent))
                    return true;
			}
			return false;
		}
		#endregion

        /// <summary>
        /// An empty screen key is looked up as "GLOBAL".
        /// </summary>
        private string GetScreenKeyForLookup()
        {
            string result = this.screenKey;
            if (string.IsNullOrEmpty(result))
            {
                result = "GLOBAL";
            }
            return result;
        }

        public FieldSecurityLevel GetFieldSecurityLevelForKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return FieldSecurityLevel.FullAccess;
            }
            // In design mode no lookup is made, so every key gives FullAccess; a null result
            // leaves the field null, so the next call tries again.
            if(this._securityLevels == null && (!this.DesignMode))
            {
                this._securityLevels = ClientData.GetFieldSecurityLevelForScreen(this.GetScreenKeyForLookup());
            }
            if (this._securityLevels != null && this._securityLevels.ContainsKey(key))
            {
                return this._securityLevels[key];
            }
            return FieldSecurityLevel.FullAccess;
        }

		#region custom properties

		[DefaultValue("")]
		public string GetSecurityKey(Control control)
		{
			// The Hashtable indexer gives null for an unregistered control, which becomes an empty
			// key and so FullAccess.
			string key = (string)this.securityKeys[control];
			if (key == null)
			{
				key = string.Empty;
			}
			return key;
		}

        public bool AddingNew { get; set; }

		#endregion

		#region public methods

        /// <summary>
        /// Passing null or an empty string unregisters the control.
        /// </summary>
        public void SetSecurityKey(Control control, string value)
		{
			if (value == null)
			{
				value = string.Empty;
			}
			if (value.Length == 0)
			{
				this.securityKeys.Remove(control);
			}
			else
			{
				this.securityKeys[control] = value;
			}
		}
    
        [DefaultValue("GLOBAL")]
        public string ScreenKey
        {
            get { return this.screenKey; }
            set { this.screenKey = value; }
        }

        public FieldSecurityLevel GetFieldSecurityLevelForControl(Control control)
        {
            string key = this.GetSecurityKey(control);
            return this.GetFieldSecurityLevelForKey(key);
        }

		public void ApplySecurity()
		{
			// With no privileges, controls keep their current Enabled and Visible state.
			if (ClientData.GetPrivilegeCount() > 0)
			{
				// The raw screenKey is used here, so an empty one gives FullAccess rather than the
				// GLOBAL lookup; for example, a screen level whose int value is 4 maps to ReadOnly
				// below, which disables controls whose own keys allow full access.
				FieldSecurityLevel screenLevel = this.GetFieldSecurityLevelForKey(this.screenKey);
				foreach (DictionaryEntry de in this.securityKeys)
				{
					string key = (string)de.Value;
					Control ctrl = (Control)de.Key;
					switch (this.GetFieldSecurityLevelForKey(key))
					{
						case FieldSecurityLevel.ReadOnly:
							ctrl.Enabled = false;
							ctrl.Visible = true;
							break;
						case FieldSecurityLevel.Hidden:
							ctrl.Enabled = false;
							ctrl.Visible = false;
							break;
						// FullAccess and any other level take the screen's default; AddingNew then
						// re-enables the control even when that default made it read-only, leaving
						// Visible as the default set it.
						default:
							this.ApplyDefaultSecurity(ctrl, this.GetScreenChildDefaultPrivLevel((int)screenLevel));
							if (this.AddingNew)
							{
								ctrl.Enabled = true;
							}
							break;
					}
				}
			}
		}

		/// <summary>
		/// Unlike ApplySecurity, ReadOnly here does not force Visible and other levels leave the
		/// control alone, so this pass only restricts.
		/// </summary>
		public void ApplySecurityAfter()
		{
			if (ClientData.GetPrivilegeCount() > 0)
			{
				foreach (DictionaryEntry de in this.securityKeys)
				{
					string key = (string)de.Value;
					Control ctrl = (Control)de.Key;
					switch (this.GetFieldSecurityLevelForKey(key))
					{
						case FieldSecurityLevel.ReadOnly:
							ctrl.Enabled = false;
							break;
						case FieldSecurityLevel.Hidden:
							ctrl.Enabled = false;
							ctrl.Visible = false;
							break;
						default: break;
					}
				}
			}
		}

        /// <summary>
        /// FullAccess enables and shows the control, ReadOnly only disables it, and any other level
        /// leaves it as it is.
        /// </summary>
        public void ApplyDefaultSecurity(Control ctrl, FieldSecurityLevel screenChildPrivLevel)
        {
            // Forgot that UGrid is what it is and cannot be disabled. We would have to
            // juggle the grid between a data source containing rows vs. one containing none.
            // Alternatively, the extent of the problem is reached when records exist and the
            // change will be to change the BackColor of the grid when not allowing modification.
            switch (screenChildPrivLevel)
            {
                case FieldSecurityLevel.FullAccess:
                    ctrl.Enabled = true;
                    ctrl.Visible = true;
                    break;
                case FieldSecurityLevel.ReadOnly:
                    ctrl.Enabled = false;
                    break;
                default: break;
            }
        }

		public void ApplySubPrivilegeLevelSecurity()
		{
			if (ClientData.GetPrivilegeCount() > 0)
			{
				foreach (DictionaryEntry de in this.securityKeys)
				{
					Control ctrl = (Control)de.Key;
					switch ((FieldSecurityLevel)this.Restriction)
					{
						case FieldSecurityLevel.ReadOnly:
							ctrl.Enabled = false;
							break;
						case FieldSecurityLevel.Hidden:
							ctrl.Enabled = false;
							ctrl.Visible = false;
							break;
						default: break;
					}
				}
			}
		}

        /// <summary>
        /// Screen levels 4 and 5 give ReadOnly; every other value gives FullAccess.
        /// </summary>
        public FieldSecurityLevel GetScreenChildDefaultPrivLevel(int screenPrivLevel)
        {
            FieldSecurityLevel screenChildPrivLevel = FieldSecurityLevel.FullAccess;
            switch (screenPrivLevel)
            {
                case 4:
                case 5: screenChildPrivLevel = FieldSecurityLevel.ReadOnly; break;
                default: break;
            }
            return screenChildPrivLevel;
        }
        
        /// <summary>
        /// Writes "text | name | type" for c, then recurses into its children; a control that has a
        /// key ends the walk there, so its whole subtree is left out.
        /// </summary>
        private void AddUnconfiguredChildren(Control c, StreamWriter sw)
        {
            if ((c == null) || this.securityKeys.ContainsKey(c) || (sw == null))
                return;

            string typeName = c.GetType().ToString();
            string controlName = c.Name;
            string controlText = c.Name;
            // Caption is preferred over Text; when neither exists as a string property, the
            // control's Name stands in as its text.
            System.Reflection.PropertyInfo pInfo = c.GetType().GetProperty("Caption");
            if (pInfo == null)
            {
                pInfo = c.GetType().GetProperty("Text");
            }
            if ((pInfo != null) && (pInfo.PropertyType == typeof(string)))
            {
                controlText = pInfo.GetValue(c, null) as string;
            }
            sw.WriteLine("{0} | {1} | {2}", controlText, controlName, typeName);

            foreach (Control child in c.Controls)
            {
                this.AddUnconfiguredChildren(child, sw);
            }
        }

        /// <summary>
        /// The file goes to the current directory, and the tick count in its name keeps repeated
        /// exports apart.
        /// </summary>
        public void DoInformationExport(Control ctrl)
        {
            string fileName = string.Format("ScreenSecurity_{0}_{1}.txt", 
                this.ScreenKey, DateTime.Now.Ticks);
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
            StreamWriter sw = System.IO.File.CreateText(fileName);
            sw.WriteLine("ScreenKey={0}", this.ScreenKey);
            sw.WriteLine();

            sw.WriteLine("Configured Controls");
            foreach (DictionaryEntry de in this.securityKeys)
            {
                Control c = de.Key as Control;
                if (c == null)
                    continue;

                string typeName = c.GetType().ToString();
                string controlName = c.Name;
                string key = de.Value as string;
                // This can trigger the first ClientData lookup for the screen.
                string priv = this.GetFieldSecurityLevelForKey(key).ToString();
                sw.WriteLine("{0} | {1} | {2} | {3}", key, priv, controlName, typeName);
            }

            // Without a root control, only the configured section is written.
            if (ctrl != null)
            {
                sw.WriteLine();
                sw.WriteLine();
                sw.WriteLine("Unconfigured Controls");
                this.AddUnconfiguredChildren(ctrl, sw);
            }

            sw.Flush();
            sw.Close();
            sw = null;
        }

		#endregion
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#endregion
    }
}

using VelriRex.KnownObjects;
using VelriRex.Messaging;
using VelriRex.BL.ClientDataHandler;
using VelriRex.InfoLogger;
using CardAccess.Settings;
using Telratix.Common;
using System.Security.Policy;

namespace VelriRex.Scripting
{
    public abstract partial class Script
    {
        protected string _pluginDirectory;
        private bool _isLoaded = false;
        private int _pnlNo;

        #region Abstract Function Declarations

        /// <summary>
        /// Abstract Function Declaration.
        /// </summary>
        public abstract void GeneratedScript();

        #endregion

        #region Class Properties

        private static CardAccess.Settings.CardAccessSettings _caSettings;

        /// <summary>
        /// Function gets and populates the plugin directory.
        /// </summary>
        public virtual string PluginDirectory
        {
            get { return _pluginDirectory; }
            set { _pluginDirectory = value; }
        }

        /// <summary>
        /// Function gets and populates if the plugin has been loaded.
        /// </summary>
        public virtual bool IsLoaded
        {
            get { return _isLoaded; }
            set { _isLoaded = value; }
        }

        /// <summary>
        /// Function gets and populates the panel number.
        /// </summary>
        public int pnlNo
        {
            get { return _pnlNo; }
            set { _pnlNo = value; }
        }

        #endregion

        #region Script Framework Function Definitions

        /// <summary>
        /// function called when the script is loaded in the queue.
        /// </summary>
        public virtual void Load()
        {

        }

        /// <summary>
        /// function called when the script is unloaded from the queue.
        /// </summary>
        public virtual void Unload()
        {

        }

        /// <summary>
        /// Function gets called to load the scripts and set to properties.
        /// </summary>
        /// <param name="pluginDirectory"></param>
        public void ScriptLoad(string pluginDirectory)
        {
            // Loading is idempotent: a second call while loaded returns before Load runs again,
            // and the directory passed then is ignored.
            if (_isLoaded)
                return;
            _pluginDirectory = pluginDirectory;
            // The loaded flag is set only after Load returns, so if Load throws the script stays
            // unloaded and a later ScriptLoad retries it.
            Load();
            _isLoaded = true;
        }

        /// <summary>
        /// Function gets called to unload the scripts.
        /// </summary>
        public void ScriptUnload()
        {
            // Unload runs only for a loaded script; calling this twice, or before ScriptLoad, does
            // nothing.
            if (!_isLoaded)
                return;
            Unload();
            // Clearing the flag lets a later ScriptLoad run Load again with a new plugin
            // directory.
            _isLoaded = false;
        }


        /// <summary>
        /// Default does nothing; derived scripts override this and ProcessSchedule to react to
        /// events and schedules.
        /// </summary>
        public virtual void ProcessEvent(caAlertData eventRec)
        {

        }
        public virtual void ProcessSchedule(CardAccess.SchedulerFrameWork.Schedules scheduleRec)
        {

        }

        #endregion
    }
}

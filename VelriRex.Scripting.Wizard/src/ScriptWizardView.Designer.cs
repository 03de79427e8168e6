namespace VelriRex.Scripting
{
    public partial class ScriptWizardView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private VelriRex.WizardControl.Wizard wcWizard;
        private VelriRex.WizardControl.WizardPage wpServerList;
        private VelriRex.WizardControl.WizardPage wpDevice;
        private VelriRex.WizardControl.WizardPage wpEvents;
        private VelriRex.WizardControl.WizardPage wpAlarm;
        private VelriRex.WizardControl.WizardPage wpRelayCommand;
        private VelriRex.WizardControl.WizardPage wpDoorCommand;
        private VelriRex.WizardControl.WizardPage wpLinkAction;
        private VelriRex.WizardControl.WizardPage wpSendMessage;
        private VelriRex.WizardControl.WizardPage wpScriptPrivilege;
        private VelriRex.WizardControl.WizardPage wpScriptInfo;
        private VelriRex.WizardControl.WizardPage wpBadge;
        private VelriRex.WizardControl.Header headerEvent;
        private Infragistics.Win.Misc.UltraLabel lblScriptType;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptTypeStatus;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptType;
        private Infragistics.Win.Misc.UltraLabel lblTypeStatus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSystemWideScript;
        private VelriRex.WizardControl.Header headerDevice;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbPanel;
        private Infragistics.Win.Misc.UltraLabel lblPanel;
        private VelriRex.WizardControl.Header headerServerList;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbScriptServerList;
        private Infragistics.Win.Misc.UltraLabel lblScriptServerList;
        private VelriRex.WizardControl.Header headerAlarm;
        private VelriRex.WizardControl.Header headerRelayCommand;
        private VelriRex.WizardControl.Header headerLinkAction;
        private VelriRex.WizardControl.Header headerDoorCommand;
        private VelriRex.WizardControl.Header headerSendMessage;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSendMessage;
        private Infragistics.Win.Misc.UltraLabel lblMessageTemplates;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbMessageTemplate;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdOperatorList;
        private VelriRex.WizardControl.Header headerScriptPrivilage;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbOperatorPrivilege;
        private Infragistics.Win.Misc.UltraLabel lblOperatorPrivilage;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkPrintInlistReport;
        private VelriRex.WizardControl.Header headerScriptInfo;
        private Infragistics.Win.Misc.UltraLabel lblScriptName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtScriptLinkName;
        private Infragistics.Win.Misc.UltraLabel lblScriptLinkName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtScriptName;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFinalMessage;
        private System.Windows.Forms.Panel pnlDevice;
        private Infragistics.Win.Misc.UltraLabel lblDevice;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBadgeAPBSetting;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeAPBSetting;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBadgeEnableStatus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeEnableStatus;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbBadgeTrackStatus;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeTrackStatus;
        private VelriRex.WizardControl.Header headerBadge;
        private System.Windows.Forms.Panel pnlBadge;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBadgeNumber;
        private Infragistics.Win.Misc.UltraLabel lblBadgeNumber;
        private Infragistics.Win.Misc.UltraLabel lblFacilityNumber;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor spnFacility;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBadgeInfo;
        private System.Windows.Forms.Label lblInListReportWarning;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdAlarmArming;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdRelayCommand;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdLinkAction;
        private Infragistics.Win.UltraWinGrid.UltraGrid grdDoorCommand;
        private System.Windows.Forms.Panel pnlPanel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbDevice;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbThreatLevel;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbLockdownArea;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbLockdownAction;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkThreatLevel;
        private Infragistics.Win.Misc.UltraLabel lblLocadownArea;
        private Infragistics.Win.Misc.UltraLabel lblLockdownAction;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkLockdownArea;
        private VelriRex.Plugin.Common.FieldSecurityComponent fieldSecurityComponent;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor cmbThreatLevelAction;
        private Infragistics.Win.Misc.UltraLabel lblThreatLevelAction;
        private Infragistics.Win.Misc.UltraLabel lblThreatLevel;

        private System.Configuration.Configuration appConfig;
        private VelriRex.KnownObjects.BusinessLayerClass bc;
        private System.EventHandler eventHandler;
        private PanelTypes panelType;
        private DeviceType deviceType;
        private string generatedScript;
        private int cat;
        private int pnlNo;
        private int deviceNo;
        private int status;
        private int eventClassID;
        private int workstationID;
        private int facility;
        private long badge;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }

}

/*
 * Loads one workstation's settings from the first row of the first table of a DataSet and exposes
 * them as read/write properties covering badging, printing, video, wireless locks, elevator
 * control, alert sounds, colors and view modes. The constructor is the only code here that fills
 * the backing fields from data. After that, each property just reads or replaces its field, and
 * nothing in the class writes values back to a DataSet. Color columns pass through
 * ConvertColorFromString, which falls back to white. The four MaxAlertPriority properties are
 * read-only views of the same fields as AlertSpan1 to AlertSpan4.
 */
using System;
using System.Data;
using System.Drawing;
using Telratix.Common;

namespace VelriRex.KnownObjects
{
	[CLSCompliant(true)]
    public class WorkstationSettingsClass
    {
        /// <summary>
        /// These initializers hold when the constructor finds no row: flags are false,
        /// badgingOption is 0, and the two printer names are empty rather than null.
        /// </summary>
        private int badgingOption = 0;
        private bool useWirelessLocks = false;
        private bool enableSoftwareElevCtrl = false;
        private bool useBadging = false;
        private bool usePrinting = false;
        private bool enableVideoService = false;
        private bool useLinePrinterMode = false;
        private bool useAlertSound = false;
        /// <summary>
        /// Fields without initializers start at 0 or null if no row is read.
        /// </summary>
        private int alertSoundInterval1;
        private int alertSoundInterval2;
        private int alertSoundInterval3;
        private int alertSoundInterval4;
        private int responseSoundInterval;

        /// <summary>
        /// If no row is loaded these stay default(Color), not white. With a row, a blank or
        /// unparsable column becomes Color.White instead.
        /// </summary>
        private Color alertColor1;
        private Color alertColor2;
        private Color alertColor3;
        private Color alertColor4;

        /// <summary>
        /// Filled from the AlertSoundPriority1 to AlertSoundPriority4 columns, and also returned by
        /// MaxAlertPriority1 to MaxAlertPriority4.
        /// </summary>
        private int alertSpan1;
        private int alertSpan2;
        private int alertSpan3;
        private int alertSpan4;

        private string alertSound1;
        private string alertSound2;
        private string alertSound3;
        private string alertSound4;
        private string responseSoundName;
        private string reportPrinter = string.Empty;
        private string eventPrinter = string.Empty;

        private int photoViewMode;
        private int videoView;
        private int mapView;

        /// <summary>
        /// Reads only ds.Tables[0].Rows[0], so extra rows and tables are ignored. A null DataSet,
        /// no tables or an empty first table leaves every field at its initializer, and the object
        /// is still built with those defaults. Each value is fetched by column name through a
        /// MiscUtils helper chosen by the target type.
        /// </summary>
        public WorkstationSettingsClass(DataSet ds)
		{
            try
            {
                if (ds != null)
                {
                    // Both checks are needed because Tables[0] throws when there are no tables,
                    // and Rows[0] throws on an empty table.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].Rows[0];
                        this.TapiId1 = MiscUtils.CheckNull("tapiId1", dr);
                        this.TapiId2 = MiscUtils.CheckNull("tapiId2", dr);
                        this.badgingOption = MiscUtils.CheckIntNull("BadgingOption", dr);
                        this.useBadging = MiscUtils.CheckBooleanNull("UseBadging", dr);
                        this.useAlertSound = MiscUtils.CheckBooleanNull("UseAlertSound", dr);
                        this.enableVideoService = MiscUtils.CheckBooleanNull("EnableVideoService", dr);
                        this.useWirelessLocks = MiscUtils.CheckBooleanNull("UseWirelessLocks", dr);
                        this.enableSoftwareElevCtrl = MiscUtils.CheckBooleanNull("SoftwareElevCtrl", dr);
                        this.alertSoundInterval1 = MiscUtils.CheckIntNull("AlertSoundInterval1", dr);
                        this.alertSoundInterval2 = MiscUtils.CheckIntNull("AlertSoundInterval2", dr);
                        this.alertSoundInterval3 = MiscUtils.CheckIntNull("AlertSoundInterval3", dr);
                        this.alertSoundInterval4 = MiscUtils.CheckIntNull("AlertSoundInterval4", dr);
                        this.responseSoundInterval = MiscUtils.CheckIntNull("ResponseSoundInterval", dr);
                        // Colors are stored as text and parsed here. For example, "Red" becomes
                        // Color.Red, while an empty value becomes Color.White.
                        this.alertColor1 = ConvertColorFromString(MiscUtils.CheckNull("AlertColor1", dr));
                        this.alertColor2 = ConvertColorFromString(MiscUtils.CheckNull("AlertColor2", dr));
                        this.alertColor3 = ConvertColorFromString(MiscUtils.CheckNull("AlertColor3", dr));
                        this.alertColor4 = ConvertColorFromString(MiscUtils.CheckNull("AlertColor4", dr));
                        this.alertSpan1 = MiscUtils.CheckIntNull("AlertSoundPriority1", dr);
                        this.alertSpan2 = MiscUtils.CheckIntNull("AlertSoundPriority2", dr);
                        this.alertSpan3 = MiscUtils.CheckIntNull("AlertSoundPriority3", dr);
                        this.alertSpan4 = MiscUtils.CheckIntNull("AlertSoundPriority4", dr);
                        this.alertSound1 = MiscUtils.CheckNull("AlertSoundName1", dr);
                        this.alertSound2 = MiscUtils.CheckNull("AlertSoundName2", dr);
                        this.alertSound3 = MiscUtils.CheckNull("AlertSoundName3", dr);
                        this.alertSound4 = MiscUtils.CheckNull("AlertSoundName4", dr);
                        this.responseSoundName = MiscUtils.CheckNull("ResponseSoundName", dr);
                        this.usePrinting = MiscUtils.CheckBooleanNull("UsePrinting", dr);
                        this.reportPrinter = MiscUtils.CheckNull("EventPrn", dr);
                        this.useLinePrinterMode = MiscUtils.CheckBooleanNull("UseLinePrinterMode", dr);
                        this.eventPrinter = MiscUtils.CheckNull("EventPrinter", dr);
                        this.photoViewMode = MiscUtils.CheckIntNull("PhotoViewMode", dr);
                        this.videoView = MiscUtils.CheckIntNull("VideoView", dr);
                        this.mapView = MiscUtils.CheckIntNull("MapView", dr);
                        this.ElvCtrlDecMode = MiscUtils.CheckBooleanNull("ElvCtrlDecMode", dr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the reads reaches the caller, so a failed load produces no
                // object.
                throw ex;
            }
		}

		/// <summary>
		/// Parses a stored color name with ColorConverter. Null, empty and the exact text
		/// "Color[Control]" count as unset and give Color.White. Any conversion exception is caught
		/// and also gives Color.White, so a bad value never stops the constructor.
		/// </summary>
		private Color ConvertColorFromString(string str)
		{
			ColorConverter cnv = new ColorConverter();
			Color cl = Color.White;
			try
			{
				// Only this exact text is skipped; a name such as "Control" still goes to the
				// converter.
				if (!string.IsNullOrEmpty(str) && str != "Color[Control]")
					cl = (Color)cnv.ConvertFromString(str);
			}
			catch (Exception)
			{
				cl = Color.White;
			}

			return cl;
		}

		/// <summary>
		/// The constructor sets these from the tapiId1 and tapiId2 columns; they stay null if no
		/// row was read.
		/// </summary>
		public string TapiId1 { get; set; }
        public string TapiId2 { get; set; }

		/// <summary>
		/// From here on, each wrapper reads and writes its backing field with no validation, so any
		/// value, including a negative int, is accepted.
		/// </summary>
		public int BadgingOption
		{
			get { return this.badgingOption; }
			set { this.badgingOption = value; }
		}

		public bool UseBadging
		{
			get { return this.useBadging; }
			set { this.useBadging = value; }
		}

        public bool UsePrinting
        {
            get { return this.usePrinting; }
            set { this.usePrinting = value; }
        }

        public bool EnableVideoService
        {
			get { return this.enableVideoService; }
			set { this.enableVideoService = value; }
		}

        public bool UseWirelessLocks
        {
			get { return this.useWirelessLocks; }
			set { this.useWirelessLocks = value; }
		}

        public bool EnableSoftwareElevCtrl
        {
            get { return this.enableSoftwareElevCtrl; }
            set { this.enableSoftwareElevCtrl = value; }
        }

		public bool UseLinePrinterMode
		{
			get { return this.useLinePrinterMode; }
			set { this.useLinePrinterMode = value; }
		}

        public bool UseAlertSound
		{
            get { return this.useAlertSound; }
            set { this.useAlertSound = value; }
		}

        public string ReportPrinter
        {
            get { return this.reportPrinter; }
            set { this.reportPrinter = value; }
        }

        public string EventPrinter
		{
            get { return this.eventPrinter; }
            set { this.eventPrinter = value; }
		}
		
        /// <summary>
        /// The interval values are stored as read, and no range is enforced.
        /// </summary>
        public int AlertSoundInterval1
		{
            get { return this.alertSoundInterval1; }
            set { this.alertSoundInterval1 = value; }
		}
		
        public int AlertSoundInterval2
		{
            get { return this.alertSoundInterval2; }
            set { this.alertSoundInterval2 = value; }
		}
		
        public int AlertSoundInterval3
		{
            get { return this.alertSoundInterval3; }
            set { this.alertSoundInterval3 = value; }
		}
		
        public int AlertSoundInterval4
		{
            get { return this.alertSoundInterval4; }
            set { this.alertSoundInterval4 = value; }
		}

        public int ResponseSoundInterval
        {
            get { return this.responseSoundInterval; }
            set { this.responseSoundInterval = value; }
        }

        public Color AlertColor1
		{
            get { return this.alertColor1; }
            set { this.alertColor1 = value; }
		}

        public Color AlertColor2
		{
            get { return this.alertColor2; }
            set { this.alertColor2 = value; }
		}

        public Color AlertColor3
		{
            get { return this.alertColor3; }
            set { this.alertColor3 = value; }
		}

        public Color AlertColor4
		{
            get { return this.alertColor4; }
            set { this.alertColor4 = value; }
		}

        public int AlertSpan1
		{
            get { return this.alertSpan1; }
            set { this.alertSpan1 = value; }
		}

        public int AlertSpan2
		{
            get { return this.alertSpan2; }
            set { this.alertSpan2 = value; }
		}

		public int AlertSpan3
		{
            get { return this.alertSpan3; }
            set { this.alertSpan3 = value; }
		}

		public int AlertSpan4
		{
            get { return this.alertSpan4; }
            set { this.alertSpan4 = value; }
		}
		
        /// <summary>
        /// Sound names are kept as given, and nothing here checks that a sound by that name exists.
        /// </summary>
        public string AlertSound1
		{
            get { return this.alertSound1; }
            set { this.alertSound1 = value; }
		}
		
        public string AlertSound2
		{
            get { return this.alertSound2; }
            set { this.alertSound2 = value; }
		}
		
        public string AlertSound3
		{
            get { return this.alertSound3; }
            set { this.alertSound3 = value; }
		}
		
        public string AlertSound4
		{
            get { return this.alertSound4; }
            set { this.alertSound4 = value; }
		}
		
        public string ResponseSoundName
		{
            get { return this.responseSoundName; }
            set { this.responseSoundName = value; }
		}

        public int PhotoViewMode
		{
            get { return this.photoViewMode; }
            set { this.photoViewMode = value; }
		}

        public int VideoView
		{
            get { return this.videoView; }
            set { this.videoView = value; }
		}

        public int MapView
		{
            get { return this.mapView; }
            set { this.mapView = value; }
		}

		/// <summary>
		/// Set from the ElvCtrlDecMode column; false if no row was read.
		/// </summary>
		public bool ElvCtrlDecMode { get; set; }
		
        /// <summary>
        /// Read-only alias of AlertSpan1. Both use alertSpan1, so setting AlertSpan1 changes this
        /// value too.
        /// </summary>
        public int MaxAlertPriority1
		{
            get { return this.alertSpan1; }
		}

        public int MaxAlertPriority2
		{
            get { return this.alertSpan2; }
		}

        public int MaxAlertPriority3
		{
            get { return this.alertSpan3; }
		}

        public int MaxAlertPriority4
		{
            get { return this.alertSpan4; }
		}
	}
}

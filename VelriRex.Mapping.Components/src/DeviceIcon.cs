/*
 * Loads the map's device images into public static WPF Image fields, which other icons such as
 * CameraDeviceIcon read. The constructor asks SystemFacade for a DataSet. InitiallizeIcon then
 * decodes each row's DisplayIcon bytes through GetBitmapImage and uses a switch on
 * MapDisplayIconID to choose the field. After that, the embedded default blink resource is decoded
 * in the same way. The fields stay null until one instance has been built, and each new instance
 * replaces every field whose row carries image bytes with a fresh Image object.
 */
using System;
using System.Windows.Controls;
using VelriRex.Mapping.Facade;
using System.Data;
using System.IO;
using System.Drawing;
using Image = System.Drawing.Image;

namespace VelriRex.Mapping.Components
{
    /// <summary>
    /// The class derives from a Windows Forms Control, yet its fields are WPF
    /// System.Windows.Controls.Image objects. The using alias maps plain Image to
    /// System.Drawing.Image, so the WPF type has to be written out in full throughout this file.
    /// </summary>
    public class DeviceIcon : System.Windows.Forms.Control
    {
        //Panel
        public static System.Windows.Controls.Image Panel_Normal ;
        /// <summary>
        /// Each panel field is filled from the row of the same-named PanelXxx ID. The exceptions
        /// are Panel_NoResponse, Panel_NowResponding and Panel_StillNoResponse, which come from the
        /// IDs NoResponse, NowResponding and StillNoResponse, without the Panel prefix.
        /// </summary>
        public static System.Windows.Controls.Image Panel_Trouble ;
        public static System.Windows.Controls.Image Panel_Data ;
        public static System.Windows.Controls.Image Panel_Firmware ;
        public static System.Windows.Controls.Image Panel_Dialup ;
        public static System.Windows.Controls.Image Panel_InitFailed;
        public static System.Windows.Controls.Image Panel_PasswordViolation;
        public static System.Windows.Controls.Image Panel_NoResponse;
        public static System.Windows.Controls.Image Panel_NowResponding;
        public static System.Windows.Controls.Image Panel_StillNoResponse;
        public static System.Windows.Controls.Image Panel_NotResponding;
        public static System.Windows.Controls.Image Panel_SupervisoryTrouble;
        public static System.Windows.Controls.Image Panel_DisabledByTS;
        public static System.Windows.Controls.Image Panel_PowerFail;
        public static System.Windows.Controls.Image Panel_PowerRestored;

        //Relay
        public static System.Windows.Controls.Image Relay_Off;
        /// <summary>
        /// The relay fields are filled from the OutputOFF and OutputON icon IDs; no ID with Relay
        /// in its name exists in the switch.
        /// </summary>
        public static System.Windows.Controls.Image Relay_On;

        //Link
        public static System.Windows.Controls.Image Link_Activate;
        /// <summary>
        /// The Link fields start null and stay null if the database has no rows for LinkActivate,
        /// LinkDeactivate or LinkDefault; nothing else assigns them.
        /// </summary>
        public static System.Windows.Controls.Image Link_Deactivate;
        public static System.Windows.Controls.Image Link_Default;


        //Input
        public static System.Windows.Controls.Image Input_Normal;
        /// <summary>
        /// Input_TamperAbnormal, Input_TamperNormal and the three Input_TroubleLine fields come
        /// from IDs without the Input prefix: TamperAbnormal, TamperNormal, TroubleLineShort,
        /// TroubleLineOpen and TroubleLineFault.
        /// </summary>
        public static System.Windows.Controls.Image Input_Abnormal;
        public static System.Windows.Controls.Image Input_TamperAbnormal;
        public static System.Windows.Controls.Image Input_TamperNormal;
        public static System.Windows.Controls.Image Input_TroubleLineShort;
        public static System.Windows.Controls.Image Input_TroubleLineOpen;
        public static System.Windows.Controls.Image Input_TroubleLineFault;
        public static System.Windows.Controls.Image Input_HardwareNotPresent;

        //Door
        public static System.Windows.Controls.Image Door_IsSecure ;
        /// <summary>
        /// Door_ReaderOffLine and Door_ReaderOnline come from the ReaderOFFLINE and ReaderONLINE
        /// IDs, and Door_ManualLockDisable comes from DoorManaulLockDisable. A search by field name
        /// alone does not find these cases.
        /// </summary>
        public static System.Windows.Controls.Image Door_FreeAccess;
        public static System.Windows.Controls.Image Door_DisabledByTS;
        public static System.Windows.Controls.Image Door_ManuallyDisabled;
        public static System.Windows.Controls.Image Door_FreeAccessOpen;
        public static System.Windows.Controls.Image Door_Normal;
        /// <summary>
        /// Filled from the DoorNormalWithCamera ID; it stays separate from Door_Normal, so each of
        /// the two icons needs its own database row.
        /// </summary>
        public static System.Windows.Controls.Image Door_Normal_With_Camera;
        public static System.Windows.Controls.Image Door_Bypass ;
        public static System.Windows.Controls.Image Door_ForcedOpen;
        public static System.Windows.Controls.Image Door_NowClosed ;
        public static System.Windows.Controls.Image Door_NowOpen ;
        public static System.Windows.Controls.Image Door_FreeAccessStart;
        public static System.Windows.Controls.Image Door_FreeAccessEnd;
        public static System.Windows.Controls.Image Door_OpenTooLong;
        public static System.Windows.Controls.Image Door_ReaderOffLine;
        public static System.Windows.Controls.Image Door_ReaderOnline;
        public static System.Windows.Controls.Image Door_KeycodeUnlock;
        public static System.Windows.Controls.Image Door_ManualUnlock;
        public static System.Windows.Controls.Image Door_ManualLockEnable;
        public static System.Windows.Controls.Image Door_ManualUnlockDisable;
        public static System.Windows.Controls.Image Door_ManualLockDisable;
        public static System.Windows.Controls.Image Door_ManualUnlockEnable;
        public static System.Windows.Controls.Image Door_ManualLock;

        //Map
        public static System.Windows.Controls.Image Map ;
 

        //Badge
        public static System.Windows.Controls.Image Badge_Duress;
        /// <summary>
        /// All sixteen badge fields are filled from the BadgeXxx ID of the same suffix; for
        /// example, BadgeViolateTZOvr fills Badge_ViolateTZOvr.
        /// </summary>
        public static System.Windows.Controls.Image Badge_ViolateVoid ;
        public static System.Windows.Controls.Image Badge_ViolateTimeOfDay ;
        public static System.Windows.Controls.Image Badge_ViolateFacility ;
        public static System.Windows.Controls.Image Badge_ViolateUnauthorized ;
        public static System.Windows.Controls.Image Badge_ViolatePinCode ;
        public static System.Windows.Controls.Image Badge_ViolateApb ;
        public static System.Windows.Controls.Image Badge_ViolateReissue ;
        public static System.Windows.Controls.Image Badge_ViolateExitOvr ;
        public static System.Windows.Controls.Image Badge_ViolateEntryOvr ;
        public static System.Windows.Controls.Image Badge_ViolateTZOvr ;
        public static System.Windows.Controls.Image Badge_ViolateInteractTO ;
        public static System.Windows.Controls.Image Badge_ViolateTwoMan ;
        public static System.Windows.Controls.Image Badge_ViolateNoMatch ;
        public static System.Windows.Controls.Image Badge_ViolateReUse ;
        public static System.Windows.Controls.Image Badge_ViolateVoidAtPanel ;

        //Camera
        public static System.Windows.Controls.Image Camera_Normal ;
        /// <summary>
        /// CameraDeviceIcon uses Camera_Normal as its normal and fallback image and Camera_Video as
        /// the blink image for the "video" state, so both rows must exist before camera icons are
        /// created.
        /// </summary>
        public static System.Windows.Controls.Image Camera_Video ;

        //Telratix Panel
        public static System.Windows.Controls.Image Telratix_PanelNormal;
        /// <summary>
        /// The four Telratix fields map one-to-one to the TelratixPanelNormal, TelratixAreaNormal,
        /// TelratixZoneNormal and TelratixRelayNormal IDs.
        /// </summary>
        public static System.Windows.Controls.Image Telratix_AreaNormal;
        public static System.Windows.Controls.Image Telratix_ZoneNormal;
        public static System.Windows.Controls.Image Telratix_RelayNormal;

        /// <summary>
        /// Unlike every other field, this one is never taken from the database;
        /// InitiallizeDefaultBlinkIcon decodes it from an embedded resource, so it is set even when
        /// the query returns no rows.
        /// </summary>
        public static System.Windows.Controls.Image Icon_DefaultBlink;


        /// <summary>
        /// Every construction queries the database and overwrites the statics. References already
        /// handed out keep the old Image objects, while CameraDeviceIcon's properties pick up the
        /// new ones on their next read.
        /// </summary>
        public DeviceIcon()
        {
            System.Data.DataSet ds = new System.Data.DataSet(); ;
            SystemFacade sf = new SystemFacade();
            // The DataSet is passed by ref, and its first table is read afterwards, so the facade
            // has to leave at least one table in ds; otherwise Tables[0] in InitiallizeIcon
            // throws.
            sf.GetDeviceIcon(ref ds);
            InitiallizeIcon(ds);
            InitiallizeDefaultBlinkIcon();
            
        }

        
        /// <summary>
        /// Turns a byte array holding an encoded image into a WPF BitmapImage, reading it through a
        /// non-writable MemoryStream over the same array.
        /// </summary>
        private System.Windows.Media.Imaging.BitmapImage GetBitmapImage(byte[] tempImage)
        {
            MemoryStream ms = new MemoryStream(tempImage, false);
            ms.Read(tempImage, 0, tempImage.Length);
            System.Windows.Media.Imaging.BitmapImage bi = new System.Windows.Media.Imaging.BitmapImage();
            System.Windows.Controls.Image newimg = new System.Windows.Controls.Image();

            // BitmapImage only accepts StreamSource between BeginInit and EndInit; setting it
            // after EndInit throws InvalidOperationException.
            bi.BeginInit();
            // The Read just above leaves the stream's position at the end. Seeking back to 0 lets
            // the decoder see the image from its first byte; without it the stream would appear
            // empty.
            ms.Seek(0, SeekOrigin.Begin);
            bi.StreamSource = ms;
            bi.EndInit();
            return bi;
        }

        /// <summary>
        /// Bridges a System.Drawing resource to WPF. ImageConverter serializes the GDI+ image into
        /// a byte array, which then goes through the same GetBitmapImage path as the database
        /// images.
        /// </summary>
        private void InitiallizeDefaultBlinkIcon()
        {
            System.Windows.Controls.Image image1;
            image1 = new System.Windows.Controls.Image();
            ImageConverter converter = new ImageConverter();

            byte[] bytes = (byte[])converter.ConvertTo(Properties.Resources.MappingDeviceDefault, typeof(byte[]));
            image1.Source = GetBitmapImage(bytes);
            // Assigned through the class name because the field is static, so every DeviceIcon
            // instance and every reader share this one image.
            DeviceIcon.Icon_DefaultBlink = image1;
        }
        private void InitiallizeIcon(DataSet dataset)
        {
            
            // Each row yields at most one field assignment. When two rows carry the same
            // MapDisplayIconID, the later row wins, because it overwrites the earlier one.
            foreach (DataRow row in dataset.Tables[0].Rows)
            {
                // Casting an int to an enum never fails, so an ID value with no case in the switch
                // below decodes its bytes and then assigns nothing.
                DeviceIconID iid = (DeviceIconID)Convert.ToInt32(row["MapDisplayIconID"]);
                // A DBNull DisplayIcon skips decoding, and this loop leaves the matching field as
                // it was: null on the first load, or the previous image after a reload.
                if (!Convert.IsDBNull(row["DisplayIcon"]))
                {
                    byte[] bytes = (byte[])row["DisplayIcon"];

                    System.Windows.Controls.Image Image1;
                    Image1 = new System.Windows.Controls.Image();

                    // A new Image element is built for every row, so no two fields share one Image
                    // object.
                    Image1.Source = GetBitmapImage(bytes);

                    switch (iid)
                    {
                        // Together with CameraVideo, this is the pair of fields that
                        // CameraDeviceIcon reads.
                        case DeviceIconID.CameraNormal:
                            Camera_Normal = Image1;
                            break;
                        
                        case DeviceIconID.CameraVideo:
                            Camera_Video = Image1;
                            break ;

                        
                        case DeviceIconID.PanelNormal:
                            Panel_Normal = Image1;
                            break;
                        
                        case DeviceIconID.PanelTrouble:
                            Panel_Trouble = Image1;
                            break ;
                        
                        case DeviceIconID.PanelData:
                            Panel_Data = Image1;
                            break ;
                       
                        case DeviceIconID.PanelFirmware:
                            Panel_Firmware = Image1;
                            break ;
                        
                        case DeviceIconID.PanelDialup:
                            Panel_Dialup = Image1;
                            break;

                        
                        // Output IDs feed the Relay fields; OutputOFF gives Relay_Off, and
                        // OutputON gives Relay_On.
                        case DeviceIconID.OutputOFF:
                            Relay_Off = Image1;
                            break ;
                        
                        case DeviceIconID.OutputON:
                            Relay_On = Image1;
                            break ;

                        
                        case DeviceIconID.LinkDefault:
                            Link_Default = Image1;
                            break ;
                        
                        case DeviceIconID.LinkActivate:
                            Link_Activate = Image1;
                            break ;
                       
                        case DeviceIconID.LinkDeactivate:
                            Link_Deactivate = Image1;
                            break ;

                        
                        case DeviceIconID.InputAbnormal:
                            Input_Abnormal = Image1;
                            break ;
                        
                        case DeviceIconID.InputNormal:
                            Input_Normal = Image1;
                            break ;
                        
                        case DeviceIconID.TamperAbnormal:
                            Input_TamperAbnormal = Image1;
                            break ;
                        
                        case DeviceIconID.TamperNormal:
                            Input_TamperNormal = Image1;
                            break ;
                        
                        case DeviceIconID.TroubleLineShort:
                            Input_TroubleLineShort = Image1;
                            break ;
                        
                        case DeviceIconID.TroubleLineOpen:
                            Input_TroubleLineOpen = Image1;
                            break;
                        
                        case DeviceIconID.TroubleLineFault:
                            Input_TroubleLineFault=Image1;
                            break ;

                        
                        case DeviceIconID.DoorNormal:
                            Door_Normal = Image1;
                            break ;
                        
                        case DeviceIconID.DoorNormalWithCamera:
                            Door_Normal_With_Camera = Image1;
                            break;

                        case DeviceIconID.DoorByPass:
                            Door_Bypass = Image1;
                            break;

                        case DeviceIconID.DoorForcedOpen:
                            Door_ForcedOpen = Image1;
                            break;

                        case DeviceIconID.DoorNowClosed:
                            Door_NowClosed = Image1;
                            break;
                        
                        case DeviceIconID.DoorNowOpen:
                            Door_NowOpen = Image1;
                            break ;
                       
                        case DeviceIconID.DoorFreeAccessStart:
                            Door_FreeAccessStart = Image1;
                            break ;
                       
                        case DeviceIconID.DoorFreeAccessEnd:
                            Door_FreeAccessEnd = Image1;
                            break ;
                        
                        case DeviceIconID.DoorOpenTooLong:
                            Door_OpenTooLong = Image1;
                            break ;
                       
                        // Reader status icons are kept in the Door group of fields.
                        case DeviceIconID.ReaderOFFLINE:
                            Door_ReaderOffLine = Image1;
                            break ;
                        
                        case DeviceIconID.ReaderONLINE:
                            Door_ReaderOnline = Image1;
                            break ;

                        
                        case DeviceIconID.DoorKEYCODEUnlock:
                            Door_KeycodeUnlock = Image1;
                            break ;
                        
                        case DeviceIconID.DoorManualUnlock:
                            Door_ManualUnlock = Image1;
                            break ;
                       
                        case DeviceIconID.DoorManualLockEnable:
                            Door_ManualLockEnable = Image1;
                            break ;
                        
                        case DeviceIconID.DoorManualUnlockDisable:
                            Door_ManualUnlockDisable = Image1;
                            break ;
                       
                        // The ID is spelled DoorManaulLockDisable, and the field is spelled
                        // Door_ManualLockDisable.
                        case DeviceIconID.DoorManaulLockDisable:
                            Door_ManualLockDisable = Image1;
                            break ;
                       
                        case DeviceIconID.DoorManualUnlockEnable:
                            Door_ManualUnlockEnable = Image1;
                            break ;

                        
                        case DeviceIconID.PanelInitFailed:
                            Panel_InitFailed = Image1;
                            break ;
                       
                        case DeviceIconID.PanelPasswordViolation:
                            Panel_PasswordViolation = Image1;
                            break ;
                       
                        // These three response-state IDs have no Panel prefix, yet they fill Panel
                        // fields.
                        case DeviceIconID.NoResponse:
                            Panel_NoResponse=Image1;
                            break ;
                       
                        case DeviceIconID.NowResponding:
                            Panel_NowResponding=Image1;
                            break ;
                        
                        case DeviceIconID.StillNoResponse:
                            Panel_StillNoResponse = Image1;
                            break ;
                        
                        case DeviceIconID.BadgeDuress:
                            Badge_Duress = Image1;
                            break ;
                       
                        case DeviceIconID.BadgeViolateVoid:
                            Badge_ViolateVoid = Image1;
                            break ;
                        
                        case DeviceIconID.BadgeViolateTimeOfDay:
                            Badge_ViolateTimeOfDay = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateFacility:
                            Badge_ViolateFacility = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateUnauthorized:
                            Badge_ViolateUnauthorized = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolatePinCode:
                            Badge_ViolatePinCode = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateApb:
                            Badge_ViolateApb = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateReissue:
                            Badge_ViolateReissue = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateExitOvr:
                            Badge_ViolateExitOvr = Image1;
                            break ;

                       
                        case DeviceIconID.BadgeViolateEntryOvr:
                            Badge_ViolateEntryOvr = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateTZOvr:
                            Badge_ViolateTZOvr = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateInteractTO:
                            Badge_ViolateInteractTO = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateTwoMan:
                            Badge_ViolateTwoMan = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateNoMatch:
                            Badge_ViolateNoMatch = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateReUse:
                            Badge_ViolateReUse = Image1;
                            break ;

                        
                        case DeviceIconID.BadgeViolateVoidAtPanel:
                            Badge_ViolateVoidAtPanel = Image1;
                            break ;

                        
                        // Door_ManualLock has its own case down here, apart from the other manual
                        // lock and unlock cases above, and takes the DoorManualLock ID.
                        case DeviceIconID.DoorManualLock:
                            Door_ManualLock = Image1;
                            break ;

                        
                        // Map is the only field without a group prefix; it comes from the Map ID.
                        case DeviceIconID.Map:
                            Map = Image1;
                            break ;

                        
                        case DeviceIconID.DoorIsSecure:
                            Door_IsSecure = Image1;
                            break ;

                        
                        case DeviceIconID.DoorFreeAccess:
                            Door_FreeAccess = Image1;
                            break ;

                        
                        case DeviceIconID.DoorDisabledByTS:
                            Door_DisabledByTS = Image1;
                            break ;

                        
                        case DeviceIconID.DoorManuallyDisabled:
                            Door_ManuallyDisabled = Image1;
                            break ;

                       
                        case DeviceIconID.DoorFreeAccessOpen:
                            Door_FreeAccessOpen = Image1;
                            break ;

                        
                        case DeviceIconID.PanelNotResponding:
                            Panel_NotResponding = Image1;
                            break ;

                        
                        case DeviceIconID.InputHardwareNotPresent:
                            Input_HardwareNotPresent = Image1;
                            break ;

                        
                        case DeviceIconID.PanelSupervisoryTrouble:
                            Panel_SupervisoryTrouble = Image1;
                            break ;

                        
                        case DeviceIconID.PanelDisabledByTS:
                            Panel_DisabledByTS = Image1;
                            break ;

                        
                        case DeviceIconID.PanelPowerFail:
                            Panel_PowerFail = Image1;
                            break ;

                        
                        case DeviceIconID.PanelPowerRestored:
                            Panel_PowerRestored = Image1;
                            break;

                        
                        // The last group of cases fills the four Telratix fields; any ID after
                        // these in the enum falls through with no assignment.
                        case DeviceIconID.TelratixPanelNormal:
                            Telratix_PanelNormal = Image1;
                            break;

                        
                        case DeviceIconID.TelratixAreaNormal:
                            Telratix_AreaNormal = Image1;
                            break;

                        
                        case DeviceIconID.TelratixZoneNormal:
                            Telratix_ZoneNormal = Image1;
                            break;

                        
                        case DeviceIconID.TelratixRelayNormal:
                            Telratix_RelayNormal = Image1;
                            break;

                    }
                }
                else
                {
                    // This branch runs only for rows whose DisplayIcon is DBNull, and it passes
                    // the already-cast icon ID along.
                    DefaultValue(iid);
                }
            }
        }

        private void DefaultValue(DeviceIconID dv)
        {
            
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Telratix.Common;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Common;
using VelriRex.Plugin.Interface;

namespace VelriRex.Formats
{
    /// <summary>
    /// The badge formats screen: the formats (GetBadgeFormats) beside one format (view BadgeFormat,
    /// table format): its number, type and length, and a length (or character) and offset for each
    /// part of the badge data, as the panels receive them. Each data part must lie within the
    /// format's length. Defaults loads the standard formats.
    /// </summary>
    public class FormatsView : PluginGridNoNameTabBase
    {
        /// <summary>The length (or character) and offset fields of the format, with the text of their line.</summary>
        private static readonly string[][] Parts =
        {
            new[] { "FmtSS", "FmtSSO", "BadgeFormatView_StartSentinal" },
            new[] { "FmtES", "FmtESO", "BadgeFormatView_EndSentinal", "BadgeFormatView_OddParity" },
            new[] { "FmtFS", "FmtFSO", "BadgeFormatView_FieldSeparator", "BadgeFormatView_EvenParity" },
            new[] { "FmtCLen", "FmtCOff", "String_Badge" },
            new[] { "FmtILen", "FmtIOff", "BadgeFormatView_Issue" },
            new[] { "FmtFLen", "FmtFOff", "String_Facility" },
            new[] { "FmtDLen", "FmtDOff" },
            new[] { "FmtCSLen", "FmtCSOff", "BadgeFormatView_CredentialSeries" },
            new[] { "FmtPILen", "FmtPIOff", "BadgeFormatView_PersIdent" },
            new[] { "FmtOCLen", "FmtOCOff" },
            new[] { "FmtOILen", "FmtOIOff", "BadgeFormatView_OrgIdent" },
            new[] { "FmtPOALen", "FmtPOAOff", "BadgeFormatView_PersOrgAssoc" }
        };
        /// <summary>The sentinel and parity lines hold a character or a parity, not a part of the badge data.</summary>
        private const int FirstDataPart = 3;

        private int formatNo;
        private readonly UltraLabel lblFormatNo = new UltraLabel { Location = new Point(16, 8), Size = new Size(110, 17) };
        private readonly UltraNumericEditor neFormatNo = new UltraNumericEditor { Location = new Point(130, 4), Size = new Size(80, 21) };
        private readonly UltraLabel lblFormatType = new UltraLabel { Location = new Point(230, 8), Size = new Size(110, 17) };
        private readonly UltraComboEditor cboFormatType = new UltraComboEditor { Location = new Point(344, 4), Size = new Size(160, 21) };
        private readonly UltraLabel lblFormatLength = new UltraLabel { Location = new Point(16, 33), Size = new Size(110, 17) };
        private readonly UltraNumericEditor neFormatLength = new UltraNumericEditor { Location = new Point(130, 29), Size = new Size(80, 21) };
        private readonly TableLayoutPanel tblParts = new TableLayoutPanel { Location = new Point(16, 84), AutoSize = true, ColumnCount = 3 };
        private readonly Dictionary<string, UltraNumericEditor> partEditors = new Dictionary<string, UltraNumericEditor>();

        public FormatsView()
        {
            lblPartition.Location = new Point(16, 58);
            cboPartitionGroups.Location = new Point(130, 54);
            cboPartitionGroups.Size = new Size(220, 21);
            tblParts.Controls.Add(new UltraLabel());
            tblParts.Controls.Add(new UltraLabel { Text = LanguageLoader.GetText("BadgeFormatView_Length") });
            tblParts.Controls.Add(new UltraLabel { Text = LanguageLoader.GetText("String_Offset") });
            foreach (string[] part in Parts)
            {
                List<string> texts = new List<string>();
                for (int i = 2; i < part.Length; i++)
                    texts.Add(LanguageLoader.GetText(part[i]));
                tblParts.Controls.Add(new UltraLabel { Text = texts.Count > 0 ? string.Join(" / ", texts) : part[0], AutoSize = true, Name = "lbl" + part[0] });
                for (int i = 0; i < 2; i++)
                {
                    UltraNumericEditor editor = new UltraNumericEditor { Width = 70 };
                    partEditors.Add(part[i], editor);
                    tblParts.Controls.Add(editor);
                }
            }
            tpGeneral.Controls.AddRange(new Control[] { lblFormatNo, neFormatNo, lblFormatType, cboFormatType, lblFormatLength, neFormatLength, tblParts });
            fieldSecurityComponent.SetSecurityKey(neFormatNo, "Format No");
            fieldSecurityComponent.SetSecurityKey(cboFormatType, "Format Type");
            fieldSecurityComponent.SetSecurityKey(neFormatLength, "Format Length");
            SetupValueChangeEvents(scMain.Panel2);
        }

        #region screen settings

        protected override string ScreenName { get { return "BadgeFormat"; } }
        public override string SecurityScreenName { get { return "Badge Formats"; } }
        protected override string GetEditorCaption { get { return LanguageLoader.GetText("String_Badge_Formats"); } }
        protected override string KeyFieldName { get { return "caObjectID"; } }
        protected override bool LoadDataInGrid { get { return false; } }
        protected override Control FirstControlToFocus { get { return neFormatLength; } }
        protected override ArrayList HideColumnsArray() { return new ArrayList { "caObjectID" }; }

        protected override void SetLanguageResource()
        {
            tpGeneral.Tab.Text = LanguageLoader.GetText("String_General");
            lblFormatNo.Text = LanguageLoader.GetText("BadgeFormatView_FormatNo");
            lblFormatType.Text = LanguageLoader.GetText("BadgeFormatView_BadgeFormatType");
            lblFormatLength.Text = LanguageLoader.GetText("BadgeFormatView_Format_Length");
        }

        protected override void InternalDisableControls()
        {
            DisableControls(tpGeneral);
        }

        /// <summary>Loads the standard formats (Defaults).</summary>
        public override CustomButtonInfo[] CustomButtons
        {
            get
            {
                List<CustomButtonInfo> buttons = new List<CustomButtonInfo>(base.CustomButtons ?? new CustomButtonInfo[0]);
                buttons.Add(new CustomButtonInfo { ButtonKey = "DefaultFormatsButton", CaptionKey = "BadgeFormatView_Defaults", SmallImageKey = "New" });
                return buttons.ToArray();
            }
        }

        public override void HandleButtonClick(string buttonKey)
        {
            base.HandleButtonClick(buttonKey);
            if (buttonKey == "DefaultFormatsButton"
                && ShowMessageYesNo(LanguageLoader.GetText("BadgeFormatView_LoadDefaultsPrompt"), LanguageLoader.GetText("BadgeFormatView_Defaults")) == DialogResult.Yes)
            {
                ClientData.LoadDefaultBadgeFormats();
                RefreshGrid(CurrentObjectId, EditType.Refresh);
            }
        }

        #endregion

        #region the list

        protected override bool LocalLoadGrid(Guid pObjectId)
        {
            try
            {
                DataSet ds = ClientData.GetBadgeFormats();
                ConvertUTCLastEdit(ds);
                caGrid.SetupDataGrid(ds, pObjectId.ToString());
                SetCount(ds);
                HideColumns();
                return ds.GotData();
            }
            catch (ClientData.MBLConnectionException ex)
            {
                ShowMessage(ex.Message);
                return false;
            }
        }

        #endregion

        #region one format

        protected override void GetPrimaryKeys()
        {
            formatNo = caGrid.GetIntFieldValue("FmtNo");
        }

        protected override QueryParamList GetParameters(Guid pObjectId)
        {
            QueryParamList parameters = new QueryParamList();
            parameters.AddParam("caObjectID", DbType.Guid, pObjectId);
            parameters.AddParam("FmtNo", DbType.Int32, formatNo);
            return parameters;
        }

        protected override bool LoadObjectFromId(Guid pObjectId)
        {
            GetPrimaryKeys();
            return base.LoadObjectFromId(pObjectId);
        }

        protected override void SetDataBindings()
        {
            DataSet ds = bc.WriteData.Data;
            string mt = bc.WriteData.MainTable;
            ClearAllBindings(this);
            neFormatNo.DataBindings.Add(new Binding("Value", ds, IsNull("FmtNo", bc)));
            cboFormatType.DataBindings.Add(new Binding("Value", ds, IsNull("FmtType", bc)));
            neFormatLength.DataBindings.Add(new Binding("Value", ds, IsNull("FmtLength", bc)));
            foreach (KeyValuePair<string, UltraNumericEditor> part in partEditors)
                if (ds.Tables[mt].Columns.Contains(part.Key))
                    part.Value.DataBindings.Add(new Binding("Value", ds, IsNull(part.Key, bc)));
            foreach (string[] part in Parts)
            {
                FieldObj field = bc.WriteData.FieldList.Item(part[0], mt);
                if (field != null && !string.IsNullOrEmpty(field.DisplayLabel) && part.Length == 2)
                    tblParts.Controls["lbl" + part[0]].Text = field.DisplayLabel;
            }
            UpdateAllBindings(this);
            SetupControls(scMain.Panel2, bc, mt, CallValidateControl);
            neFormatNo.ReadOnly = !AddingNew;
            base.SetDataBindings();
        }

        /// <summary>The first part of the badge data that does not lie within the format's length (null: all do).</summary>
        private string PartOutsideFormat(DataRow format)
        {
            int length = MiscUtils.CheckIntNull("FmtLength", format);
            for (int i = FirstDataPart; i < Parts.Length; i++)
            {
                int partLength = MiscUtils.CheckIntNull(Parts[i][0], format), offset = MiscUtils.CheckIntNull(Parts[i][1], format);
                if (partLength > 0 && offset + partLength > length)
                    return tblParts.Controls["lbl" + Parts[i][0]].Text;
            }
            return null;
        }

        protected override bool SaveChanges()
        {
            if (bc == null || !bc.BusinessLayerOk)
                return false;
            EndEdit();
            string outside = PartOutsideFormat(bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]);
            if (outside != null)
            {
                ShowMessage(outside + ": " + LanguageLoader.GetText("Format_FmtLength"));
                return false;
            }
            bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0]["LastUpdated"] = DateTime.UtcNow;
            return base.SaveChanges();
        }

        /// <summary>A new format from the application server, which refuses more than ten.</summary>
        protected override Guid CreateNewDevice()
        {
            string error = null;
            bc = ClientData.AddNewBadgeFormat(ref error, DelayedLookups);
            if (!string.IsNullOrEmpty(error) || bc == null)
            {
                ShowMessage(error ?? LanguageLoader.GetText("String_TryLater"));
                bc = null;
                return Guid.Empty;
            }
            AddingNew = true;
            Guid id = Guid.NewGuid();
            DataRow format = bc.WriteData.Data.Tables[bc.WriteData.MainTable].Rows[0];
            format["caObjectID"] = id;
            formatNo = Convert.ToInt32(format["FmtNo"]);
            return id;
        }

        #endregion
    }
}

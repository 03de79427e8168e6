/*
 * Windows Forms dialog that lets an operator check doors from a partition-scoped list and send
 * manual commands to each checked one: a door action (Lock, Unlock, Unlock Hold), a reader action
 * (Enable, Disable), or a keypad enable or disable. The door list fills only after
 * SetupManualControl runs, because selecting the first partition is what triggers LoadDoorChecks.
 * Every check change goes through CheckedChanged, then ExecuteButtonEnabler, then
 * SetExecuteEnabled and ShowOverrideTime, and these share the newPanel and energizeOverride
 * fields. On execute, door and reader choices become a numeric command per door for
 * ClientData.ManualDoorControl, while the keypad option writes the Reader row directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telratix.Common;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Languages;


namespace VelriRex.ManualControls
{
	public class ManualDoorControlView : Form
	{
		/// <summary>
		/// Strike time override in seconds, written by trbEnergize_Scroll and sent with every door
		/// command. Zero means no override.
		/// </summary>
		private int energizeOverride = 0;
		/// <summary>
		/// Number of checked doors whose DoorItem.NewType is true. CheckedChanged recounts it, and
		/// Clear All and execute reset it to zero.
		/// </summary>
		private int newPanel = 0;
		/// <summary>
		/// Localized unit words and warning text loaded by SetLanguageResource, kept for labels
		/// that are built later.
		/// </summary>
		private string seconds;
		private string minutes;
		private string strikeWarn;
		/// <summary>
		/// Single-door mode state, set only by the two-argument constructor. The -1 values are
		/// never queried because _IsSingleItem stays false.
		/// </summary>
		private bool _IsSingleItem = false;
		private int _PnlRef = -1;
		private int _RdrNo = -1;
		/// <summary>
		/// Guid.Empty makes LoadDoorChecks use the lookup that takes no partition parameter.
		/// </summary>
		private Guid PartitionID = Guid.Empty;
		private bool InLoadingData = false;
		private List<object> registrationsList;
		/// <summary>
		/// Check states keyed by DoorItem reference. Entries are added or removed only in
		/// txtEditorFilter_TextChanged, so items from an earlier load do not match newly created
		/// ones.
		/// </summary>
		private HashSet<object> checkedDoors = new HashSet<object>();

		/// <summary>
		/// Container disposed in Dispose. fieldSecurityComponent is created inside it.
		/// </summary>
		private IContainer components;
		private UltraButton btnExecuteDoorAction;
		private RadioButton rbUnLockHold;
		private RadioButton rbLock;
		private RadioButton rbUnLock;
		private UltraLabel lblWarn;
		private UltraLabel lblUnlockTime;
		private UltraLabel lblDoorEnergizeTimeOverride;
		private TrackBar trbEnergize;
		private UltraCheckEditor chkAlphaSort;
		private UltraLabel lblDoors;
		private CheckedListBox clbDoor;
		private UltraButton btnDone;
		private UltraButton btnClearAll;
		private UltraButton btnSelectAll;
		private CheckBox chkDoorAction;
		private CheckBox chkReaderAction;
		private UltraGroupBox gbReaderAction;
		private RadioButton rbDisable;
		private RadioButton rbEnable;
		private UltraGroupBox gbDoorAction;
		private Panel panel1;
		private FieldSecurityComponent fieldSecurityComponent;
		private UltraGroupBox ultraGroupBox3;
		private UltraComboEditor cboReaderPartition;
		private UltraLabel ultraLabel3;
		private UltraGroupBox gbKeyPadAction;
		private RadioButton rbKeyDisable;
		private CheckBox chkReaderKeyPad;
		private RadioButton rbKeyEnable;
		private UltraTextEditor txtEditorFilter;
		private UltraLabel lblFilter;

		#region "Constructors"

		/// <summary>
		/// Builds the controls and hooks Load only. No data is queried here.
		/// </summary>
		public ManualDoorControlView()
		{
			InitializeComponent();
			this.Load += new EventHandler(ManualDoorControlView_Load);
		}

		public void SetupManualControl()
		{
			// This flag stops chkAlphaSort_CheckedChanged from reloading doors while the form is
			// being set up.
			InLoadingData = true;

			this.SetLanguageResource();
			
			this.lblWarn.Visible = false;
			this.lblUnlockTime.Visible = false;
			this.lblUnlockTime.Text = null;
			this.lblWarn.Text = null;
			// Checking the door option raises chkDoorAction_CheckedChanged, which clears the
			// keypad option and sets the execute caption.
			this.chkDoorAction.Checked = true;
			this.gbDoorAction.Enabled = true;
			// Replaces the designer default, in which Lock is checked.
			this.rbUnLock.Checked = true;

			this.clbDoor.DisplayMember = "DisplayMember";
			this.Text = LanguageLoader.GetText("String_ManualDoorControl");

			LoadPartitionToCombo();
			// Runs after the partition load has filled the door list, so Select All and Clear All
			// reflect its count.
			this.ExecuteButtonEnabler();
			InLoadingData = false;
		}

		/// <summary>
		/// Single-door mode: LoadDoorChecks queries only this panel and reader, and checks the
		/// first row automatically.
		/// </summary>
		public ManualDoorControlView(int pnlRef, int rdrNo): this()
		{
			this._IsSingleItem = true;
			this._PnlRef = pnlRef;
			this._RdrNo = rdrNo;
		}

		#endregion

		#region "Form Events"

		private void ManualDoorControlView_Load(object sender, EventArgs e)
		{
			// Security is applied first. The execute button is recomputed only when its field is
			// fully enabled, so a restricted level set by security stays in force.
			fieldSecurityComponent.ApplySecurity();
			// Both groups start disabled to match their unchecked option boxes.
			gbReaderAction.Enabled = false;
			gbKeyPadAction.Enabled = false;
			FieldSecurityLevel securityLevel = fieldSecurityComponent.GetFieldSecurityLevelForControl(btnExecuteDoorAction);
			if (securityLevel == FieldSecurityLevel.FullAccess)
			{
				SetExecuteEnabled();
			}
		}

		#endregion

		#region "Private Data Methods"

		/// <summary>
		/// Reads every caption through LanguageLoader.GetText. This must run before any label is
		/// built from seconds, minutes or strikeWarn.
		/// </summary>
		private void SetLanguageResource()
		{
			this.btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAction");
			this.chkDoorAction.Text = LanguageLoader.GetText("ManualDoorView_DoorAction");
			this.chkReaderAction.Text = LanguageLoader.GetText("ManualDoorView_ReaderAction");
			this.chkReaderKeyPad.Text = LanguageLoader.GetText("PanelView_Keypad_Option");
			this.rbLock.Text = LanguageLoader.GetText("String_Lock");
			this.rbUnLock.Text = LanguageLoader.GetText("String_Unlock");
			this.rbUnLockHold.Text = LanguageLoader.GetText("ManualDoorView_UnlockHold");
			this.rbEnable.Text = LanguageLoader.GetText("String_Enable");
			this.rbDisable.Text = LanguageLoader.GetText("String_Disable");
			this.rbKeyEnable.Text = LanguageLoader.GetText("String_Enable");
			this.rbKeyDisable.Text = LanguageLoader.GetText("String_Disable");
			this.lblDoorEnergizeTimeOverride.Text = LanguageLoader.GetText("ManualDoorView_DoorStrikeTimeOverride");
			this.lblDoors.Text = LanguageLoader.GetText("String_Doors");
			this.chkAlphaSort.Text = LanguageLoader.GetText("String_AlphaSort");
			this.btnSelectAll.Text = LanguageLoader.GetText("String_SelectAll");
			this.btnClearAll.Text = LanguageLoader.GetText("String_ClearAllAmp");
			this.btnDone.Text = LanguageLoader.GetText("String_Done");

			this.seconds = LanguageLoader.GetText("String_Seconds");
			this.minutes = LanguageLoader.GetText("String_Minutes");
			this.strikeWarn = LanguageLoader.GetText("ManualDoorView_StrikeWarn");
			this.ultraLabel3.Text = LanguageLoader.GetText("String_Partitions");
		}

		/// <summary>
		/// Chooses one of three lookups: single reader by PnlRef and RdrNo, all readers for the
		/// operator, or readers in PartitionID. Each row becomes a DoorItem built from pnlref,
		/// deviceno, Description and paneltype.
		/// </summary>
		private void LoadDoorChecks()
		{
			DataSet ds;
			String errString = String.Empty;
			if (_IsSingleItem)
			{
				QueryParamList addParams = new QueryParamList();
				addParams.Add(new QueryParamObj("PnlRef", _PnlRef));
				addParams.Add(new QueryParamObj("RdrNo", _RdrNo));
				addParams.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
				// This overload takes no error string, so errString stays empty and any result
				// goes on to the list.
				ds = ClientData.GetResultSet("singlereaderenabledlookup", addParams);

			}
			else
			{
				QueryParamList queryParams = new QueryParamList();
				queryParams.AddParam("OperatorId", DbType.Guid, ClientData.CurrentOperator.OperatorId);
				
				if(PartitionID.Equals(Guid.Empty)){
					ds = ClientData.GetResultSet("readerprivenabledlookup", queryParams, ref errString);
				}
				else
				{
					queryParams.AddParam("PartitionID", DbType.Guid, PartitionID);
					ds = ClientData.GetResultSet("readerprivenabledPartitionlookup", queryParams, ref errString);
				}
			}

			// When the lookup reports an error, the list is not cleared, so the previous doors
			// stay visible.
			if (!string.IsNullOrEmpty(errString))
			{
				PluginBase.ShowMessage(errString);
			}
			else
			{
				clbDoor.Items.Clear();
				DoorItem pItem = null;
				// With no rows the list stays empty after the Clear above.
				if (MiscUtils.GotData(ds))
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						pItem = new DoorItem(MiscUtils.CheckIntNull("pnlref", dr),
						MiscUtils.CheckIntNull("deviceno", dr), dr["Description"].ToString(), MiscUtils.CheckIntNull("paneltype", dr));

						if (pItem != null)
						{
							clbDoor.Items.Add(pItem);
						}

					}
					if (_IsSingleItem && clbDoor.Items.Count > 0)
					{
						clbDoor.SetItemCheckState(0, CheckState.Checked);
						CheckedChanged(); // make sure execute button enabled (must click twice otherwise)
					}
				}
			}

			// registrationsList is the unfiltered snapshot the filter box rebuilds the list from,
			// so it must be refreshed after every reload.
			if (clbDoor != null && clbDoor.Items != null)
			{
				registrationsList = new List<object>();

				foreach (var item in clbDoor.Items)
				{
					registrationsList.Add(item);
				}
			}

		}

		/// <summary>
		/// Queries the partitions assigned to the operator for the Reader table and binds them,
		/// showing PartitionName and using PartitionID as the value.
		/// </summary>
		private void LoadPartitionToCombo()
		{
			
			DataSet data = new DataSet();
			QueryParamList Params = new QueryParamList();
			Params.AddParam("TableName", DbType.String, "Reader");
			Params.AddParam("DeviceType", DbType.Int32, 2);
			Params.AddParam("OperatorID", DbType.Guid,
				ClientData.CurrentOperator.OperatorId);
			
			data = ClientData.GetResultSet(
				"OperatorAssignPartition", Params);
			
			if (MiscUtils.GotData(data))
			{
				DataTable table = data.Tables[0];
				LanguageHelper.SetLookupDisplayMember(ref table, "PartitionID", "PartitionName", "0");

				this.cboReaderPartition.DataSource = table;
				this.cboReaderPartition.DisplayMember = "PartitionName";
				this.cboReaderPartition.ValueMember = "PartitionID";
				// Selecting the first partition is what loads the door list through
				// cboReaderPartition_SelectionChanged; with no partitions the list stays empty.
				this.cboReaderPartition.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Recomputes the execute button, the Select All and Clear All buttons, the override slider
		/// and the warning. Example: three checked doors, two of them NewType, with Unlock
		/// selected, gives newPanel 2; the slider is shown, and since 2 is not 3 the warning text
		/// is set.
		/// </summary>
		private void ExecuteButtonEnabler()
		{
			SetExecuteEnabled();
			this.btnSelectAll.Enabled = clbDoor.Items.Count > 0;
			this.btnClearAll.Enabled = clbDoor.Items.Count > 0;
			lblWarn.Text = null;
			// newPanel counts checked doors whose panel type has NewType set. The strike override
			// is offered only for those doors, and the warning shows when some checked doors lack
			// it.
			if (newPanel > 0)
			{
				if (rbUnLock.Checked)
				{
					ShowOverrideTime(true);
				}
				else
				{
					ShowOverrideTime(false);
				}
				if (newPanel != clbDoor.CheckedItems.Count)
				{
					lblWarn.Text = strikeWarn;
				}
			}
			else
			{
				ShowOverrideTime(false);
			}

		}

		/// <summary>
		/// Shows or hides the slider, both labels and the divider panel1 together. When shown, the
		/// label is rebuilt from the stored seconds: 45 gives "45 seconds" and moves the slider to
		/// 45, while 960 gives 960 / 60 = 16 minutes and leaves the slider where it is.
		/// </summary>
		private void ShowOverrideTime(bool pShow)
		{
			lblDoorEnergizeTimeOverride.Visible = pShow;
			trbEnergize.Visible = pShow;
			if (pShow)
			{
				int result;
				// max is half the slider range (120 / 2 = 60) and marks where the scale switches
				// from seconds to minutes.
				int max = Math.DivRem(trbEnergize.Maximum, 2, out result);
				if (energizeOverride < max)
				{
					lblUnlockTime.Text = energizeOverride.ToString(CultureInfo.CurrentCulture) + " " + seconds;
					trbEnergize.Value = energizeOverride;
				}
				else
				{
					int timeValue = energizeOverride;
					timeValue /= max;
					lblUnlockTime.Text = timeValue.ToString(CultureInfo.CurrentCulture) + " " + minutes;
				}

			}
			else
			{
				trbEnergize.Value = 0;
				// Keeps the chosen override while Unlock is still selected; any other door action
				// drops it to zero.
				energizeOverride = rbUnLock.Checked ? energizeOverride : 0;
			}
			lblWarn.Visible = pShow;
			lblUnlockTime.Visible = pShow;
			panel1.Visible = pShow;
		}

		/// <summary>
		/// Turns the slider position into energizeOverride seconds and the label text. Position 30
		/// gives 30 seconds, and position 0 clears the label.
		/// </summary>
		private void trbEnergize_Scroll(object sender, EventArgs e)
		{
			lblUnlockTime.Visible = true;
			this.energizeOverride = Convert.ToInt32(trbEnergize.Value, CultureInfo.CurrentCulture);
			if (this.energizeOverride.Equals(0))
			{
				lblUnlockTime.Text = null;
				return;
			}

			int result;
			int max = Math.DivRem(trbEnergize.Maximum, 2, out result);
			if (this.energizeOverride < max)
			{
				lblUnlockTime.Text = this.energizeOverride.ToString(CultureInfo.CurrentCulture) + " " + seconds;
			}
			else
			{
				// Slider positions 0 to 59 are seconds; from 60 on, each step is one minute.
				// Example: position 75 gives 75 - 59 = 16 minutes, stored as 960 seconds. Position
				// 120 would give 61, so it is clamped to 60 minutes (3600 seconds).
				energizeOverride -= (max - 1);
				if (energizeOverride > 60)
				{
					energizeOverride = 60;
				}
				lblUnlockTime.Text = energizeOverride.ToString(CultureInfo.CurrentCulture) + " " + minutes;
				// energizeOverride is always kept in seconds, whatever unit the label shows.
				energizeOverride *= 60;
			}
		}

		/// <summary>
		/// The as cast assumes every list item is a DoorItem.
		/// </summary>
		private void CheckedChanged()
		{
			this.newPanel = 0;
			foreach (object checkedObj in clbDoor.CheckedItems)
			{
				if ((checkedObj as DoorItem).NewType)
				{
					this.newPanel++;
				}
			}
			ExecuteButtonEnabler();
		}

		/// <summary>
		/// Only the items currently listed are changed, so with a filter active, doors hidden by it
		/// keep their check state.
		/// </summary>
		private void ToggleAll(bool pChecked)
		{
			for (int x = 0; x < clbDoor.Items.Count; x++)
			{
				clbDoor.SetItemChecked(x, pChecked);
			}
		}

		#endregion region

		#region "Event Handlers"

		private void chkAlphaSort_CheckedChanged(object sender, EventArgs e)
		{
			if (InLoadingData == false)
			{
				this.clbDoor.Sorted = this.chkAlphaSort.Checked;
				// Turning Sorted off does not restore the earlier order, so the doors are queried
				// again to get the server order back.
				if (!chkAlphaSort.Checked)
				{
					LoadDoorChecks();
				}
			}
			// Runs even while loading, so button states follow the current list.
			ExecuteButtonEnabler();
		}


		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			ToggleAll(true);
			// Recounting is needed because NewType doors may now be checked.
			CheckedChanged();
		}

		private void btnClearAll_Click(object sender, EventArgs e)
		{
			ToggleAll(false);
			// No door is checked after ToggleAll(false), so the count is set straight to zero.
			newPanel = 0;
			ExecuteButtonEnabler();
		}

		private void btnDone_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void chkDoorAction_CheckedChanged(object sender, EventArgs e)
		{
			// Door or reader actions and the keypad action exclude each other; checking either one
			// clears the keypad option.
			gbDoorAction.Enabled = chkDoorAction.Checked;
			if (chkDoorAction.Checked)
			{
				this.chkReaderKeyPad.Checked = false;
			}

			this.SetExecuteButtonCaption();
		}

		private void chkReaderAction_CheckedChanged(object sender, EventArgs e)
		{
			gbReaderAction.Enabled = chkReaderAction.Checked;
			if (chkReaderAction.Checked)
			{
				this.chkReaderKeyPad.Checked = false;
			}
			this.SetExecuteButtonCaption();
		}

		/// <summary>
		/// Picks one of four captions from the door and reader options, then recomputes whether
		/// execute is allowed.
		/// </summary>
		private void SetExecuteButtonCaption()
		{
			if (chkReaderAction.Checked)
			{
				if (chkDoorAction.Checked)
				{
					this.btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAndReaderAction");
					// Any change to the door or reader option resets the reader choice to Enable.
					rbEnable.Checked = true;
				}
				else
				{
					this.btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteReaderAction");
					rbEnable.Checked = true;
				}
			}
			else if (chkDoorAction.Checked)
			{
				this.btnExecuteDoorAction.Text = LanguageLoader.GetText("ManualDoorView_ExecuteDoorAction");
				rbEnable.Checked = true;
			}
			else
			{
				this.btnExecuteDoorAction.Text = LanguageLoader.GetText("String_Execute");
			}

			SetExecuteEnabled();
		}

		/// <summary>
		/// Execute needs at least one checked door, at least one of the three options, and full
		/// access for the button. The non-short-circuit &amp; evaluates the security lookup on
		/// every call.
		/// </summary>
		private void SetExecuteEnabled()
		{
			bool readersOk = chkDoorAction.Checked || chkReaderAction.Checked || chkReaderKeyPad.Checked;
			this.btnExecuteDoorAction.Enabled = clbDoor.CheckedItems.Count > 0 & readersOk
				& fieldSecurityComponent.GetFieldSecurityLevelForControl(btnExecuteDoorAction) == FieldSecurityLevel.FullAccess;
		}

		private void btnExecuteDoorAction_Click(object sender, EventArgs e)
		{
			// Holds the error from the last door sent. It stays null if no command is sent.
			String errString = null;
			// This prevents all Keypad checkboxes from being double-submitted
			if (chkReaderKeyPad.Checked)
			{
				if (MessageBox.Show(LanguageLoader.GetText("String_Manual_Door_KeyPad_YesNo"),
					"Caution", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					KeyPadEnableDidable();
				}
				else
				{
					return;
				}
			}

			foreach (object checkedItem in clbDoor.CheckedItems)
			{
				// With the keypad option on, the keypad update has already run above, so no door
				// or reader command is sent.
				if (chkReaderKeyPad.Checked)
				{
					break;
				}
				
				DoorItem dItem = (checkedItem as DoorItem);
				int cmd = 0;

				if (checkedItem != null)
				{
					int pnlRef = dItem.PnlRef;
					int rdrNo = dItem.ReaderNo;
					ManualDoorControlType dType = ManualDoorControlType.None;

					if (this.chkDoorAction.Checked)
					{
						// Base command per door action: Lock 3, Unlock 6, Unlock Hold 9; it stays
						// 0 with no door action.
						if (rbLock.Checked)
						{
							cmd = 3;
							dType = ManualDoorControlType.Lock;
						}
						if (rbUnLock.Checked)
						{
							cmd = 6;
							dType = ManualDoorControlType.Unlock;
						}
						if (rbUnLockHold.Checked)
						{
							cmd = 9;
							dType = ManualDoorControlType.UnlockHold;
						}
					}

					// The reader action adds 1 for Enable or 2 for Disable on top of the door
					// base. Lock with Enable gives 4, and a reader-only Disable gives 2.
					ManualReaderControlType readerType = ManualReaderControlType.None;
					if (this.chkReaderAction.Checked)
					{
						if (rbEnable.Checked)
						{
							cmd += 1;
							readerType = ManualReaderControlType.Enable;
						}
						if (rbDisable.Checked)
						{
							cmd += 2;
							readerType = ManualReaderControlType.Disable;
						}
					}

					// The 0x80 flag is set whenever Unlock is selected and an override is set, so
					// 8 becomes 0x88 (136).
					if (rbUnLock.Checked&&energizeOverride>0)
                    {
						cmd |= 0x80;
                    }

                    // The current override seconds and both control types go with every door,
                    // along with the door description.
                    errString = ClientData.ManualDoorControl(pnlRef, rdrNo, cmd, energizeOverride,
						dType, readerType, (checkedItem as DoorItem).Displaymember);

					// Sending stops at the first door that fails; doors earlier in the list have
					// already received their command.
					if (!string.IsNullOrEmpty(errString))
					{
						break;
					}

				}
			}

			// Every run ends with all doors unchecked and the counts and buttons recomputed, so
			// each execution needs a fresh selection.
			ToggleAll(false);
			this.newPanel = 0;
			this.ExecuteButtonEnabler();
			if (!string.IsNullOrEmpty(errString))
			{
				PluginBase.ShowMessage(errString, LanguageLoader.GetText("String_Error"));
			}
			else
			{
				PluginBase.ShowInformationMessage(LanguageLoader.GetText("ManualDoorView_ManualDoor"),
					LanguageLoader.GetText("String_Information"));
			}
		}

		/// <summary>
		/// Each checked reader is looked up, its current keypad value is read, the new value is
		/// written, and the callback runs only if the write succeeded. A failing door is skipped
		/// without a message, and the loop goes on.
		/// </summary>
		private void KeyPadEnableDidable()
		{
			foreach (object checkedItem in clbDoor.CheckedItems)
			{
			
				DoorItem dItem = (checkedItem as DoorItem);

				if (checkedItem != null)
				{
					int pnlRef = dItem.PnlRef;
					int rdrNo = dItem.ReaderNo;

					string errString = String.Empty;
					QueryParamList queryParams = new QueryParamList();
					queryParams.AddParam("PnlRef", DbType.Int32, pnlRef);
					queryParams.AddParam("RdrNo", DbType.Int32, rdrNo);
					DataSet ds = ClientData.GetResultSet("APIGetReaderObject", queryParams);
					if (MiscUtils.GotData(ds))
					{
						// Guid.Parse throws if the returned value is not a valid GUID.
						Guid caObjectID = Guid.Parse(MiscUtils.CheckNull("caObjectID", ds.Tables[0].Rows[0]));
						BusinessLayerClass Bo = GetReaderInfo(pnlRef, rdrNo, caObjectID, ref errString);
						if (Bo != null && string.IsNullOrEmpty(errString))
						{
							int ObjectType = 1;
							// The keypad value is read before the update so the callback can
							// receive both the old and the new value.
							int OriginalKeypad = MiscUtils.NullableIntToInt(Bo.WriteData.Data.Tables["Reader"].Rows[0]["Keypad"]);
							// Enable writes 1 and Disable writes 0.
							int UpdatedKeypad = rbKeyEnable.Checked ? 1 : 0;

							errString = string.Empty;
							// The new value is written with a direct update of the Reader row
							// keyed by PnlRef and RdrNo.
							ClientData.SqlQuery(@"Update Reader SET KeyPad = " + UpdatedKeypad + 
								" WHERE PnlRef = " + pnlRef + " AND RdrNo = " + rdrNo ?? "", ref errString);

							if (string.IsNullOrEmpty(errString))
							{							
							ClientData.InvokeZenmezoCallBack(pnlRef, 7, rdrNo, ObjectType,
							OriginalKeypad, UpdatedKeypad, -1);
							}
						}
					}
	
				}
			}

		}

		/// <summary>
		/// Fetches the Reader business object for one reader. The caller treats a null result or a
		/// non-empty errString as failure.
		/// </summary>
		private BusinessLayerClass GetReaderInfo(int PnlNo, int ReaderNo, Guid caObjectID, ref String errString)
		{

			QueryParamList plist = new QueryParamList();
			plist.AddParam("PnlRef", DbType.Int32, PnlNo);
			plist.AddParam("RdrNo", DbType.Int32, ReaderNo);
			// The reader number is passed as both RdrNo and RdrRef.
			plist.AddParam("RdrRef", DbType.Int32, ReaderNo);
			plist.AddParam("caObjectID", DbType.Guid, caObjectID);
			return ClientData.GetData("Reader", plist, ref errString, true);
		}
		/// <summary>
		/// Both list events route to CheckedChanged so newPanel and the execute button follow the
		/// user's clicks.
		/// </summary>
		private void clbDoor_DoubleClick(object sender, EventArgs e)
		{
			CheckedChanged();
		}

		private void clbDoor_SelectedIndexChanged(object sender, EventArgs e)
		{
			CheckedChanged();
		}

		/// <summary>
		/// By the time Click fires, rbUnLock is no longer checked, so hiding the override also
		/// resets energizeOverride to 0.
		/// </summary>
		private void rbLock_Click(object sender, EventArgs e)
		{
			ShowOverrideTime(false);
		}

		private void rbUnLockHold_Click(object sender, EventArgs e)
		{
			ShowOverrideTime(false);
		}

		/// <summary>
		/// Unlock keeps any stored override, and ShowOverrideTime restores its label.
		/// </summary>
		private void rbUnLock_Click(object sender, EventArgs e)
		{
			// In single-door mode the override is offered even before any door is checked.
			bool data = clbDoor.CheckedItems.Count > 0 || _IsSingleItem;
			ShowOverrideTime(data);
		}

		/// <summary>
		/// A null selection is ignored. The cast expects DataValue to be a Guid, and each reload
		/// also refreshes registrationsList.
		/// </summary>
		private void cboReaderPartition_SelectionChanged(object sender, EventArgs e)
		{
			if (cboReaderPartition.SelectedItem == null)
			{
				return;
			}
			PartitionID = (Guid)cboReaderPartition.SelectedItem.DataValue;
			LoadDoorChecks();
		}

		private void chkReaderKeyPad_CheckedChanged(object sender, EventArgs e)
		{
			// The keypad choices can be used only while the keypad option is checked.
			gbKeyPadAction.Enabled = chkReaderKeyPad.Checked;
			
			if (chkDoorAction.Checked)
			{
				// Turning the keypad option on clears both door and reader actions; turning it off
				// leaves them unchanged.
				this.chkDoorAction.Checked = !chkReaderKeyPad.Checked;
			}

			if (chkReaderAction.Checked)
			{
				this.chkReaderAction.Checked = !chkReaderKeyPad.Checked;
			}
		}

		#endregion

		/// <summary>
		/// Row holder for one reader in the list. The filter, checkedDoors and the execute loop all
		/// rely on reference identity, not on equal values.
		/// </summary>
		private class DoorItem
		{
			public DoorItem(int pPnlRef, int pRdrNo, string pDescription, int pPanelType)
			{
				pnlRef = pPnlRef;
				rdrNo = pRdrNo;
				displaymember = pDescription;
				// Panel types 3, 6 and 8 to 12 are flagged as NewType.
				newType = pPanelType.Equals((int)PanelTypes.NOWprime) || pPanelType.Equals((int)PanelTypes.M2Prime) || pPanelType.Equals((int)PanelTypes.NCompass) ||
				pPanelType.Equals((int)PanelTypes.NSpire) || pPanelType.Equals((int)PanelTypes.NIO8Out) || pPanelType.Equals((int)PanelTypes.NV6) || pPanelType.Equals((int)PanelTypes.NW6);

			}
			private string displaymember;
			private int pnlRef;
			private int rdrNo;
			private bool newType;
			/// <summary>
			/// The only settable member; the filter matches against it and execute sends it as the
			/// door description.
			/// </summary>
			public string Displaymember { get { return displaymember; } set { displaymember = value; } }
			public int PnlRef
			{
				get { return pnlRef; }
			}
			public int ReaderNo
			{
				get { return rdrNo; }
			}
			public bool NewType { get { return newType; } }
		}

		private void txtEditorFilter_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (registrationsList != null)
				{
					clbDoor.BeginUpdate();
					// Current check states are saved first, because clearing Items discards them.
					for (int i = 0; i < clbDoor.Items.Count; i++)
					{
						if (clbDoor.GetItemChecked(i))
							checkedDoors.Add(clbDoor.Items[i]);
						else
							checkedDoors.Remove(clbDoor.Items[i]);
					}
					clbDoor.Items.Clear();

					// Matching is a case-insensitive substring test on the description; empty text
					// restores every door. Check states are kept across filter changes.
					if (!string.IsNullOrEmpty(txtEditorFilter.Text))
					{
						foreach (var item in registrationsList)
						{
							DoorItem doorItem = item as DoorItem;

							if (doorItem != null && doorItem.Displaymember.ToLower().Contains(txtEditorFilter.Text.ToLower()))
							{
								clbDoor.Items.Add(item);
							}
						}
					}
					else
					{
						clbDoor.Items.AddRange(registrationsList.ToArray());
					}
					for (int i = 0; i < clbDoor.Items.Count; i++)
					{
						if (checkedDoors.Contains(clbDoor.Items[i]))
							clbDoor.SetItemChecked(i, true);
					}
					clbDoor.EndUpdate();
					// Restoring checks can change which doors are checked, so the counts and
					// buttons are recomputed.
					CheckedChanged();
				}
			}
			catch
			{
				// After any exception, the full unfiltered list is restored without check states.
				clbDoor.BeginUpdate();
                clbDoor.Items.Clear();
                clbDoor.Items.AddRange(registrationsList.ToArray());
                clbDoor.EndUpdate();
			}
		}

		/// <summary>
		/// Disposes the components container, which holds fieldSecurityComponent, before the base
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places every control and wires their events. trbEnergize.Maximum is set to
		/// 120, the range the override arithmetic divides, and Lock, reader Enable and keypad
		/// Enable start checked. Each secured control gets a fieldSecurityComponent key under the
		/// screen key "Manual Door Control".
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			this.btnExecuteDoorAction = new UltraButton();
			this.rbUnLockHold = new RadioButton();
			this.rbLock = new RadioButton();
			this.rbUnLock = new RadioButton();
			this.lblWarn = new UltraLabel();
			this.lblUnlockTime = new UltraLabel();
			this.lblDoorEnergizeTimeOverride = new UltraLabel();
			this.trbEnergize = new TrackBar();
			this.chkAlphaSort = new UltraCheckEditor();
			this.lblDoors = new UltraLabel();
			this.clbDoor = new CheckedListBox();
			this.btnDone = new UltraButton();
			this.btnClearAll = new UltraButton();
			this.btnSelectAll = new UltraButton();
			this.chkDoorAction = new CheckBox();
			this.chkReaderAction = new CheckBox();
			this.gbReaderAction = new UltraGroupBox();
			this.rbDisable = new RadioButton();
			this.rbEnable = new RadioButton();
			this.gbDoorAction = new UltraGroupBox();
			this.panel1 = new Panel();
			this.fieldSecurityComponent = new FieldSecurityComponent(this.components);
			this.ultraGroupBox3 = new UltraGroupBox();
			this.txtEditorFilter = new UltraTextEditor();
			this.cboReaderPartition = new UltraComboEditor();
			this.lblFilter = new UltraLabel();
			this.ultraLabel3 = new UltraLabel();
			this.gbKeyPadAction = new UltraGroupBox();
			this.rbKeyDisable = new RadioButton();
			this.rbKeyEnable = new RadioButton();
			this.chkReaderKeyPad = new CheckBox();
			((ISupportInitialize)(this.trbEnergize)).BeginInit();
			((ISupportInitialize)(this.chkAlphaSort)).BeginInit();
			((ISupportInitialize)(this.gbReaderAction)).BeginInit();
			this.gbReaderAction.SuspendLayout();
			((ISupportInitialize)(this.gbDoorAction)).BeginInit();
			this.gbDoorAction.SuspendLayout();
			((ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
			this.ultraGroupBox3.SuspendLayout();
			((ISupportInitialize)(this.txtEditorFilter)).BeginInit();
			((ISupportInitialize)(this.cboReaderPartition)).BeginInit();
			((ISupportInitialize)(this.gbKeyPadAction)).BeginInit();
			this.gbKeyPadAction.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnExecuteDoorAction
			// 
			this.btnExecuteDoorAction.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			appearance1.BackColor = Color.Transparent;
			this.btnExecuteDoorAction.Appearance = appearance1;
			this.btnExecuteDoorAction.Location = new Point(260, 6);
			this.btnExecuteDoorAction.Name = "btnExecuteDoorAction";
			this.fieldSecurityComponent.SetSecurityKey(this.btnExecuteDoorAction, "Execute Door Action");
			this.btnExecuteDoorAction.Size = new Size(179, 23);
			this.btnExecuteDoorAction.TabIndex = 2;
			this.btnExecuteDoorAction.Click += new EventHandler(this.btnExecuteDoorAction_Click);
			// 
			// rbUnLockHold
			// 
			this.rbUnLockHold.AutoSize = true;
			this.rbUnLockHold.BackColor = Color.Transparent;
			this.rbUnLockHold.Location = new Point(143, 9);
			this.rbUnLockHold.Name = "rbUnLockHold";
			this.fieldSecurityComponent.SetSecurityKey(this.rbUnLockHold, "Unlock Hold");
			this.rbUnLockHold.Size = new Size(84, 17);
			this.rbUnLockHold.TabIndex = 4;
			this.rbUnLockHold.Tag = "2";
			this.rbUnLockHold.Text = "Unlock Hold";
			this.rbUnLockHold.UseVisualStyleBackColor = false;
			this.rbUnLockHold.Click += new EventHandler(this.rbUnLockHold_Click);
			// 
			// rbLock
			// 
			this.rbLock.AutoSize = true;
			this.rbLock.BackColor = Color.Transparent;
			this.rbLock.Checked = true;
			this.rbLock.Location = new Point(6, 9);
			this.rbLock.Name = "rbLock";
			this.fieldSecurityComponent.SetSecurityKey(this.rbLock, "Lock");
			this.rbLock.Size = new Size(49, 17);
			this.rbLock.TabIndex = 3;
			this.rbLock.TabStop = true;
			this.rbLock.Tag = "0";
			this.rbLock.Text = "Lock";
			this.rbLock.UseVisualStyleBackColor = false;
			this.rbLock.Click += new EventHandler(this.rbLock_Click);
			// 
			// rbUnLock
			// 
			this.rbUnLock.AutoSize = true;
			this.rbUnLock.BackColor = Color.Transparent;
			this.rbUnLock.Location = new Point(68, 9);
			this.rbUnLock.Name = "rbUnLock";
			this.fieldSecurityComponent.SetSecurityKey(this.rbUnLock, "Unlock");
			this.rbUnLock.Size = new Size(59, 17);
			this.rbUnLock.TabIndex = 2;
			this.rbUnLock.Tag = "1";
			this.rbUnLock.Text = "Unlock";
			this.rbUnLock.UseVisualStyleBackColor = false;
			this.rbUnLock.Click += new EventHandler(this.rbUnLock_Click);
			// 
			// lblWarn
			// 
			appearance2.ForeColor = Color.FromArgb(168, 30, 61);
			this.lblWarn.Appearance = appearance2;
			this.lblWarn.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblWarn.Location = new Point(224, 136);
			this.lblWarn.Name = "lblWarn";
			this.lblWarn.Size = new Size(215, 40);
			this.lblWarn.TabIndex = 15;
			this.lblWarn.Text = "Warn";
			// 
			// lblUnlockTime
			// 
			appearance3.ForeColor = Color.FromArgb(168, 30, 61);
			this.lblUnlockTime.Appearance = appearance3;
			this.lblUnlockTime.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.lblUnlockTime.Location = new Point(130, 137);
			this.lblUnlockTime.Name = "lblUnlockTime";
			this.lblUnlockTime.Size = new Size(88, 25);
			this.lblUnlockTime.TabIndex = 14;
			this.lblUnlockTime.Text = "Unlocktime";
			// 
			// lblDoorEnergizeTimeOverride
			// 
			this.lblDoorEnergizeTimeOverride.Location = new Point(13, 137);
			this.lblDoorEnergizeTimeOverride.Name = "lblDoorEnergizeTimeOverride";
			this.fieldSecurityComponent.SetSecurityKey(this.lblDoorEnergizeTimeOverride, "Door Strike Time Override");
			this.lblDoorEnergizeTimeOverride.Size = new Size(111, 25);
			this.lblDoorEnergizeTimeOverride.TabIndex = 13;
			this.lblDoorEnergizeTimeOverride.Text = "DSTO";
			// 
			// trbEnergize
			// 
			this.trbEnergize.Location = new Point(7, 167);
			this.trbEnergize.Maximum = 120;
			this.trbEnergize.Name = "trbEnergize";
			this.fieldSecurityComponent.SetSecurityKey(this.trbEnergize, "Door Strike Time Override");
			this.trbEnergize.Size = new Size(430, 45);
			this.trbEnergize.TabIndex = 16;
			this.trbEnergize.Scroll += new EventHandler(this.trbEnergize_Scroll);
			// 
			// chkAlphaSort
			// 
			this.chkAlphaSort.Location = new Point(362, 282);
			this.chkAlphaSort.Name = "chkAlphaSort";
			this.fieldSecurityComponent.SetSecurityKey(this.chkAlphaSort, "Alpha Sort");
			this.chkAlphaSort.Size = new Size(81, 20);
			this.chkAlphaSort.TabIndex = 19;
			this.chkAlphaSort.Text = "Alpha Sort";
			this.chkAlphaSort.CheckedChanged += new EventHandler(this.chkAlphaSort_CheckedChanged);
			// 
			// lblDoors
			// 
			this.lblDoors.Location = new Point(13, 284);
			this.lblDoors.Name = "lblDoors";
			this.fieldSecurityComponent.SetSecurityKey(this.lblDoors, "Doors");
			this.lblDoors.Size = new Size(100, 20);
			this.lblDoors.TabIndex = 18;
			this.lblDoors.Text = "Doors:";
			// 
			// clbDoor
			// 
			this.clbDoor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.clbDoor.CheckOnClick = true;
			this.clbDoor.FormattingEnabled = true;
			this.clbDoor.Location = new Point(14, 309);
			this.clbDoor.Name = "clbDoor";
			this.fieldSecurityComponent.SetSecurityKey(this.clbDoor, "Doors");
			this.clbDoor.Size = new Size(423, 229);
			this.clbDoor.TabIndex = 17;
			this.clbDoor.SelectedIndexChanged += new EventHandler(this.clbDoor_SelectedIndexChanged);
			this.clbDoor.DoubleClick += new EventHandler(this.clbDoor_DoubleClick);
			// 
			// btnDone
			// 
			this.btnDone.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnDone.Location = new Point(376, 544);
			this.btnDone.Name = "btnDone";
			this.fieldSecurityComponent.SetSecurityKey(this.btnDone, "Done");
			this.btnDone.Size = new Size(63, 23);
			this.btnDone.TabIndex = 22;
			this.btnDone.Text = "Done";
			this.btnDone.Click += new EventHandler(this.btnDone_Click);
			// 
			// btnClearAll
			// 
			this.btnClearAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnClearAll.Location = new Point(80, 544);
			this.btnClearAll.Name = "btnClearAll";
			this.fieldSecurityComponent.SetSecurityKey(this.btnClearAll, "Clear All");
			this.btnClearAll.Size = new Size(63, 23);
			this.btnClearAll.TabIndex = 21;
			this.btnClearAll.Text = "Clear All";
			this.btnClearAll.Click += new EventHandler(this.btnClearAll_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSelectAll.Location = new Point(11, 544);
			this.btnSelectAll.Name = "btnSelectAll";
			this.fieldSecurityComponent.SetSecurityKey(this.btnSelectAll, "Select All");
			this.btnSelectAll.Size = new Size(63, 23);
			this.btnSelectAll.TabIndex = 20;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.Click += new EventHandler(this.btnSelectAll_Click);
			// 
			// chkDoorAction
			// 
			this.chkDoorAction.AutoSize = true;
			this.chkDoorAction.Location = new Point(20, 36);
			this.chkDoorAction.Name = "chkDoorAction";
			this.fieldSecurityComponent.SetSecurityKey(this.chkDoorAction, "Door Action");
			this.chkDoorAction.Size = new Size(82, 17);
			this.chkDoorAction.TabIndex = 24;
			this.chkDoorAction.Text = "Door Action";
			this.chkDoorAction.UseVisualStyleBackColor = true;
			this.chkDoorAction.CheckedChanged += new EventHandler(this.chkDoorAction_CheckedChanged);
			// 
			// chkReaderAction
			// 
			this.chkReaderAction.AutoSize = true;
			this.chkReaderAction.Location = new Point(294, 36);
			this.chkReaderAction.Name = "chkReaderAction";
			this.fieldSecurityComponent.SetSecurityKey(this.chkReaderAction, "Reader Action");
			this.chkReaderAction.Size = new Size(94, 17);
			this.chkReaderAction.TabIndex = 25;
			this.chkReaderAction.Text = "Reader Action";
			this.chkReaderAction.UseVisualStyleBackColor = true;
			this.chkReaderAction.CheckedChanged += new EventHandler(this.chkReaderAction_CheckedChanged);
			// 
			// gbReaderAction
			// 
			appearance4.BackColor = Color.Transparent;
			this.gbReaderAction.Appearance = appearance4;
			this.gbReaderAction.Controls.Add(this.rbDisable);
			this.gbReaderAction.Controls.Add(this.rbEnable);
			this.gbReaderAction.Location = new Point(287, 53);
			this.gbReaderAction.Name = "gbReaderAction";
			this.fieldSecurityComponent.SetSecurityKey(this.gbReaderAction, "Reader Action Group");
			this.gbReaderAction.Size = new Size(156, 37);
			this.gbReaderAction.TabIndex = 26;
			this.gbReaderAction.UseAppStyling = false;
			// 
			// rbDisable
			// 
			this.rbDisable.AutoSize = true;
			this.rbDisable.BackColor = Color.Transparent;
			this.rbDisable.Location = new Point(85, 10);
			this.rbDisable.Name = "rbDisable";
			this.fieldSecurityComponent.SetSecurityKey(this.rbDisable, "Disable");
			this.rbDisable.Size = new Size(60, 17);
			this.rbDisable.TabIndex = 1;
			this.rbDisable.Text = "Disable";
			this.rbDisable.UseVisualStyleBackColor = false;
			// 
			// rbEnable
			// 
			this.rbEnable.AutoSize = true;
			this.rbEnable.BackColor = Color.Transparent;
			this.rbEnable.BackgroundImageLayout = ImageLayout.None;
			this.rbEnable.Checked = true;
			this.rbEnable.Location = new Point(7, 10);
			this.rbEnable.Name = "rbEnable";
			this.fieldSecurityComponent.SetSecurityKey(this.rbEnable, "Enable");
			this.rbEnable.Size = new Size(58, 17);
			this.rbEnable.TabIndex = 0;
			this.rbEnable.TabStop = true;
			this.rbEnable.Text = "Enable";
			this.rbEnable.UseVisualStyleBackColor = false;
			// 
			// gbDoorAction
			// 
			appearance5.BackColor = Color.Transparent;
			this.gbDoorAction.Appearance = appearance5;
			this.gbDoorAction.Controls.Add(this.rbUnLockHold);
			this.gbDoorAction.Controls.Add(this.rbLock);
			this.gbDoorAction.Controls.Add(this.rbUnLock);
			this.gbDoorAction.Location = new Point(13, 53);
			this.gbDoorAction.Name = "gbDoorAction";
			this.fieldSecurityComponent.SetSecurityKey(this.gbDoorAction, "Door Action Group");
			this.gbDoorAction.Size = new Size(256, 37);
			this.gbDoorAction.TabIndex = 27;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.Location = new Point(19, 203);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(410, 1);
			this.panel1.TabIndex = 28;
			// 
			// fieldSecurityComponent
			// 
			this.fieldSecurityComponent.AddingNew = false;
			this.fieldSecurityComponent.ScreenKey = "Manual Door Control";
			// 
			// ultraGroupBox3
			// 
			appearance6.BackColor = Color.Transparent;
			this.ultraGroupBox3.Appearance = appearance6;
			this.ultraGroupBox3.Controls.Add(this.txtEditorFilter);
			this.ultraGroupBox3.Controls.Add(this.cboReaderPartition);
			this.ultraGroupBox3.Controls.Add(this.lblFilter);
			this.ultraGroupBox3.Controls.Add(this.ultraLabel3);
			this.ultraGroupBox3.Location = new Point(12, 209);
			this.ultraGroupBox3.Name = "ultraGroupBox3";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraGroupBox3, "Partition");
			this.ultraGroupBox3.Size = new Size(425, 63);
			this.ultraGroupBox3.TabIndex = 30;
			// 
			// txtEditorFilter
			// 
			this.txtEditorFilter.Location = new Point(113, 33);
			this.txtEditorFilter.Name = "txtEditorFilter";
			this.txtEditorFilter.Size = new Size(298, 21);
			this.txtEditorFilter.TabIndex = 21;
			this.txtEditorFilter.TextChanged += new EventHandler(this.txtEditorFilter_TextChanged);
			// 
			// cboReaderPartition
			// 
			this.cboReaderPartition.DropDownStyle = DropDownStyle.DropDown;
			this.cboReaderPartition.Location = new Point(113, 7);
			this.cboReaderPartition.Name = "cboReaderPartition";
			this.fieldSecurityComponent.SetSecurityKey(this.cboReaderPartition, "Partition");
			this.cboReaderPartition.Size = new Size(298, 21);
			this.cboReaderPartition.TabIndex = 20;
			this.cboReaderPartition.SelectionChanged += new EventHandler(this.cboReaderPartition_SelectionChanged);
			// 
			// lblFilter
			// 
			this.lblFilter.Location = new Point(12, 37);
			this.lblFilter.Name = "lblFilter";
			this.lblFilter.Size = new Size(95, 14);
			this.lblFilter.TabIndex = 16;
			this.lblFilter.Text = "Filter:";
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.Location = new Point(12, 11);
			this.ultraLabel3.Name = "ultraLabel3";
			this.fieldSecurityComponent.SetSecurityKey(this.ultraLabel3, "Partition");
			this.ultraLabel3.Size = new Size(95, 14);
			this.ultraLabel3.TabIndex = 16;
			this.ultraLabel3.Text = "Partition:";
			// 
			// gbKeyPadAction
			// 
			appearance7.BackColor = Color.Transparent;
			this.gbKeyPadAction.Appearance = appearance7;
			this.gbKeyPadAction.Controls.Add(this.rbKeyDisable);
			this.gbKeyPadAction.Controls.Add(this.rbKeyEnable);
			this.gbKeyPadAction.Location = new Point(287, 96);
			this.gbKeyPadAction.Name = "gbKeyPadAction";
			this.fieldSecurityComponent.SetSecurityKey(this.gbKeyPadAction, "Reader Action Group");
			this.gbKeyPadAction.Size = new Size(156, 37);
			this.gbKeyPadAction.TabIndex = 32;
			this.gbKeyPadAction.UseAppStyling = false;
			// 
			// rbKeyDisable
			// 
			this.rbKeyDisable.AutoSize = true;
			this.rbKeyDisable.BackColor = Color.Transparent;
			this.rbKeyDisable.Location = new Point(85, 9);
			this.rbKeyDisable.Name = "rbKeyDisable";
			this.fieldSecurityComponent.SetSecurityKey(this.rbKeyDisable, "Disable");
			this.rbKeyDisable.Size = new Size(60, 17);
			this.rbKeyDisable.TabIndex = 1;
			this.rbKeyDisable.Text = "Disable";
			this.rbKeyDisable.UseVisualStyleBackColor = false;
			// 
			// rbKeyEnable
			// 
			this.rbKeyEnable.AutoSize = true;
			this.rbKeyEnable.BackColor = Color.Transparent;
			this.rbKeyEnable.BackgroundImageLayout = ImageLayout.None;
			this.rbKeyEnable.Checked = true;
			this.rbKeyEnable.Location = new Point(7, 10);
			this.rbKeyEnable.Name = "rbKeyEnable";
			this.fieldSecurityComponent.SetSecurityKey(this.rbKeyEnable, "Enable");
			this.rbKeyEnable.Size = new Size(58, 17);
			this.rbKeyEnable.TabIndex = 0;
			this.rbKeyEnable.TabStop = true;
			this.rbKeyEnable.Text = "Enable";
			this.rbKeyEnable.UseVisualStyleBackColor = false;
			// 
			// chkReaderKeyPad
			// 
			this.chkReaderKeyPad.AutoSize = true;
			this.chkReaderKeyPad.Location = new Point(157, 106);
			this.chkReaderKeyPad.Name = "chkReaderKeyPad";
			this.fieldSecurityComponent.SetSecurityKey(this.chkReaderKeyPad, "Reader Action");
			this.chkReaderKeyPad.Size = new Size(96, 17);
			this.chkReaderKeyPad.TabIndex = 31;
			this.chkReaderKeyPad.Text = "KeyPad Action";
			this.chkReaderKeyPad.UseVisualStyleBackColor = true;
			this.chkReaderKeyPad.CheckedChanged += new EventHandler(this.chkReaderKeyPad_CheckedChanged);
			// 
			// ManualDoorControlView
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(449, 580);
			this.Controls.Add(this.gbKeyPadAction);
			this.Controls.Add(this.chkReaderKeyPad);
			this.Controls.Add(this.ultraGroupBox3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.gbDoorAction);
			this.Controls.Add(this.gbReaderAction);
			this.Controls.Add(this.chkReaderAction);
			this.Controls.Add(this.chkDoorAction);
			this.Controls.Add(this.btnDone);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.btnSelectAll);
			this.Controls.Add(this.chkAlphaSort);
			this.Controls.Add(this.lblDoors);
			this.Controls.Add(this.clbDoor);
			this.Controls.Add(this.trbEnergize);
			this.Controls.Add(this.lblWarn);
			this.Controls.Add(this.lblUnlockTime);
			this.Controls.Add(this.lblDoorEnergizeTimeOverride);
			this.Controls.Add(this.btnExecuteDoorAction);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "ManualDoorControlView";
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.StartPosition = FormStartPosition.CenterParent;
			((ISupportInitialize)(this.trbEnergize)).EndInit();
			((ISupportInitialize)(this.chkAlphaSort)).EndInit();
			((ISupportInitialize)(this.gbReaderAction)).EndInit();
			this.gbReaderAction.ResumeLayout(false);
			this.gbReaderAction.PerformLayout();
			((ISupportInitialize)(this.gbDoorAction)).EndInit();
			this.gbDoorAction.ResumeLayout(false);
			this.gbDoorAction.PerformLayout();
			((ISupportInitialize)(this.ultraGroupBox3)).EndInit();
			this.ultraGroupBox3.ResumeLayout(false);
			this.ultraGroupBox3.PerformLayout();
			((ISupportInitialize)(this.txtEditorFilter)).EndInit();
			((ISupportInitialize)(this.cboReaderPartition)).EndInit();
			((ISupportInitialize)(this.gbKeyPadAction)).EndInit();
			this.gbKeyPadAction.ResumeLayout(false);
			this.gbKeyPadAction.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

/*
 * Handles the partition side of the role setup form. It translates grid column captions through
 * the language loader and loads available and assigned partitions as stored-procedure result sets.
 * It also offers a right-click menu on the assigned partitions grid that opens a partitions view
 * for the selected row. Editing the Restriction cell puts the form into edit mode. The menu field
 * is shared by the mouse handler and Dispose, so each new menu replaces and disposes the previous
 * one.
 */
using System;
using System.Data;
using System.Windows.Forms;

using VelriRex.KnownObjects;
using VelriRex.Plugin.Common;
using VelriRex.Languages;
using Infragistics.Win.UltraWinGrid;

namespace VelriRex.OperatorManagement
{
   public partial class SetupRolesForm : Form
    {
        #region Class interaction methods
        /// <summary>
        /// Only visible columns of band 0 are touched. The lookup key is the caption with spaces,
        /// slashes and hyphens turned into underscores. For example, base "Role" and caption
        /// "Start-Date/Time" gives "Role_Start_Date_Time".
        /// </summary>
        public static void TranslateColumns(string pBaseXlatName, UltraGrid pGrid)
        {
            foreach (UltraGridColumn Column in pGrid.DisplayLayout.Bands[0].Columns)
            {
                if (!Column.Hidden)// calculate if the column is not hidden
                {
                    //loads object specific captions
                    string text =
                        LanguageLoader.GetText(pBaseXlatName + "_" +
                                               Column.Header.Caption.Replace(' ', '_').Replace('/', '_').Replace('-', '_'));
                    // Falls back to a general key, e.g. "String_Start_Date_Time", when no
                    // object-specific text exists.
                    if (string.IsNullOrEmpty(text))
                    {
                        text =
                            LanguageLoader.GetText("String_" +
                                                   Column.Header.Caption.Replace(' ', '_').Replace('/', '_').Replace('-', '_'));
                    }
                    // If neither key yields text, the original caption stays as it was.
                    if (!string.IsNullOrEmpty(text))
                    {
                        Column.Header.Caption = text;
                    }
                }
            }
        }

        #endregion Class interaction methods

        #region DAL Interactions

        /// <summary>
        /// Sends the operator id as a Guid parameter to "getpartitions" and returns the DataSet
        /// that GetResultSet produces.
        /// </summary>
        private DataSet LoadAvailableOperatorPartitionsData(Guid OperatorID)
        {
            DataSet ReturnInfo = new DataSet();
            QueryParamList QueryParamsForSp = new QueryParamList();
            QueryParamsForSp.AddParam("OperatorID", DbType.Guid, OperatorID);
            ReturnInfo = BL.ClientDataHandler.ClientData.GetResultSet("getpartitions", QueryParamsForSp);
            return ReturnInfo;
        }

        /// <summary>
        /// Same pattern as the available-partitions load, keyed by role id against
        /// "getassignedpartitionsbyroleid".
        /// </summary>
        private DataSet LoadAssignedPartitionsData(Guid pRoleId)
        {
            DataSet ReturnInfo = new DataSet();
            QueryParamList QueryParamsForSp = new QueryParamList();
            QueryParamsForSp.AddParam("RoleID", DbType.Guid, pRoleId);
            ReturnInfo =BL.ClientDataHandler.ClientData.GetResultSet("getassignedpartitionsbyroleid", QueryParamsForSp);
           
            return ReturnInfo;
        }

        #endregion DAL Interactions

        #region Properties

        /// <summary>
        /// Defines the name of the child security object tree node this form belongs to
        /// </summary>
        public string SecurityScreenName => "Setup Roles";

        #endregion Properties

        
        private ContextMenu mnuAssignedPartitions;

        private void grdAssignedPartitions_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Disposing the previous menu before building a new one keeps repeated
                // right-clicks from piling up undisposed menus.
                if (mnuAssignedPartitions != null)
                {
                    mnuAssignedPartitions.Dispose();
                }
                ContextMenu mnuListRtf = new ContextMenu
                {
                    MenuItems = { LanguageLoader.GetText("String_Show_Partitions") }
                };
                // The menu has a single item, so index 0 is the "Show Partitions" entry.
                mnuListRtf.MenuItems[0].Click += listPartition_MenuClick;
                mnuAssignedPartitions = mnuListRtf;
                mnuListRtf.Show(grdAssignedPartitions, e.Location);

            }
        }

        private void listPartition_MenuClick(object sender, System.EventArgs e)

        {
            // The click does nothing unless a current operator exists and is an admin.
            if (BL.ClientDataHandler.ClientData.CurrentOperator == null || !BL.ClientDataHandler.ClientData.CurrentOperator.IsAdmin)
            {
                return;
            }
            try
            {
                if (grdAssignedPartitions.Selected.Rows.Count > 0)
                {
                    // The partition id is read from the first cell of the first selected row.
                    // Guid.Parse throws on text that is not a GUID, and that exception propagates
                    // out of the handler.
                    Guid tempPartitionId = Guid.Parse(grdAssignedPartitions.Selected.Rows[0].Cells[0].Value.ToString());
                    // The using block disposes the dialog once ShowDialog returns.
                    using (var objForm = new DevicePartitionsView(KeyFieldName, CurrentObjectId, SecurityLevel, tempPartitionId))
                    {
                        objForm.ShowDialog();
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

        }

        private void grdAssignedPartitions_CellChange(object sender, CellEventArgs e)
        {
            // Only changes to the Restriction column count, and the editMode check avoids calling
            // SetupEditMode again while already editing.
            if (e.Cell.Column.Key.Equals("Restriction") && !editMode)
            {
                SetupEditMode(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Releases the last context menu created by the mouse handler and clears the field.
            if (disposing && mnuAssignedPartitions != null)
            {
                mnuAssignedPartitions.Dispose();
                mnuAssignedPartitions = null;
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Backs the general-settings tree, the database refresh and reset buttons, the desktop web
 * shortcut, server discovery and the automatic backup options of the main form. The settings tree
 * is built from column sets made by CustomColumnSet and nodes added by AddSubNode, whose keys
 * SaveGeneralSettings later looks up by the same text to copy values into settingsfile before
 * SaveEsfFile writes them out. Refresh buttons raise isForceRefresh only for the length of one
 * call into the shared loaders, and a shared context menu learns which button it belongs to
 * through its Tag. Reset actions confirm with the user, call dbhelper with connection details,
 * then report the outcome in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.ServiceProcess;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows.Forms;
using System.Security.Cryptography;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using caUtility;
using Telratix.Common;

using VelriRex.Database;
using VelriRex.Logging;
using CardAccess.Settings;
using VelriRex.KnownObjects;

using Microsoft.Win32;

namespace caDBUtils30
{
		public partial class MainForm : System.Windows.Forms.Form
		{
				/// <summary>
				/// Adds a child row under parentNode and returns it so callers can attach further
				/// rows. The node key and the Description cell both take nodeName, which is why
				/// SaveGeneralSettings can find a row by its visible label. It assumes the parent's
				/// child column set has cells named Description and Value, as CustomColumnSet
				/// creates.
				/// </summary>
				private Infragistics.Win.UltraWinTree.UltraTreeNode AddSubNode(Infragistics.Win.UltraWinTree.UltraTreeNode parentNode,string nodeName,object nodeValue)
				{
						Infragistics.Win.UltraWinTree.UltraTreeNode node=parentNode.Nodes.Add();
						node.Key=nodeName;
						node.Cells["Description"].Value=nodeName;
						node.Cells["Value"].Value=nodeValue;
						return node;
				}
				
				/// <summary>
				/// Styles the tree after it is filled, walking only the top-level nodes and sizing
				/// the columns their children use.
				/// </summary>
				public void ResizeAllCell()
				{
						tvGeneralSettings.Appearance.BackColor= System.Drawing.SystemColors.ControlLight;
						tvGeneralSettings.NodeConnectorStyle=Infragistics.Win.UltraWinTree.NodeConnectorStyle.Dotted;

						foreach(UltraTreeNode node in tvGeneralSettings.Nodes)
						{
								foreach(UltraTreeNodeColumn column in node.Nodes.ColumnSetResolved.Columns)
								{
										// Columns are auto-sized against all nodes first, then
										// given a preferred width of half the tree less 50 pixels;
										// a tree 600 pixels wide gives 250 by 15.
										column.PerformAutoResize(ColumnAutoSizeMode.AllNodes);
										column.ButtonDisplayStyle=Infragistics.Win.UltraWinTree.ButtonDisplayStyle.OnCellActivate;
										column.LayoutInfo.PreferredCellSize=new Size(tvGeneralSettings.Width/2-50,15);
								}
								node.Override.NodeAppearance.FontData.Bold= Infragistics.Win.DefaultableBoolean.True;
								node.Override.ItemHeight=15;
								// Index 1 is the Value column, because CustomColumnSet always adds
								// Description first and Value second.
								node.Nodes.ColumnSetResolved.Columns[1].CellAppearance.TextHAlign= Infragistics.Win.HAlign.Center;
						}
				}
				
				/// <summary>
				/// Builds the numeric editor used for integer Value cells; the space prompt
				/// character shows empty digit positions as blanks rather than a visible
				/// placeholder.
				/// </summary>
				public Infragistics.Win.UltraWinEditors.UltraNumericEditor CustomeUltraNumEditor()
				{
						Infragistics.Win.UltraWinEditors.UltraNumericEditor ultraEditor=new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
						ultraEditor.SpinButtonDisplayStyle= Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
						ultraEditor.PromptChar=' ';
						return ultraEditor;
				}
				
				/// <summary>
				/// Builds the check editor for boolean Value cells, centring the box in the cell.
				/// </summary>
				public Infragistics.Win.UltraWinEditors.UltraCheckEditor CustomeultraChkEditor()
				{
						Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraChk=new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
						ultraChk.CheckAlign=System.Drawing.ContentAlignment.MiddleCenter;
						return ultraChk;
				}
				
				/// <summary>
				/// Registers a named column set on the tree with a Description column of
				/// columnType1 and a Value column of columnType2, and returns it for use by a node
				/// collection.
				/// </summary>
				public Infragistics.Win.UltraWinTree.UltraTreeColumnSet CustomColumnSet(System.Type columnType1,System.Type columnType2,System.Windows.Forms.Control editorControl,string ColumnSetName)
				{
						Infragistics.Win.UltraWinTree.UltraTreeColumnSet columnSet = tvGeneralSettings.ColumnSettings.ColumnSets.Add(ColumnSetName);
						// Add columns to the first bars column set
						columnSet.Columns.Add("Description").DataType = columnType1;
						columnSet.Columns.Add("Value").DataType = columnType2;
						// Labels are hidden on both columns so each row shows only the description
						// text and its value side by side.
						columnSet.Columns[0].LayoutInfo.LabelPosition=Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;
						columnSet.Columns[1].LayoutInfo.LabelPosition=Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.None;

						columnSet.AllowCellSizing=Infragistics.Win.UltraWinTree.LayoutSizing.Free;

						// The supplied editor is attached only when the Value type is int or bool;
						// for any other type editorControl is ignored and the column keeps the
						// tree's default editor.
						if(columnType2==typeof(int)) 						columnSet.Columns[1].EditorComponent=editorControl;
						if(columnType2==typeof(bool))						columnSet.Columns[1].EditorComponent=editorControl;
						// ForEditControl makes only the Value cell editable through its editor
						// component, leaving descriptions read-only.
						columnSet.Columns[1].AllowCellEdit =Infragistics.Win.UltraWinTree.AllowCellEdit.ForEditControl;
						columnSet.AllowCellSizing=Infragistics.Win.UltraWinTree.LayoutSizing.None;
						return columnSet;
				}
				
				private void btnSaveGenSettings_Click(object sender, System.EventArgs e)
				{
						SaveGeneralSettings();
				}
				
				/// <summary>
				/// Reads every general setting back from the tree by node key and saves them in one
				/// write. The key strings must match the labels given to AddSubNode exactly, or
				/// GetNodeByKey finds nothing and the resulting exception ends the save.
				/// </summary>
				public void SaveGeneralSettings()
				{
						try
						{
								// Convert.ToInt32 and Convert.ToBoolean turn a null cell value
								// into 0 or false, so an empty numeric or check cell saves as zero
								// or off rather than failing.
								settingsfile.QueryInterval				=	System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Query Interval").Cells["Value"].Value );
								settingsfile.LANTimeout								=	System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("LAN Timeout").Cells["Value"].Value);
								settingsfile.APBBroadcastWaitTime	 =	System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("APB Broadcast Wait Time").Cells["Value"].Value);
								settingsfile.ArchiveEventChunk			= System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Event Chunk").Cells["Value"].Value);
								settingsfile.ArchiveSleepTime			= System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Sleep Time").Cells["Value"].Value);
								settingsfile.ArchiveTimeLimit			= System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Time Limit").Cells["Value"].Value);
								settingsfile.TELRATIXCommandDelay		= System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Command Delay").Cells["Value"].Value);
								// The text settings call ToString on the cell value directly, so a
								// null value here throws and is caught below.
								settingsfile.OdbcConnetionName		=	tvGeneralSettings.GetNodeByKey("ODBC Connection Name").Cells["Value"].Value.ToString();
								settingsfile.EpiLicenseFile			  =	tvGeneralSettings.GetNodeByKey("EPIBUILDER License File").Cells["Value"].Value.ToString();
								settingsfile.EpiDesignerPath			=	tvGeneralSettings.GetNodeByKey("EPIDesigner Executable File").Cells["Value"].Value.ToString();
								settingsfile.DBServiceInterval		= System.Convert.ToInt32(tvGeneralSettings.GetNodeByKey("Database Service Interval").Cells["Value"].Value);
								settingsfile.EnableWirelessLockService	= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Wireless Lock Service").Cells["Value"].Value);
								settingsfile.EnableTelratixService			= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Telratix Integration Service").Cells["Value"].Value);
								settingsfile.EnableScriptingService		= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Scripting Service").Cells["Value"].Value);
								settingsfile.EnableVideoService			= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Video Service").Cells["Value"].Value);
								settingsfile.EnableEventActionService	= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Event Action Service").Cells["Value"].Value);
								settingsfile.USESplashScreen			= System.Convert.ToBoolean(tvGeneralSettings.GetNodeByKey("Use Splash Screen").Cells["Value"].Value);
								// All properties are assigned before this single save, so a
								// failure part way leaves the file untouched although earlier
								// properties already hold the new values in memory.
								settingsfile.SaveEsfFile();
								MessageBox.Show("General Settings saved.", Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
						catch(Exception x)
						{
								// Shows the inner exception when there is one, since it usually
								// carries the real cause, and the full text including the stack
								// otherwise.
								MessageBox.Show((x.InnerException ?? x).ToString());
						}
				}
				
				/// <summary>
				/// Runs on every change of the radio button's checked state, clearing and locking
				/// the attach credential boxes.
				/// </summary>
				private void rdoAttachDbWinAuth_CheckedChanged(object sender, System.EventArgs e)
				{
						txtAttachDbUID.Text="";
						txtAttachDbPWD.Text="";
						txtAttachDbUID.Enabled=false;
						txtAttachDbPWD.Enabled=false;
				}
				
				private void rdoAttachDbSqlAuth_CheckedChanged(object sender, System.EventArgs e)
				{
						// Delegates to SetDefaultSqlUserPwd with the radio button, both attach
						// credential boxes and 0.
						SetDefaultSqlUserPwd(rdoAttachDbSqlAuth,txtAttachDbUID,txtAttachDbPWD,0);
				}
				
				/// <summary>
				/// isForceRefresh and ConfigDatabaseCombo are raised only for the duration of the
				/// ConfigDatabaseClick call and put back afterwards, so only this path sees them
				/// set.
				/// </summary>
				private void btnUpdateConfigDbRefresh_Click(object sender, System.EventArgs e)
				{
						this.isForceRefresh=true;
						ConfigDatabaseCombo=1;
						ConfigDatabaseClick(1); // Refresh Button click
						ConfigDatabaseCombo=0;
						this.isForceRefresh=false;
				}

				/// <summary>
				/// Same pattern as the configuration refresh, with code 3 passed to
				/// ConfigDatabaseClick and ConfigDatabaseCombo left unchanged.
				/// </summary>
				private void btnUpdateEventDbRefresh_Click(object sender, System.EventArgs e)
				{
						this.isForceRefresh=true;
						ConfigDatabaseClick(3);
						this.isForceRefresh=false;
				}

				/// <summary>
				/// Same pattern again, passing code 5.
				/// </summary>
				private void btnUpdateComDbRefresh_Click(object sender, System.EventArgs e)
				{
						this.isForceRefresh=true;
						ConfigDatabaseClick(5);
						this.isForceRefresh=false;
				}
				
				/// <summary>
				/// Needs host, site and shortcut name all non-blank after trimming; otherwise it
				/// stops with a prompt and writes nothing.
				/// </summary>
				private void btnCreateShortcut_Click(object sender, System.EventArgs e)
				{
						if(string.IsNullOrEmpty(txtHostIP.Text.Trim())||
								string.IsNullOrEmpty(txtSiteName.Text.Trim()) ||
								string.IsNullOrEmpty(txtShortcutName.Text.Trim()))
						{
								string msg="Enter all fields";
								MessageBox.Show(msg,MESSAGE_TITLE,MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
						}
						string url=String.Format("http://{0}/{1}/LogIn.aspx",txtHostIP.Text.Trim(),txtSiteName.Text.Trim());
						// The success message appears only when the file was written; failures
						// have already been reported inside URLShortcutToDesktop.
						if(URLShortcutToDesktop(txtShortcutName.Text.Trim(),url))
						{
								string msg="Shortcut successfully created";
								MessageBox.Show(msg,MESSAGE_TITLE,MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
				}
				
				/// <summary>
				/// Writes an Internet shortcut file named shortcutName.url on the current user's
				/// desktop and returns whether it succeeded. StreamWriter replaces any existing
				/// file of that name, and a name with characters not allowed in a path throws,
				/// which is caught, shown and returned as false.
				/// </summary>
				private bool URLShortcutToDesktop(string shortcutName, string linkUrl)
				{
						bool ret=false;
						try
						{
								// The using block closes the file even if writing fails, so no
								// handle stays open.
								using (StreamWriter writer = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\" + shortcutName + ".url"))
								{
										writer.WriteLine("[InternetShortcut]");
										writer.WriteLine("URL=" + linkUrl);
										writer.Flush();
										ret=true;
								}
						}
						catch (Exception ex)
						{
								MessageBox.Show(ex.Message,MESSAGE_TITLE,MessageBoxButtons.OK,MessageBoxIcon.Error);
								ret=false;
						}
						return ret;
				}

				/// <summary>
				/// The Contains check lets this be called repeatedly without error when the tab is
				/// already gone.
				/// </summary>
				private void RemoveWebClientTab()
				{
						if(this.tabControl1.TabPages.Contains(tpWebClient))this.tabControl1.TabPages.Remove(tpWebClient);
				}

				/// <summary>
				/// Re-adds the tab only when absent, so repeated calls never duplicate it;
				/// TabPages.Add places it after the existing tabs.
				/// </summary>
				private void AddWebClientTab()
				{
						if(!this.tabControl1.TabPages.Contains(tpWebClient))this.tabControl1.TabPages.Add(tpWebClient);
				}
				
				/// <summary>
				/// Loads the server list on the first click only, while sqlServerLoaded is false;
				/// performLoad is set just around the load call.
				/// </summary>
				private void cboServers_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
				{
						if(!sqlServerLoaded)
						{
								performLoad=true;
								TaskLoadSQLServers();
								performLoad=false;
						}
				}
				
				/// <summary>
				/// Asks before clearing Active Directory settings, then tests the connection given
				/// by the configuration server and database boxes before calling
				/// ClearActiveDirectoryConfig with flag -1.
				/// </summary>
				private void buttonResetAD_Click(object sender, System.EventArgs e)
				{
						int ADDefinedOnConfigFlag=0;
						bool dbtest=false;
						if(MessageBox.Show("Do you want to reset Active Directory settings for all workstations?","Reset Active Directory",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
						{
								ADDefinedOnConfigFlag=-1;
								// Both the server and database boxes must be filled; otherwise the
								// user is told the database is not configured and nothing runs.
								if(!(string.IsNullOrEmpty(cboConfigServers.Text)||string.IsNullOrEmpty(cboConfigDatabases.Text)))
								{
										// The final TestConnection argument is false when the SQL
										// option is checked and true otherwise; the same user and
										// password boxes are passed either way.
										if(rdoConfigSQL.Checked)
										{
												dbtest=dbhelper.TestConnection(cboConfigServers.Text,cboConfigDatabases.Text,txtUID.Text,txtPWD.Text,false);
										}
										else
										{
												dbtest=dbhelper.TestConnection(cboConfigServers.Text,cboConfigDatabases.Text,txtUID.Text,txtPWD.Text,true);

										}
										if(dbtest)
										{
												// ClearActiveDirectoryConfig is called without the
												// authentication choice, only server, database,
												// user, password and the flag.
												if(dbhelper.ClearActiveDirectoryConfig(cboConfigServers.Text,cboConfigDatabases.Text,txtUID.Text,txtPWD.Text,ADDefinedOnConfigFlag))
												{
														// ServiceNotification shows this box on the active
														// desktop as a service notification.
														MessageBox.Show("Active Directory settings reset successfully.","Reset Active Directory",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
												}
												else
												{
														MessageBox.Show("Active Directory reset failed !!!","Reset Active Directory",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
												}
										}
										else
										{
												MessageBox.Show("Cannot connect to database !!!");
										}
								}
								else
								{
										MessageBox.Show("Database is not configured.","Reset Active Directory",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
								}
						}
				}
				
				/// <summary>
				/// A server must be selected before the database list is loaded; its text is kept
				/// in _DetachServer for later detach steps.
				/// </summary>
				private void btnDetachDbRefresh_Click(object sender, System.EventArgs e)
				{
						if(this.cboDetachServers.SelectedItem==null)
						{
								string msg="Please select database server first.";
								MessageBox.Show(msg,MESSAGE_TITLE,MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
						}

						if(this.cboDetachServers.SelectedItem!=null)
						{
								_DetachServer=this.cboDetachServers.SelectedItem.ToString();
								LoadDetachDBList(this._DetachServer);
						}
				}
				
				/// <summary>
				/// Returns true when dbName holds at least one space character.
				/// </summary>
				private bool CheckSpace(string dbName)
				{
						if(dbName.Contains(" "))
						{
								return true;
						}
						return false;
				}

				/// <summary>
				/// Runs the refresh of whichever button last received a mouse click, recorded in
				/// the menu Tag as 1, 2 or 3, with _forceUpdate set to true first; it is not
				/// cleared here. The Tag must already be set by one of the MouseClick handlers
				/// below, or parsing it fails.
				/// </summary>
				private void contextMenuStripForce_Click(object sender, System.EventArgs e)
				{
						this._forceUpdate=true;
						int mode=int.Parse(this.contextMenuStripForce.Tag.ToString());

						if(mode==1)btnUpdateConfigDbRefresh_Click(null,null);
						else if(mode==2)btnUpdateEventDbRefresh_Click(null,null);
						else if(mode==3)btnUpdateComDbRefresh_Click(null,null);
				}

				/// <summary>
				/// Each refresh button's MouseClick handler hands the shared force menu to its
				/// button and tags it with the number contextMenuStripForce_Click maps back to that
				/// button.
				/// </summary>
				private void btnUpdateConfigDbRefresh_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
				{
						this.btnUpdateConfigDbRefresh.ContextMenuStrip=this.contextMenuStripForce;
						this.contextMenuStripForce.Tag=1;
				}
				
				private void btnUpdateEventDbRefresh_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
				{
						this.btnUpdateEventDbRefresh.ContextMenuStrip=this.contextMenuStripForce;
						this.contextMenuStripForce.Tag=2;
				}

				private void btnUpdateComDbRefresh_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
				{
						this.btnUpdateComDbRefresh.ContextMenuStrip=this.contextMenuStripForce;
						this.contextMenuStripForce.Tag=3;
				}
				
				/// <summary>
				/// Clears and locks the detach credential boxes.
				/// </summary>
				private void rdoAttachDbWinAuth_CheckedChanged_1(object sender, System.EventArgs e)
				{
						txtDetachDbUID.Text="";
						txtDetachDbPWD.Text="";
						txtDetachDbUID.Enabled=false;
						txtDetachDbPWD.Enabled=false;
				}
				
				private void rdoDetachDbSqlAuth_CheckedChanged(object sender, System.EventArgs e)
				{
						// Delegates to SetDefaultSqlUserPwd with the detach radio button, both
						// detach credential boxes and 0.
						SetDefaultSqlUserPwd(rdoDetachDbSqlAuth,txtDetachDbUID,txtDetachDbPWD,0);
				}

				/// <summary>
				/// Rebuilds the station list from the live events database each time it opens,
				/// using the server, database and credentials stored in settingsfile rather than
				/// the form's text boxes.
				/// </summary>
				private void cboStations_DropDown(object sender, System.EventArgs e)
				{
						try
						{
								// Unbinding first means a null result or an exception leaves the
								// list empty instead of showing stale stations.
								this.cboStations.DataSource=null;
								DataTable dtStation=dbhelper.GetLoggedInWorkstations(settingsfile.LiveEventsServer,settingsfile.LiveEventsDatabase,settingsfile.DatabaseUserName,settingsfile.EventDatabasePassword);
								if(dtStation!=null)
								{
										this.cboStations.DisplayMember="UNCName";
										this.cboStations.DataSource=dtStation;
								}
						}
						catch(Exception ex)
						{
								MessageBox.Show(ex.Message);
						}
				}
				
				private void buttonResetWs_Click(object sender, System.EventArgs e)
				{
						// Does nothing without a selection; the selected item is a DataRowView
						// because the list is bound to a DataTable, which must carry NetStationId
						// and UNCName columns.
						if(this.cboStations.SelectedItem!=null)
						{
								DataRow drSelected=((DataRowView)cboStations.SelectedItem).Row;
								int stnId=Convert.ToInt32(drSelected["NetStationId"]);
								string uncStation=drSelected["UNCName"].ToString();
								if(MessageBox.Show("Do you want to reset "+uncStation+" workstation login status?","Reset Workstation Login Status",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
								{
										// The station id and its UNC name are both passed to
										// ClearWorkstationLoginStatus, and the name is repeated in
										// every message so the user knows which station was reset.
										if(dbhelper.ClearWorkstationLoginStatus(settingsfile.LiveEventsServer,settingsfile.LiveEventsDatabase,settingsfile.DatabaseUserName,settingsfile.EventDatabasePassword,stnId,uncStation))
										{
												// Unbinding the list after success forces the next
												// drop-down to fetch fresh stations.
												this.cboStations.DataSource=null;
												dbhelper.GetLoggedInWorkstations(settingsfile.LiveEventsServer,settingsfile.LiveEventsDatabase,settingsfile.DatabaseUserName,settingsfile.EventDatabasePassword);
												MessageBox.Show("Workstation login status for "+uncStation+" reset successfully.","Reset Workstation Login Status",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
										}
										else
										{
												MessageBox.Show("Workstation login status reset failed !!! for "+uncStation,"Reset Workstation Login Status",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1,MessageBoxOptions.ServiceNotification);
										}
								}
						}
				}

				/// <summary>
				/// Searches for MBL servers with AutoDiscovery on port 8888 and fills the MBL
				/// address list with every address found. The wait cursor is put back to default on
				/// both the normal and the error path.
				/// </summary>
				private void btnDiscoverMbl_Click(object sender, System.EventArgs e)
				{
						try
						{
								System.Windows.Forms.Cursor.Current=Cursors.WaitCursor; 
								AutoDiscovery autoMblDiscovery=new AutoDiscovery("CardAccess MBL Discovery",8888);
								IPAddress[] addrMblServers=autoMblDiscovery.FindServers();
								// A null or empty result leaves the existing address list
								// untouched; the list is cleared only when at least one server
								// answered.
								if(addrMblServers==null || addrMblServers.Length==0)
								{
										MessageBox.Show("No MBL Servers Found!","Discover MBL Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
								else if(addrMblServers.Length>0)
								{
										cboMBLIPAddress.Items.Clear();
										foreach(IPAddress addr in addrMblServers)
										{
												cboMBLIPAddress.Items.Add(addr.ToString());
										}
										MessageBox.Show(string.Format("{0} MBL servers found...",addrMblServers.Length),"Discover MBL Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
								else
								{
										MessageBox.Show("Could't find any MBL servers.","Discover MBL Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
						}
						catch(Exception x)
						{
								System.Windows.Forms.Cursor.Current=Cursors.Default; 
								MessageBox.Show(x.Message,"Discover MBL Servers",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						System.Windows.Forms.Cursor.Current=Cursors.Default; 
				}

				/// <summary>
				/// Same flow as MBL discovery, using the CMS discovery name on port 8899 and
				/// filling the message server address list.
				/// </summary>
				private void btnDiscoverCms_Click(object sender, System.EventArgs e)
				{
						try
						{
								System.Windows.Forms.Cursor.Current=Cursors.WaitCursor; 
								AutoDiscovery autoCMSDiscovery=new AutoDiscovery("CardAccess CMS Discovery",8899);
								IPAddress[] addrCmsServers=autoCMSDiscovery.FindServers();
								if(addrCmsServers==null || addrCmsServers.Length==0)
								{
										MessageBox.Show("No CMS Servers Found!","Discover CMS Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
								else if(addrCmsServers.Length>0)
								{
										cboMsgIP.Items.Clear();
										foreach(IPAddress addr in addrCmsServers)
										{
												cboMsgIP.Items.Add(addr.ToString());
										}
										MessageBox.Show(string.Format("{0} CMS servers found...",addrCmsServers.Length),"Discover CMS Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
								else
								{
										MessageBox.Show("Could't find any CMS servers.","Discover CMS Servers",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
						}
						catch(Exception x)
						{
								System.Windows.Forms.Cursor.Current=Cursors.Default; 
								MessageBox.Show(x.Message,"Discover CMS Servers",MessageBoxButtons.OK,MessageBoxIcon.Error);
						}
						System.Windows.Forms.Cursor.Current=Cursors.Default; 
				}

				/// <summary>
				/// The message settings group can be edited only while the separate message server
				/// option is checked.
				/// </summary>
				private void chkMessageServer_CheckedChanged(object sender, System.EventArgs e)
				{
						ugrpbxMsgSettings.Enabled=chkMessageServer.Checked;
				}

				/// <summary>
				/// When no separate message server is chosen, leaving the MBL address box copies
				/// that address into the message server box and runs the add handler, so both use
				/// the same host.
				/// </summary>
				private void cboMBLIPAddress_Leave(object sender, System.EventArgs e)
				{
						if(!chkMessageServer.Checked)
						{
								cboMsgIP.Text=cboMBLIPAddress.Text;
								btnAddMsgServer_Click(null,null);
						}
				}

				/// <summary>
				/// Renames the selected com server after checking that one is selected, a new name
				/// is entered and the user confirms.
				/// </summary>
				private void buttonChangeComServer_Click(object sender, System.EventArgs e)
				{
						if(cboOrgComServerName.SelectedIndex<0)
						{
								MessageBox.Show("Please select the Com Server to change.","Change ComServer UNC name",MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
						}
						if(string.IsNullOrEmpty(txtNewComSvrName.Text))
						{
								MessageBox.Show("Please enter new Com Server name.","Change ComServer UNC name",MessageBoxButtons.OK,MessageBoxIcon.Information);
								return;
						}
						if(MessageBox.Show("Do you want to change the UNC name of selected comserver to "+txtNewComSvrName.Text+" ?","Change ComServer UNC name",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
						{
								// The rename runs against the live configuration database.
								if(!dbhelper.ChangeComServerList(
										settingsfile.LiveConfigurationServer,
										settingsfile.LiveConfigurationDatabase,
										settingsfile.DatabaseUserName,
										settingsfile.DatabasePassword,
										cboOrgComServerName.Text,txtNewComSvrName.Text))
								{
										MessageBox.Show("Change Com Server name failed !!!","Change ComServer UNC name",MessageBoxButtons.OK,MessageBoxIcon.Error);
										return;
								}
								// On success the name box is cleared and the drop-down handler is
								// called directly to reload the list with the new name.
								txtNewComSvrName.Text="";
								cboOrgComServerName_DropDown(null,null);
								MessageBox.Show("Change Com Server name completed.","Change ComServer UNC name",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
				}

				/// <summary>
				/// Reloads the com server list from the live configuration database with stored
				/// settings each time it opens; unbinding first leaves it empty when the query
				/// returns null or throws.
				/// </summary>
				private void cboOrgComServerName_DropDown(object sender, System.EventArgs e)
				{
						try
						{
								this.cboOrgComServerName.DataSource=null;
								DataTable dtTableNames=dbhelper.GetComServerList(settingsfile.LiveConfigurationServer,settingsfile.LiveConfigurationDatabase,settingsfile.DatabaseUserName,settingsfile.DatabasePassword);
								if(dtTableNames!=null)
								{
										this.cboOrgComServerName.DisplayMember="UNCName";
										this.cboOrgComServerName.DataSource=dtTableNames;
								}
						}
						catch(Exception x)
						{
								MessageBox.Show(x.Message);
						}
				}
				
				/// <summary>
				/// Checking fills the new name with this computer's name; unchecking clears the
				/// box, including any text typed by hand.
				/// </summary>
				private void chkAssignThisPc_CheckedChanged(object sender, System.EventArgs e)
				{
						if(this.chkAssignThisPc.Checked)
						{
								this.txtNewComSvrName.Text=Environment.MachineName;
						}
						else
						{
								this.txtNewComSvrName.Text="";
						}
				}

				/// <summary>
				/// Forces a database list reload by raising isForceRefresh around a direct call to
				/// the configuration database click handler.
				/// </summary>
				private void btnConnectionRefreshLiveConfigDB_Click(object sender, System.EventArgs e)
				{
						this.isForceRefresh=true;
						cboConfigDatabases_Click(null,null);
						this.isForceRefresh=false;
				}
				
				/// <summary>
				/// Same forced reload for the events database list.
				/// </summary>
				private void btnConnectionRefreshEventDB_Click(object sender, System.EventArgs e)
				{
						this.isForceRefresh=true;
						cboEventsDatabases_Click(null,null);
						this.isForceRefresh=false;
				}

				private void btnResetArchiveSettings_Click(object sender, System.EventArgs e)
				{
						// The empty-server check runs only when settingsfile exists. With no
						// settings file, the same message is shown and nothing is reset.
						if(this.settingsfile!=null)
						{
								if(String.IsNullOrEmpty(this.settingsfile.LiveConfigurationServer))
								{
										MessageBox.Show( "CardAccess server/database is empty.", "Reset Archive Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
										return;
								}
						}
						else
						{
								MessageBox.Show( "CardAccess server/database is empty.", "Reset Archive Settings", MessageBoxButtons.OK, MessageBoxIcon.Information);
								return;
						}
						// The reset runs against the live configuration database named in
						// settingsfile, not the form's server and database boxes.
						if(MessageBox.Show("Do you want to reset archive settings?","Reset Archive Settings",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
						{
								if(!dbhelper.CleaArchiveSettingList(
										settingsfile.LiveConfigurationServer,
										settingsfile.LiveConfigurationDatabase,
										settingsfile.DatabaseUserName,
										settingsfile.DatabasePassword))
								{
										MessageBox.Show("Reset archive settings failed !!!","Reset Archive Settings",MessageBoxButtons.OK,MessageBoxIcon.Error);
										return;
								}
								MessageBox.Show("Reset archive settings completed.","Reset Archive Settings",MessageBoxButtons.OK,MessageBoxIcon.Information);
						}
				}

				/// <summary>
				/// Saves the automatic backup options into settingsfile and writes the file once at
				/// the end.
				/// </summary>
				private void btnSaveAutoBk_Click(object sender, System.EventArgs e)
				{
						try
						{
								// An empty directory box keeps the stored directory; a non-empty
								// one must exist on disk.
								if(!String.IsNullOrEmpty(txtDbBkDir.Text))
								{
										if(!Directory.Exists(txtDbBkDir.Text))
										{
												MessageBox.Show("Database backup file directory not exist, Save Failed.",Application.ProductName, MessageBoxButtons.OK,MessageBoxIcon.Error);
												// A missing directory restores the stored path into
												// the box and returns before any setting is changed
												// or saved.
												txtDbBkDir.Text=this.settingsfile.DbBkDirectory;
												return;
										}
										
										this.settingsfile.DbBkDirectory=txtDbBkDir.Text;
								}

								int interval=0;
								// Text that fails Int32.TryParse, such as an empty box, leaves
								// DbBkDaysInterval at its previous value while the other options
								// still save; 7 saves as seven days.
								if(Int32.TryParse(this.txtDbBkInterval.Text,out interval))
								{
										settingsfile.DbBkDaysInterval=interval;
								}
	
								this.settingsfile.DbBkToNew=chkBkNew.Checked;
								// The hour is stored exactly as the combo text, without parsing.
								this.settingsfile.DbBkHour=cbDbBkHour.Text;
								settingsfile.SaveEsfFile();
								MessageBox.Show("Auto backup LiveConfigDB settings saved", "caDBUtils4K", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch(Exception x)
						{
								MessageBox.Show(x.Message);
						}
				}
				
				/// <summary>
				/// Any tab change in this control reloads the backup fields from settingsfile,
				/// replacing edits that were not saved.
				/// </summary>
				private void tabControl2_SelectedIndexChanged(object sender, System.EventArgs e)
				{
						this.txtDbBkDir.Text=this.settingsfile.DbBkDirectory;
						this.txtDbBkInterval.Text=this.settingsfile.DbBkDaysInterval.ToString();
						this.chkBkNew.Checked=this.settingsfile.DbBkToNew;
						this.cbDbBkHour.Text=this.settingsfile.DbBkHour;

						DateTime bkDt;
						string strDt="";
						// The last backup time is shown only when the stored text parses as a
						// date; otherwise the box is blanked.
						if(DateTime.TryParse(this.settingsfile.DbBkDateTime,out bkDt))
						{
								strDt=this.settingsfile.DbBkDateTime;
						}
						this.txtDbBkDateTime.Text=strDt;
				}
				
				private void btnBrowse_Click(object sender, System.EventArgs e)
				{
						using (var folderDialog = new FolderBrowserDialog())
						{
								// Only a confirmed, non-blank folder choice replaces the directory
								// box; cancelling keeps the current text.
								if (folderDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderDialog.SelectedPath))
								{
										txtDbBkDir.Text=folderDialog.SelectedPath;
								}
						} 
				}

				private void txtDbBkInterval_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
				{
						// Suppresses every key that MiscUtils.IsNumericKey does not accept, so
						// typed input stays numeric.
						e.SuppressKeyPress=!MiscUtils.IsNumericKey(e.KeyValue,e.KeyCode);
				}
				
				/// <summary>
				/// Shows the CardAccess version of the database named in the configuration boxes,
				/// using the configuration credential boxes and passing true as the last argument.
				/// The build number is filled by reference but not displayed, and nothing happens
				/// while either box is empty.
				/// </summary>
				private void buttonLiveConfigVer_Click(object sender, System.EventArgs e)
				{
						try
						{
								if(!String.IsNullOrEmpty(this.cboConfigServers.Text) && !String.IsNullOrEmpty(this.cboConfigDatabases.Text))
								{
										int build=0;
										SQLHelper sqlhelper=new SQLHelper();
										int ver=sqlhelper.GetCardAccessVersion(this.cboConfigServers.Text,this.cboConfigDatabases.Text,txtUID.Text,txtPWD.Text,ref build, true);
										MessageBox.Show(string.Format("Live Configuration : Ver {0}",ver.ToString()),"Database Version",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
						}
						catch(Exception x)
						{
								MessageBox.Show(x.Message);
						}
				}
				
				/// <summary>
				/// Same as the configuration version check, but with the events server, database
				/// and credential boxes.
				/// </summary>
				private void buttonLiveEventVer_Click(object sender, System.EventArgs e)
				{
						try
						{
								if(!String.IsNullOrEmpty(this.cboEventServers.Text) && !String.IsNullOrEmpty(this.cboEventsDatabases.Text))
								{
										int build=0;
										SQLHelper sqlhelper=new SQLHelper();
										int ver=sqlhelper.GetCardAccessVersion(this.cboEventServers.Text,this.cboEventsDatabases.Text,txtEventsUID.Text,txtEventsPWD.Text,ref build, true);
										MessageBox.Show(string.Format("Live Events : Ver {0}",ver.ToString()),"Database Version",MessageBoxButtons.OK,MessageBoxIcon.Information);
								}
						}
						catch(Exception x)
						{
								MessageBox.Show(x.Message);
						}
				}
		}
}

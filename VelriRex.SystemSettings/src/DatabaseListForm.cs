/*
 * Builds a dialog for picking databases on linked SQL servers that are not yet in use. The
 * constructor fills the server combo from ClientData's link servers. Choosing a server runs
 * LoadDatabases, which keeps a database when its stored-procedure version and type match the live
 * configuration database (type 0) or the live events database (type 1). It then drops the live
 * databases and those already listed as used, and rebuilds both the checked list and
 * tblDatabaseList. Checking or unchecking an item sets the Checked column of the matching
 * tblDatabaseList row, so the table holds server, name, type and selection together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using CardAccess.Settings;
using VelriRex.Plugin.Common;
using System.Xml.Serialization;
using VelriRex.Plugin.ControlLibrary;
using System.Collections.ObjectModel;
using VelriRex.Languages;

namespace VelriRex.SystemSettings
{
  public partial class DatabaseListForm : Form
  {
    /// <summary>
    /// Holds the result of GetCardAccessVersion. Each call resets it to 0, so it only reflects the
    /// latest call.
    /// </summary>
    private int DBVersion;
    public DatabaseListForm()
    {
      InitializeComponent();
      SetLanguageResource();
      StartPosition = FormStartPosition.CenterScreen;
      ShowInTaskbar = false;
      LoadLinkServers();
      // Subscribed only after the combo is filled, so database loading starts once the user
      // selects a server.
      cboArchiveServers.SelectionChanged += cboArchiveServers_SelectionChanged;
    }

    /// <summary>
    /// To Load Language Resource
    /// </summary>
    private void SetLanguageResource()
    {
      this.Text = LanguageLoader.GetText("String_CardAccess_Database_List");
      gbAvailableServers.Text = LanguageLoader.GetText("String_Available_Server_database");
      // BtnClose is the form's Add button: the designer gives it DialogResult.OK, and its click
      // handler only closes the form.
      BtnClose.Text = LanguageLoader.GetText("String_Add");
      btnCancel.Text = LanguageLoader.GetText("String_Toolbar_Cancel");
      lblNote.Text = LanguageLoader.GetText("String_Add_DB_Note");
    }

    #region Events
    private void cboArchiveServers_SelectionChanged(object sender, EventArgs e)
    {
      // The selected item is the server name taken from column 0 of a link-server row.
      LoadDatabases(cboArchiveServers.SelectedItem.ToString());
    }
    #endregion
    #region Private Funtions
    /// <summary>
    /// To Load Link Servers
    /// </summary>
    private void LoadLinkServers()
    {
      DataSet ds = ClientData.GetLinkServers();
      if (ds.Tables[0].Rows.Count > 0)
      {
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          // Only the first column of each row is used, as the server name.
          cboArchiveServers.Items.Add(dr[0]);
        }
      }
    }
    /// <summary>
    /// To Load Databases
    /// </summary>
    /// <param name="server"></param>
    private void LoadDatabases(string server)
    {
      // currentDBVersion and oldDBVersion stay 0 when the live settings are null, so only
      // databases reporting version 0 can match.
      int dbType = -1; int currentDBVersion = 0, oldDBVersion = 0;
      DataSet ds = ClientData.GetDatabases(server, ClientData.CompanyNumber);  // Filter out databases according to company number
      // Column 1 of these rows holds database names that are removed from the candidates further
      // down.
      DataSet dsUsedDBs = ClientData.GetDatabaseList(0);
      string liveConfigServer = String.Empty; string liveConfigDB = String.Empty;
      string liveEventsServer = String.Empty; string liveEventsDB = String.Empty;
      //Call method to get Live configuration /event database information.
      ClientData.GetLiveConfigDBSettings(ref liveConfigServer, ref liveConfigDB);
      ClientData.GetLiveEventDBSettings(ref liveEventsServer, ref liveEventsDB);
      DatabaseListForm.DbCollection dbcoll = new DbCollection();
      // Live config reports version 5 and live events version 4: a database returning (version 5,
      // type 0) or (version 4, type 1) is kept, and any other is skipped.
      if (liveConfigServer != null && liveConfigDB != null)
      {
        currentDBVersion = GetCardAccessVersion(liveConfigServer, liveConfigDB, ClientData.Settings.DatabaseUserName, ClientData.Settings.DatabasePassword);
        oldDBVersion = GetCardAccessVersion(liveEventsServer, liveEventsDB, ClientData.Settings.DatabaseUserName, ClientData.Settings.DatabasePassword);
      }
      if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
      {
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
          QueryParamList lstParams = ClientData.GetDatabaseVersion(server, dr[0].ToString());
          int newDBVersion = 0;
          if (lstParams != null)
          {
            foreach (QueryParamObj obj in lstParams)
            {
              if (obj.ParamName.ToUpper() == "@caDBVersion".ToUpper())
              {
                newDBVersion = (int)obj.ParamValue;
              }
              // The match uses newDBVersion as set so far, so the version parameter must come
              // before the type parameter in lstParams to be seen here.
              if (obj.ParamName.ToUpper() == "@caDbType".ToUpper())
              {
                dbType = Convert.ToInt32(obj.ParamValue);
                if (dbType == 0 && currentDBVersion == newDBVersion)
                {
                  dbcoll.AddDb(server, dr[0].ToString(), dbType);
                  // The live configuration database is never offered. If the database just added
                  // is that one, it is removed again at once.
                  dbcoll.RemoveItem(liveConfigDB);
                }
                if (dbType == 1 && oldDBVersion == newDBVersion)
                {
                  dbcoll.AddDb(server, dr[0].ToString(), dbType);
                  dbcoll.RemoveItem(liveEventsDB);
                }
              }
            }
          }
        }
      }
      // RemoveItem uses exact, case-sensitive name comparison and removes only the first match per
      // name.
      if (dsUsedDBs != null && dsUsedDBs.Tables.Count > 0 && dsUsedDBs.Tables[0].Rows.Count > 0)
      {
        foreach (DataRow table in dsUsedDBs.Tables[0].Rows)
        {
          dbcoll.RemoveItem(table[1].ToString());
        }
      }
      // Both lists are cleared and rebuilt from the same collection, so list entries and table
      // rows stay in step. Each new row starts with Checked set to false.
      chklstDatabases.Items.Clear();
      tblDatabaseList.Rows.Clear();
      foreach (DbObj item in dbcoll)
      {
        chklstDatabases.Items.Add(item.DBName);
        DataRow dr = tblDatabaseList.NewRow();
        dr[0] = server;
        dr[1] = item.DBName;
        dr[2] = item.DBType;
        dr[3] = false;
        tblDatabaseList.Rows.Add(dr);
      }
    }
    /// <summary>
    /// To Get CardAccess version
    /// </summary>
    /// <returns></returns>
    public int GetCardAccessVersion(string server, string db, string UID, string PWD)
    {
      // type keeps -1 unless the procedure returns a value. It is returned only from the outer
      // catch.
      int type = -1;
      DBVersion = 0;
      // A SQL login is used only when UID and PWD are both non-empty. Otherwise the connection
      // uses integrated security.
      string strConnectionString = "Data Source=" + server + ";Initial Catalog=" + db + " ;Persist Security Info=True;User ID=" + UID + ";Password=" + PWD;
      string connectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", server, db);

      //Declare sqlconnection
      System.Data.SqlClient.SqlConnection connection = null;
      //Allocate memory of sqlconnection
      connection = new System.Data.SqlClient.SqlConnection();
      //Declare sqlCommand
      System.Data.SqlClient.SqlCommand cmd = null;
      //Allocate memory of sqlCommand
      cmd = new System.Data.SqlClient.SqlCommand();
      //Assign ConnectionString
      if (!String.IsNullOrEmpty(UID) && !String.IsNullOrEmpty(PWD))
        connection.ConnectionString = strConnectionString;
      else
        connection.ConnectionString = connectionString;

      try
      {
        //If connection is closed then open it
        if (connection.State == System.Data.ConnectionState.Closed)
        {
          // An open failure is absorbed here. The command block is then skipped, and callers get 0
          // rather than an exception or -1.
          try
          {
            //try to open connection
            connection.Open();
          }
          catch (Exception e)
          {
            //no need to throw it
          }
        }
        //If connection is open then execut cmd with which beloning to that connection
        if (connection.State == System.Data.ConnectionState.Open)
        {
          //Assign connection
          cmd.Connection = connection;
          //Set type to store procedure
          cmd.CommandType = System.Data.CommandType.StoredProcedure;
          //Name of spName
          cmd.CommandText = "[ca_sp_DatabaseVersion]";
          //Create Parameter
          System.Data.SqlClient.SqlParameter pDBVersion = cmd.Parameters.Add("@caDBVersion", System.Data.SqlDbType.Int);
          // Both parameters are InputOutput and seeded with 0. The procedure overwrites them, and
          // their values are read back after execution.
          pDBVersion.Direction = System.Data.ParameterDirection.InputOutput;
          pDBVersion.Value = 0;

          System.Data.SqlClient.SqlParameter pDbType = cmd.Parameters.Add("@caDBType", System.Data.SqlDbType.Int);
          pDbType.Direction = System.Data.ParameterDirection.InputOutput;
          pDbType.Value = 0;

          try
          {
            //executes cmd and releases connection object
            cmd.ExecuteNonQuery();
            if (pDBVersion.Value != null)
              DBVersion = (int)pDBVersion.Value;
            if (pDbType.Value != null)
              type = (int)pDbType.Value;
          }
          finally
          {
            //Close connection
            cmd.Connection.Close();
            // This cleanup runs whether or not execution throws. An exception still reaches the
            // outer catch, which returns type.
            connection.Close();
            //Release cmmand object
            cmd.Dispose();
            cmd = null;

            //Release connection
            connection = null;

            //FORCE POOLING TO CLEAR
            System.Data.SqlClient.SqlConnection.ClearAllPools();

            //Call GC
            System.GC.Collect();
          }
        }
        // This returns the DBVersion field, not a local. If Open failed, it holds 0.
        return DBVersion;
      }
      catch (Exception e)
      {
        //FORCE POOLING TO CLEAR
        System.Data.SqlClient.SqlConnection.ClearAllPools();

        //Call GC
        System.GC.Collect();

        // Returns -1 unless the type parameter was read before the failure.
        return type;
      }
    }

    #endregion

    #region Button Click Events
    /// <summary>
    /// The form closes with DialogResult.OK set by the designer.
    /// </summary>
    private void BtnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }
    #endregion

    #region Databases Checked List Events
    /// <summary>
    /// ItemCheck fires before the item's state changes, so e.NewValue gives the state being
    /// applied.
    /// </summary>
    private void chklstDatabases_ItemCheck(object sender, ItemCheckEventArgs e)
    {
      if (chklstDatabases.Items.Count > 0)
      {
        if (e.NewValue == CheckState.Checked)
        {
          // The row is found by the selected item's text. Single quotes are doubled so the name is
          // valid inside the filter's string literal.
          DataRow[] rows = tblDatabaseList.Select("DatabaseName='" + chklstDatabases.SelectedItem.ToString().Replace("'", "''") + "'");
          if (rows.Length > 0)
          {
            foreach (DataRow rw in rows)
            {
              rw[3] = true;
              // Commits the change so the row has no pending edit state.
              tblDatabaseList.AcceptChanges();
            }
          }
        }
        else
        {
          if (e.NewValue == CheckState.Unchecked)
          {
            DataRow[] rows = tblDatabaseList.Select("DatabaseName='" + chklstDatabases.SelectedItem.ToString().Replace("'", "''") + "'");
            if (rows.Length > 0)
            {
              foreach (DataRow rw in rows)
              {
                rw[3] = false;
                tblDatabaseList.AcceptChanges();
              }
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// The form closes with DialogResult.Cancel from the designer.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    #region Properties

    public string SecurityScreenName
    {
      get { return "Database List"; }
    }

    #endregion

    #region DbCollection Class
    /// <summary>
    /// Holds one candidate database: its server, name and type code, where 0 is configuration and 1
    /// is events.
    /// </summary>
    public class DbObj
    {
      public string ServerName { get; set; }
      public string DBName { get; set; }
      public int DBType { get; set; }

      public DbObj()
      {
      }

      public DbObj(string serverName, string dBName, int dBType)
      {
        ServerName = serverName;
        DBName = dBName;
        DBType = dBType;
      }
    }

    /// <summary>
    /// Allows duplicate names. Lookups and removals act on the first entry whose name matches
    /// exactly and case-sensitively.
    /// </summary>
    public class DbCollection : Collection<DbObj>
    {
      public DbObj AddDb(string serverName, string dBName, int dBType)
      {
        DbObj obj = new DbObj();
        obj.ServerName = serverName;
        obj.DBName = dBName;
        obj.DBType = dBType;
        Add(obj);
        return obj;
      }

      /// <summary>
      /// Returns null when no entry matches.
      /// </summary>
      public DbObj Item(string dBName)
      {
        foreach (DbObj item in this)
        {
          if (item.DBName.Equals(dBName)) return item;
        }
        return null;
      }

      /// <summary>
      /// Does nothing when the name is not present.
      /// </summary>
      public void RemoveItem(string val)
      {
        DbObj dbObj = Item(val);
        if (dbObj != null)
          this.Remove(dbObj);
      }
    }
    #endregion
  }
}

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CardAccess.Settings;
using VelriRex.Database;

namespace caAutoCreateUpdateDB
{
  /// <summary>
  /// The main window: creates each database that the installation settings name (configuration, events,
  /// communications) where it is missing, or brings it up to date where it exists, reporting each step;
  /// then asks for the linked servers between the host and the ZENMEZO database servers.
  /// </summary>
  public class frmMain : Form
  {
    private readonly ListBox lstStatus = new ListBox { Left = 12, Top = 12, Width = 460, Height = 220, HorizontalScrollbar = true };
    private readonly ProgressBar progress = new ProgressBar { Left = 12, Top = 240, Width = 460, Height = 18 };
    private readonly Button btnStart = new Button { Text = "Create / Update", Left = 266, Top = 268, Width = 120 };
    private readonly Button btnClose = new Button { Text = "Close", Left = 392, Top = 268, Width = 80, DialogResult = DialogResult.Cancel };
    private CardAccessSettings settings;

    public frmMain()
    {
      Text = "CardAccess Database Setup";
      ClientSize = new System.Drawing.Size(484, 302);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      Controls.AddRange(new Control[] { lstStatus, progress, btnStart, btnClose });
      CancelButton = btnClose;
      btnStart.Click += btnStart_Click;
      btnClose.Click += delegate { Close(); };
      Load += delegate { AddStatus("Ready: press Create / Update to create or update the CardAccess databases."); };
    }

    private void AddStatus(string text)
    {
      lstStatus.Items.Add(text);
      lstStatus.TopIndex = lstStatus.Items.Count - 1;
      Application.DoEvents();
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
      btnStart.Enabled = false;
      try
      {
        settings = new CardAccessSettings();
        settings.LoadEsfFile();
        var helper = new DatabaseHelper();
        helper.OnStatus += AddStatus;
        helper.OnDisplay += AddStatus;
        helper.OnProgress += delegate(int value) { progress.Value = Math.Max(0, Math.Min(100, value)); };

        string user = settings.UseIntegratedSQLSecurity ? "" : settings.DatabaseUserName;
        bool ok = CreateOrUpdate(helper, settings.LiveConfigurationServer, settings.LiveConfigurationDatabase,
                    helper.GenerateArchiveConfigDatabaseName(), user, settings.DatabasePassword, DatabaseTypeList.LiveConfigDB);
        ok &= CreateOrUpdate(helper, settings.LiveEventsServer, settings.LiveEventsDatabase,
                    helper.GenerateArchiveEventsDatabaseName(), user, settings.EventDatabasePassword, DatabaseTypeList.LiveEventDB);
        ok &= CreateOrUpdate(helper, settings.LiveCOMDBServer, settings.LiveCOMDBDatabase, null, user,
                    settings.ComDatabasePassword, DatabaseTypeList.ComDB);

        if (ok)
        {
          using (var links = new LinkServerForm())
            links.ShowDialog(this);
        }
        AddStatus(ok ? "Done." : "Finished with errors: see the lines above.");
      }
      catch (Exception ex)
      {
        AddStatus("Error: " + ex.Message);
      }
      finally
      {
        btnStart.Enabled = true;
      }
    }

    /// <summary>Creates the database (with its archive, if it has one) when it can't be read, else updates it.</summary>
    private bool CreateOrUpdate(DatabaseHelper helper, string server, string database, string archive, string user, string password, DatabaseTypeList type)
    {
      AddStatus(string.Format("{0}: {1} on {2}", type, database, server));
      if (!helper.TestConnection(server, user, password, string.IsNullOrEmpty(user)))
      {
        AddStatus("Cannot connect to " + server + ": " + helper.ExceptionMessage);
        return false;
      }
      int version = helper.GetCA3000DBVersion(server, database, user, password);
      bool ok = version > 0
        ? helper.UpdateDatabase(server, database, user, password, (int)type)
        : helper.CreateDatabase(server, database, archive, user, password, helper.GenerateDatabasePath(server), (int)type);
      AddStatus((version > 0 ? "Update " : "Create ") + (ok ? "succeeded" : "failed") + " for " + database);
      if (ok && version <= 0 && archive != null)
        ListArchive(server, archive, user, type);
      return ok;
    }

    /// <summary>
    /// A new archive goes into the configuration database's DatabaseList (type 0 configuration, 1 events), as caDBUtils30 and the
    /// system settings list one: the reports and the archive read their archives from there.
    /// </summary>
    private void ListArchive(string server, string archive, string user, DatabaseTypeList type)
    {
      using (var connection = new SqlConnection(new DatabaseHelper().GetConnectionString(settings.LiveConfigurationServer,
               settings.LiveConfigurationDatabase, user, settings.DatabasePassword)))
      using (var command = new SqlCommand("ca_sp_AddToDatabaseList", connection) { CommandType = CommandType.StoredProcedure })
      {
        command.Parameters.AddWithValue("@Server", server);
        command.Parameters.AddWithValue("@dbname", archive);
        command.Parameters.AddWithValue("@ZenmezoNo", -1);
        command.Parameters.AddWithValue("@dbtype", (int)type);
        connection.Open();
        command.ExecuteNonQuery();
      }
      AddStatus("Archive " + archive + " listed");
    }
  }
}

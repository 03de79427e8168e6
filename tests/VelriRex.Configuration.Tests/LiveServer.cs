using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Tests;

namespace VelriRex.Configuration.Tests
{
    /// <summary>
    /// Test helper for the add-ins' screens: the application server as 086 hosts it (LiveApplicationServer, once per test process,
    /// over the databases that CardAccess.xml names), the administrator of caDefaults.sql logged in through ClientData as the login
    /// window does, and the message boxes answered Yes (else with their default button) as they open, their texts kept.
    /// </summary>
    public sealed class LiveServer : IDisposable
    {
        private static readonly object gate = new object();
        private static LiveApplicationServer host;
        public readonly List<string> Boxes = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };

        /// <summary>On the server that a test collection's fixture started, or on one started here once per process.</summary>
        public LiveServer(LiveApplicationServer started = null)
        {
            lock (gate)
            {
                if (host == null && started != null)
                    host = started;
                if (host == null)
                {
                    // With "appDomain": "denied" the tests run in the test host's domain, whose base is the host's folder; the programs
                    // find CardAccess.xml (and the query file) beside them, so the domain takes the tests' folder as its base (Mono).
                    string folder = Path.GetDirectoryName(typeof(LiveServer).Assembly.Location) + Path.DirectorySeparatorChar;
                    if (AppDomain.CurrentDomain.BaseDirectory != folder)
                        ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic)
                            .GetValue(AppDomain.CurrentDomain)).ApplicationBase = folder;
                    host = new LiveApplicationServer();
                }
                ClientData.ClientAppType = ClientAppType.WorkstationApplication;
                host.Connect();
            }
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box keeps its text in its string fields.
                    Boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                    // Answered Yes, else with its default button (OK), as an operator who confirms.
                    var confirm = box.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes) ?? box.AcceptButton as Button;
                    if (confirm != null) confirm.PerformClick(); else box.Close();
                }
            };
            timer.Start();
        }

        /// <summary>The rows a query finds in the configuration database (or another one, by its three-part names).</summary>
        public static DataTable Rows(string sql)
        {
            string error = null;
            DataSet ds = ClientData.SqlQuery(sql, ref error);
            if (!string.IsNullOrEmpty(error))
                throw new InvalidOperationException(error);
            return ds.Tables[0];
        }

        public void Dispose() { timer.Dispose(); }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using VelriRex.KnownObjects;

namespace VelriRex.Database
{
    /// <summary>
    /// Stops the CardAccess services while the database utility works on the databases, and
    /// starts them again afterwards. On start, the optional services run only where the system
    /// settings (SystemSettings) and this workstation's settings (WorkStationSettings) turn them
    /// on. Each step is listed in the window.
    /// </summary>
    public class ServicesForm : Form
    {
        /// <summary>
        /// Optional services and the settings column that switches each on.
        /// </summary>
        private static readonly string[,] OptionalServices =
        {
            { "CardAccess_Scripting", "UseScripting" }, { "CardAccess_TelratixInt", "UseTELRATIX" },
            { "CardAccess_DVR", "EnableVideoService" }, { "CardAccess_EventAction", "UsePrinting" },
            { "CardAccess_WirelessLock", "UseWirelessLocks" }
        };

        private readonly ListBox lstStatus = new ListBox { Dock = DockStyle.Fill };

        public DataTable SystemSettings { get; set; }
        public DataTable WorkStationSetting { get; set; }

        public ServicesForm()
        {
            Text = "CardAccess Services";
            ClientSize = new System.Drawing.Size(420, 220);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lstStatus);
        }

        public void StopServices()
        {
            ChangeServices(false);
        }

        public void StartWorkerThread()
        {
            var worker = new Thread(() => ChangeServices(true)) { IsBackground = true };
            worker.Start();
            worker.Join();
        }

        private void ChangeServices(bool start)
        {
            try
            {
                List<ServiceController> services = ServiceController.GetServices().Where(s => s.ServiceName.Contains("CardAccess_")).ToList();
                if (start) services.Sort(new CAServiceStartSequenceComparer());
                else services.Sort(new CAServiceStopSequenceComparer());
                foreach (ServiceController service in services)
                {
                    if (start && service.Status == ServiceControllerStatus.Stopped && IsEnabled(service.ServiceName))
                    {
                        ShowStatus("Starting " + service.DisplayName + " ...");
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(1));
                    }
                    else if (!start && service.Status == ServiceControllerStatus.Running)
                    {
                        ShowStatus("Stopping " + service.DisplayName + " ...");
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(1));
                    }
                }
                ShowStatus(start ? "Services started." : "Services stopped.");
            }
            catch (Exception ex)
            {
                ShowStatus((start ? "Unable to start services: " : "Unable to stop services: ") + ex.Message);
            }
        }

        /// <summary>
        /// A service that is not optional, or whose settings row or column is missing, is enabled.
        /// </summary>
        private bool IsEnabled(string serviceName)
        {
            for (int i = 0; i < OptionalServices.GetLength(0); i++)
            {
                if (OptionalServices[i, 0] != serviceName) continue;
                foreach (DataTable table in new[] { SystemSettings, WorkStationSetting })
                {
                    if (table != null && table.Rows.Count > 0 && table.Columns.Contains(OptionalServices[i, 1]))
                        return Convert.ToBoolean(table.Rows[0][OptionalServices[i, 1]]);
                }
            }
            return true;
        }

        private void ShowStatus(string text)
        {
            lstStatus.Items.Add(text);
            lstStatus.Refresh();
        }
    }
}

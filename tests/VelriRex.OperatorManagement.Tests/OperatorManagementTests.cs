using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using VelriRex.Configuration.Tests;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using VelriRex.Plugin.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.OperatorManagement.Tests
{
    public class OperatorManagementTests
    {
        static Control Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (Control)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>The control, its tab opened as the operator opens it.</summary>
        static Control Open(object view, string name)
        {
            for (Control c = Field(view, name); c != null; c = c.Parent)
                if (c is UltraTabPageControl) ((UltraTabPageControl)c).Tab.Selected = true;
            return Field(view, name);
        }

        /// <summary>Types into a box and leaves it, as the operator does: the text goes into the record.</summary>
        static void Type(object view, string box, string text)
        {
            Open(view, box).Text = text;
            foreach (Binding b in Field(view, box).DataBindings) b.WriteValue();
        }

        /// <summary>
        /// The operators screen as the shell opens it over the application server and the databases: an operator is added with
        /// a hashed password, renamed and deleted; a confirmation that differs from the password gets the screen's own message.
        /// </summary>
        [Fact]
        public void AnOperatorIsAddedRenamedAndDeletedAndAPasswordNotConfirmedIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var addIn = new OperatorManagementAddIn();
                string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).First(k => k != null);
                var view = (OperatorManagementView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                form.Show();
                view.LoadComplete("", null);
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT OperFName, OperPassword, Enabled FROM Operators WHERE OperLoginName = 'jdoe'")
                    .Rows.Cast<DataRow>().Select(r => r[0] + ":" + (r[1].Equals(CurrentOperatorClass.GenerateHashedPassword("XyZw#$34ab")) ? "hashed" : r[1]) + ":" + r[2]));

                view.HandleButtonClick("btnNew");
                Type(view, "txtLoginName", "jdoe");
                Type(view, "txtFirstName", "John");
                var role = (UltraComboEditor)Field(view, "cboRole");
                role.Value = LiveServer.Rows("SELECT RoleID FROM Roles WHERE RoleName = 'Administrator'").Rows[0][0];
                role.DataBindings[0].WriteValue();
                Type(view, "txtPassword", "XyZw#$34ab");
                Type(view, "txtConfirmPwd", "XyZw#$34ac");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("", stored());
                Type(view, "txtConfirmPwd", "XyZw#$34ab");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("John:hashed:True", stored());
                Type(view, "txtFirstName", "Jon");
                view.HandleButtonClick("AcceptButton");
                Assert.Equal("Jon:hashed:True", stored());
                view.HandleButtonClick("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("Mapping_PasswordConfirmed")));
            }
        }

        /// <summary>
        /// The roles window as the operators screen opens it over the application server and the databases: a role is added,
        /// renamed and deleted; a blank name gets the window's own message and is not saved.
        /// </summary>
        [Fact]
        public void ARoleIsAddedRenamedAndDeletedAndABlankNameIsRefused()
        {
            using (var live = new LiveServer())
            using (var form = new SetupRolesForm((int)ScreenSecurityLevel.FullAccess))
            {
                form.Show();
                Application.DoEvents();
                Func<string> stored = () => string.Join(",", LiveServer.Rows("SELECT RoleName FROM Roles WHERE RoleName LIKE 'Guards%'").Rows.Cast<DataRow>().Select(r => r[0]));
                Action<string> click = button => ((Button)Open(form, button)).PerformClick();

                click("btnNew");
                Type(form, "txtRoleName", "   ");
                click("btnSave");
                Assert.Equal("", stored());
                Type(form, "txtRoleName", "Guards");
                ((UltraButton)Open(form, "btnAddPartition")).PerformClick();
                click("btnSave");
                Assert.Equal("Guards", stored());
                Type(form, "txtRoleName", "Guards Night");
                click("btnSave");
                Assert.Equal("Guards Night", stored());
                click("btnDelete");
                Assert.Equal("", stored());
                Application.DoEvents();
                Assert.Contains(live.Boxes, b => b.Contains(LanguageLoader.GetText("RolesForm_RoleNameCannotBeBlank")));
            }
        }

        /// <summary>
        /// A role made in the roles window and given the personnel add-in alone: the login of its operator hands the shell that
        /// add-in alone.
        /// </summary>
        [Fact]
        public void ARoleGivenOnlyThePersonnelAddInGivesItsOperatorOnlyThatAddIn()
        {
            using (new LiveServer())
            {
                using (var form = new SetupRolesForm((int)ScreenSecurityLevel.FullAccess))
                {
                    form.Show();
                    Application.DoEvents();
                    ((Button)Open(form, "btnNew")).PerformClick();
                    Type(form, "txtRoleName", "Enrolment");
                    var available = (Infragistics.Win.UltraWinGrid.UltraGrid)Open(form, "grdAvailablePlugins");
                    available.Selected.Rows.Clear();
                    available.Rows.Single(r => (string)r.Cells["pluginAssembly"].Value == "CardAccess.Personnel.dll").Selected = true;
                    ((UltraButton)Open(form, "btnAdd")).PerformClick();
                    ((UltraButton)Open(form, "btnAddPartition")).PerformClick();
                    ((Button)Open(form, "btnSave")).PerformClick();
                }
                LiveServer.Rows("INSERT INTO Operators (OperatorID, OperLoginName, OperPassword, RoleID, Enabled) SELECT NEWID(), 'enroller', '"
                    + CurrentOperatorClass.GenerateHashedPassword("enrol") + "', RoleID, 1 FROM Roles WHERE RoleName = 'Enrolment'; SELECT 1");

                Assert.Equal(new[] { "CardAccess.Personnel.dll" }, BL.ClientDataHandler.ClientData.IsLoginValid("enroller", "enrol").AuthorizedPlugins);
            }
        }

        /// <summary>
        /// The administrator of caDefaults.sql is renamed with the password left alone while the rules ask for a pattern: the
        /// boxes hold the stored hash, no typed password, and the edit is saved.
        /// </summary>
        [Fact]
        public void AnOperatorRenamedWithItsPasswordUntouchedIsSavedUnderThePasswordRules()
        {
            using (new LiveServer())
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                LiveServer.Rows("UPDATE SystemSettings SET UseStrongPasswords = 1, PasswordRegEx = '[#$]'; SELECT 1");
                BL.ClientDataHandler.ClientData.LoadSystemSettings();
                try
                {
                    var addIn = new OperatorManagementAddIn();
                    string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).First(k => k != null);
                    var view = (OperatorManagementView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
                    view.Dock = DockStyle.Fill;
                    form.Controls.Add(view);
                    form.Show();
                    view.LoadComplete(LiveServer.Rows("SELECT OperatorID FROM Operators WHERE OperLoginName = 'admin'").Rows[0][0].ToString(), null);

                    Type(view, "txtFirstName", "Sys");
                    view.HandleButtonClick("AcceptButton");

                    Assert.Equal("Sys", LiveServer.Rows("SELECT OperFName FROM Operators WHERE OperLoginName = 'admin'").Rows[0][0]);
                }
                finally
                {
                    LiveServer.Rows("UPDATE SystemSettings SET UseStrongPasswords = 0, PasswordRegEx = NULL; UPDATE Operators SET OperFName = 'System' WHERE OperLoginName = 'admin'; SELECT 1");
                    BL.ClientDataHandler.ClientData.LoadSystemSettings();
                }
            }
        }

        /// <summary>The operators screen as the shell opens it, with a new operator.</summary>
        static OperatorManagementView NewOperator(Form form)
        {
            var addIn = new OperatorManagementAddIn();
            string key = XDocument.Parse(addIn.MenuXML).Descendants().Select(e => (string)e.Attribute("ScreenKey")).First(k => k != null);
            var view = (OperatorManagementView)addIn.GetEditorForObject(key, "", ControlDisplayType.Embedded, out _, out _, out _, 3);
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            view.LoadComplete("", null);
            view.HandleButtonClick("btnNew");
            return view;
        }

        [Theory]
        [InlineData("", "Mapping_PassswordNewEmpty")]
        [InlineData("secret", "String_PasswordStrength")]
        public void AnOperatorWhosePasswordFailsTheScreensRulesIsNotSaved(string password, string message)
        {
            using (var live = new LiveServer())
            using (var form = new Form { Width = 1000, Height = 700 })
            {
                var view = NewOperator(form);
                Type(view, "txtLoginName", "rules");
                Type(view, "txtPassword", password);
                Type(view, "txtConfirmPwd", password);

                view.HandleButtonClick("AcceptButton");

                Application.DoEvents();
                Assert.Equal(new[] { LanguageLoader.GetText(message) }, live.Boxes.Select(b => b.Trim()));
                Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM Operators WHERE OperLoginName = 'rules'").Rows[0][0]);
            }
        }

        /// <summary>A role of the default partition with the operators add-in ("Staff", made here once) that the roles window opens on.</summary>
        static SetupRolesForm OpenRoles(int securityLevel)
        {
            const string staff = "5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E00AA";
            LiveServer.Rows("IF NOT EXISTS (SELECT 1 FROM Roles WHERE RoleID = '" + staff + "') BEGIN "
                + "INSERT INTO Roles (RoleID, RoleName, caObjectID) VALUES ('" + staff + "', 'Staff', '" + staff + "') "
                + "INSERT INTO RolePartitions (PartitionID, RoleID, Restriction) VALUES ('" + Constants.ADMIN_PARTITION_ID + "', '" + staff + "', 0) "
                + "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + staff + "', '" + Constants.ADMIN_PARTITION_ID + "') "
                + "INSERT INTO RolePlugins (pluginId, RoleID) SELECT pluginId, '" + staff + "' FROM guiPlugins WHERE pluginAssembly = 'CardAccess.OperatorManagement.dll' END "
                + "SELECT RoleID FROM Roles WHERE RoleID = '" + staff + "'");
            var form = new SetupRolesForm(securityLevel);
            form.Show();
            Application.DoEvents();
            form.ShowRoles(staff, 0);
            return form;
        }

        [Fact]
        public void AScreenMadeReadOnlyForARoleMakesItsObjectsReadOnlyAndIsSavedWithThem()
        {
            using (new LiveServer())
            using (var form = OpenRoles((int)ScreenSecurityLevel.FullAccess))
            {
                var tree = (UltraTree)Open(form, "tvprivileges1");
                UltraTreeNode screen = tree.Nodes[0];
                Assert.Same(screen, tree.ActiveNode);

                ((UltraOptionSet)Field(form, "opPrivilegeLevelControl")).Value = ((int)ScreenSecurityLevel.ReadOnly).ToString();
                ((Button)Open(form, "btnSave")).PerformClick();

                Assert.All(screen.Nodes, n => Assert.Equal(1, ((ScreenObjectClass)n.ListObject).PrivilegeLevel));
                int screenId = ((ScreenObjectClass)screen.Nodes[0].ListObject).ScreenID;
                var levels = LiveServer.Rows("SELECT ScreenObjectID, SecurityLevel FROM RolePrivileges WHERE RoleID = '5A9F1C53-0B6E-4E0A-9E1B-3C1D2A7E00AA' AND ScreenID = "
                    + screenId).Rows.Cast<DataRow>().ToDictionary(r => (int)r[0], r => (int)r[1]);
                Assert.Equal(4, levels[0]);
                Assert.Equal(screen.Nodes.Count + 1, levels.Count);
                Assert.All(levels.Where(l => l.Key != 0), l => Assert.Equal(1, l.Value));
            }
        }

        /// <summary>A partition renamed and given a device while another workstation removed it: its save fails and puts no device in it.</summary>
        [Fact]
        public void APartitionWhoseSaveFailsGetsNoDevice()
        {
            using (new LiveServer())
            {
                Guid partition = Guid.NewGuid(), door = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + partition + "', 'Dock', 0); INSERT INTO OperatorPartitions " +
                    "(OperatorID, PartitionID) VALUES ('" + VelriRex.BL.ClientDataHandler.ClientData.CurrentOperator.OperatorId + "', '" + partition + "'); " +
                    "INSERT INTO devicepartitions (caObjectID, PartitionId) VALUES ('" + partition + "', '" + Constants.ADMIN_PARTITION_ID + "'); SELECT 1");
                using (var view = new DevicePartitionsView("PartitionID", partition, (int)ScreenSecurityLevel.FullAccess, partition))
                {
                    view.Show();
                    Type(view, "txtPartitionName", "Dock east");
                    view.PartitionListAdd(door.ToString());
                    LiveServer.Rows("DELETE FROM Partition WHERE PartitionID = '" + partition + "'; SELECT 1");
                    typeof(DevicePartitionsView).GetMethod("toolStripBtnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                    Assert.Equal(0, LiveServer.Rows("SELECT COUNT(*) FROM devicepartitions WHERE PartitionId = '" + partition + "'").Rows[0][0]);
                }
            }
        }

        /// <summary>A partition given a device that the database refuses to put in it: the save shows the refusal.</summary>
        [Fact]
        public void APartitionWhoseDeviceIsRefusedShowsTheRefusal()
        {
            using (var live = new LiveServer())
            {
                Guid partition = Guid.NewGuid(), door = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + partition + "', 'Gate', 0); INSERT INTO devicepartitions " +
                    "(caObjectID, PartitionId) VALUES ('" + partition + "', '" + Constants.ADMIN_PARTITION_ID + "'); " +
                    "ALTER TABLE devicepartitions ADD CONSTRAINT NotTheDoor CHECK (caObjectID <> '" + door + "'); SELECT 1");
                try
                {
                    using (var view = new DevicePartitionsView("PartitionID", partition, (int)ScreenSecurityLevel.FullAccess, partition))
                    {
                        view.Show();
                        view.PartitionListAdd(door.ToString());
                        typeof(DevicePartitionsView).GetMethod("toolStripBtnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                        Application.DoEvents();
                        Assert.Contains(live.Boxes, b => b.Contains("Error Adding to Operator Partition Table"));
                    }
                }
                finally
                {
                    LiveServer.Rows("ALTER TABLE devicepartitions DROP CONSTRAINT NotTheDoor; SELECT 1");
                }
            }
        }

        /// <summary>A partition whose record the database refuses to delete: the delete shows the refusal.</summary>
        [Fact]
        public void APartitionWhoseDeleteIsRefusedShowsTheRefusal()
        {
            using (var live = new LiveServer())
            {
                Guid partition = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + partition + "', 'Shed', 0); INSERT INTO devicepartitions " +
                    "(caObjectID, PartitionId) VALUES ('" + partition + "', '" + Constants.ADMIN_PARTITION_ID + "'); ALTER TABLE Partition ADD CONSTRAINT PartitionKey UNIQUE (PartitionID); " +
                    "CREATE TABLE PartitionHold (PartitionID uniqueidentifier REFERENCES Partition (PartitionID)); INSERT INTO PartitionHold VALUES ('" + partition + "'); SELECT 1");
                try
                {
                    using (var view = new DevicePartitionsView("PartitionID", partition, (int)ScreenSecurityLevel.FullAccess, partition))
                    {
                        view.Show();
                        typeof(DevicePartitionsView).GetMethod("toolStripBtnDelete_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                        Application.DoEvents();
                        Assert.Equal(1, LiveServer.Rows("SELECT COUNT(*) FROM Partition WHERE PartitionID = '" + partition + "'").Rows[0][0]);
                        Assert.Contains(live.Boxes, b => b.Contains("Error saving Partition"));
                    }
                }
                finally
                {
                    LiveServer.Rows("DROP TABLE PartitionHold; ALTER TABLE Partition DROP CONSTRAINT PartitionKey; SELECT 1");
                }
            }
        }

        /// <summary>A partition renamed to another partition's name, a device category then opened: the save refuses the name.</summary>
        [Fact]
        public void APartitionRenamedToAnothersNameIsRefusedAfterACategoryIsOpened()
        {
            using (new LiveServer())
            {
                Guid partition = Guid.NewGuid();
                LiveServer.Rows("INSERT INTO Partition (PartitionID, PartitionName, DeviceType) VALUES ('" + partition + "', 'Loft', 0), (NEWID(), 'Yard', 0); INSERT INTO devicepartitions " +
                    "(caObjectID, PartitionId) VALUES ('" + partition + "', '" + Constants.ADMIN_PARTITION_ID + "'); IF NOT EXISTS (SELECT 1 FROM PartitionGroup WHERE DeviceType = 2) " +
                    "INSERT INTO PartitionGroup (DeviceType, PartGroupID, PartGroupName) VALUES (2, 2, 'Readers'); SELECT 1");
                using (var view = new DevicePartitionsView("PartitionID", partition, (int)ScreenSecurityLevel.FullAccess, partition))
                {
                    view.Show();
                    Type(view, "txtPartitionName", "Yard");
                    var devices = (UltraTree)Field(view, "tvDevices");
                    devices.ActiveNode = devices.Nodes[1].Nodes["2"];
                    typeof(DevicePartitionsView).GetMethod("toolStripBtnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { null, EventArgs.Empty });
                    Assert.Equal("Loft", LiveServer.Rows("SELECT PartitionName FROM Partition WHERE PartitionID = '" + partition + "'").Rows[0][0]);
                }
            }
        }

        [Theory]
        [InlineData(ScreenSecurityLevel.ReadOnly, false, false)]
        [InlineData(ScreenSecurityLevel.CreateOnly, true, false)]
        [InlineData(ScreenSecurityLevel.CreateAndEditOnly, true, true)]
        public void TheRolesScreenFollowsTheOperatorsPrivilegeOnIt(ScreenSecurityLevel level, bool canCreate, bool canEditName)
        {
            using (new LiveServer())
            using (var form = OpenRoles((int)level))
            {
                Assert.Equal(canCreate, Field(form, "btnNew").Enabled);
                Assert.False(Field(form, "btnDelete").Enabled);
                Assert.Equal(canEditName, Field(form, "txtRoleName").Enabled);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Configuration.Tests
{
    public class ConfigurationTests
    {
        static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static bool Save(object view)
        {
            return (bool)view.GetType().GetMethod("SaveChanges", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, null);
        }

        static Form Show(Control view)
        {
            var form = new Form { Width = 1000, Height = 700 };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>A new input as the server's AddNewInput hands it: the Input row with the columns the screen binds, its name required.</summary>
        static BusinessLayerClass NewInput()
        {
            var t = new DataTable("Input");
            foreach (string c in "InputName,Location,Remark".Split(','))
                t.Columns.Add(c, typeof(string));
            foreach (string c in "PnlRef,InpNo,InpTz,InpDelay,InpReset,Priority,AlertLimit,LimitSchedule,PTZPresetNo,VideoEventType,VideoStartTime,VideoEndTime,NoofSecsToRecord,RecordingSchedule,CatSchedule,CatReader,Categories,CatCode,UTCOffset".Split(','))
                t.Columns.Add(c, typeof(int));
            foreach (string c in "Enabled,NormOpen,Supervised,ConRelay,AbnormDial,NormDial,NoXact,RespReq,FireCutout,EnableRecording,EnablePTZPreset".Split(','))
                t.Columns.Add(c, typeof(bool));
            t.Columns.Add("DvrServerID", typeof(Guid));
            t.Columns.Add("DvrCameraID", typeof(Guid));
            t.Columns.Add("caObjectID", typeof(Guid));
            t.Columns.Add("lastUpdated", typeof(DateTime));
            DataRow row = t.NewRow();
            foreach (DataColumn c in t.Columns)
                if (c.DataType == typeof(int) || c.DataType == typeof(bool))
                    row[c] = Convert.ChangeType(0, c.DataType);
            t.Rows.Add(row);
            t.Rows[0]["PnlRef"] = 1;
            var bc = new BusinessLayerClass();
            bc.WriteData.Data = new DataSet();
            bc.WriteData.Data.Tables.Add(t);
            bc.WriteData.MainTable = "Input";
            bc.WriteData.FieldList.AddField("InputName", "Input", DbType.String, true, -99, -99, 30, false, "Input Name", false);
            bc.StaticData.Data = new DataSet();
            return bc;
        }

        /// <summary>A lookup list (ValueMember, DisplayMember) with one entry.</summary>
        static DataTable Lookup(string name)
        {
            var t = new DataTable(name);
            t.Columns.Add("ValueMember", typeof(int));
            t.Columns.Add("DisplayMember", typeof(string));
            t.Rows.Add(0, "None");
            return t;
        }

        [Fact]
        public void ANewInputIsSavedOnlyWithItsNameAndANumberFreeOnItsPanel()
        {
            var server = new FakeServer();
            server.Answers["AddNewInput"] = a => NewInput();
            server.Answers["DevLimits"] = a => new DevLimitsClass { MaxDevice = 16 };
            server.Answers["NextPrimary"] = a => 3;
            server.Answers["GetStaticListResultSet"] = a => Lookup((string)a[0]);
            bool exists = false;
            server.Answers["InputExists"] = a => exists;
            var view = new InputView();
            using (server)
            using (Show(view))
            {
                view.HandleButtonClick("btnNew");
                Application.DoEvents();
                view.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                Assert.Empty(server.CallsTo("SetData"));
                Assert.Contains(server.Boxes, b => b.Contains("Input Name") && b.Contains(LanguageLoader.GetText("String_IsRequired")));

                var name = Field<Control>(view, "txtDeviceName");
                name.Text = "Back door contact";
                name.DataBindings[0].WriteValue();
                exists = true;
                view.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                Assert.Empty(server.CallsTo("SetData"));
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("InputView_InputExists")));

                exists = false;
                view.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                var sent = (BusinessLayerDataClass)server.CallsTo("SetData").Single()[0];
                Assert.Equal("Back door contact", sent.Data.Tables["Input"].Rows[0]["InputName"]);
                Assert.Equal(3, sent.Data.Tables["Input"].Rows[0]["InpNo"]);
            }
        }

        [Fact]
        public void AReaderIsNotSavedWithACommonCodeOrBluetoothMacOutsideTheirForms()
        {
            var server = new FakeServer();
            var view = new ReaderView();
            using (server)
            using (Show(view))
            {
                var code = Field<Control>(view, "commonCode");
                var mac = Field<Control>(view, "txtBluetoothMac");
                foreach (string[] wrong in new[] { new[] { "FFFF", "" }, new[] { "1A2B", "12345G78" }, new[] { "1A2B", "1234567" } })
                {
                    code.Text = wrong[0];
                    mac.Text = wrong[1];
                    Assert.False(Save(view));
                }
                Assert.Equal(new[] { "String_Enter_Valid_Common_Code", "String_Enter_Valid_MAC_Code", "String_Enter_Valid_MAC_Code" }.Select(k => LanguageLoader.GetText(k)),
                    server.Boxes.Select(b => new[] { "String_Enter_Valid_Common_Code", "String_Enter_Valid_MAC_Code" }.Select(k => LanguageLoader.GetText(k)).First(b.Contains)));

                server.Boxes.Clear();
                code.Text = "FFFE";
                mac.Text = "A1b2C3d4";
                Save(view);
                Assert.Empty(server.Boxes);
            }
        }

        [Fact]
        public void APanelOnAnAes128PortMustBeAnSdcAes128Panel()
        {
            var server = new FakeServer();
            var port = new DataTable("com");
            port.Columns.Add("securityType", typeof(int));
            port.Rows.Add(1);
            server.Answers["SqlQuery"] = a => new DataSet { Tables = { port.Copy() } };
            var view = new PanelView();
            using (server)
            using (Show(view))
            {
                var type = Field<Infragistics.Win.UltraWinEditors.UltraComboEditor>(view, "cboPanelType");
                var types = Lookup("paneltypelookup1");
                types.Rows.Add(17, "SDC AES128");
                types.Rows.Add(12, "CA16");
                type.DataSource = types;
                type.ValueMember = "ValueMember";
                type.DisplayMember = "DisplayMember";

                type.Value = 12;
                Assert.False(Save(view));
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("String_COMPortAES128PanelMustBeSDC")));

                server.Boxes.Clear();
                type.Value = 17;
                Save(view);
                Assert.Empty(server.Boxes);
            }
        }

        /// <summary>A new device's record as the server's AddNew... hands it: one row of the table with the columns given, all zero or false.</summary>
        static BusinessLayerClass NewRecord(string table, string ints, string bools, string texts)
        {
            var t = new DataTable(table);
            foreach (string c in ints.Split(',')) t.Columns.Add(c, typeof(int));
            foreach (string c in bools.Split(',')) t.Columns.Add(c, typeof(bool));
            foreach (string c in texts.Split(',')) t.Columns.Add(c, typeof(string));
            t.Columns.Add("caObjectID", typeof(Guid));
            t.Columns.Add("lastUpdated", typeof(DateTime));
            DataRow row = t.NewRow();
            foreach (DataColumn c in t.Columns)
                if (c.DataType == typeof(int) || c.DataType == typeof(bool))
                    row[c] = Convert.ChangeType(0, c.DataType);
            t.Rows.Add(row);
            var bc = new BusinessLayerClass();
            bc.WriteData.Data = new DataSet();
            bc.WriteData.Data.Tables.Add(t);
            bc.WriteData.MainTable = table;
            bc.StaticData.Data = new DataSet();
            return bc;
        }

        [Fact]
        public void ANewRelayIsSavedOnlyWithARelayNumberFreeOnItsPanel()
        {
            var server = new FakeServer();
            server.Answers["AddNewRelay"] = a => NewRecord("Relay", "PnlRef,RelNo,ManualPriv,TrackTz,RelTime,Priority,UTCOffset", "Enabled,NormOn,XactRpt,RespReq,Dialup", "RelayName,Location,Remarks");
            server.Answers["NextPrimary"] = a => 5;
            bool exists = true;
            server.Answers["RelayExists"] = a => exists;
            var view = new RelayView();
            using (server)
            using (Show(view))
            {
                view.HandleButtonClick("btnNew");
                Application.DoEvents();
                var name = Field<Control>(view, "txtDeviceName");
                name.Text = "Lobby strike";
                name.DataBindings[0].WriteValue();
                view.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                Assert.Empty(server.CallsTo("SetData"));
                Assert.Contains(server.Boxes, b => b.Contains(LanguageLoader.GetText("RelayView_RelayExists")));

                exists = false;
                view.HandleButtonClick("AcceptButton");
                Application.DoEvents();
                var row = ((BusinessLayerDataClass)server.CallsTo("SetData").Single()[0]).Data.Tables["Relay"].Rows[0];
                Assert.Equal(new object[] { "Lobby strike", 5, 60, true }, new[] { row["RelayName"], row["RelNo"], row["Priority"], row["Enabled"] });
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;
using VelriRex.Languages;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelriRex.Personnel.Tests
{
    /// <summary>
    /// The application server as ClientData sees it: records each call, answers those a test names
    /// (the rest get their type's default), and answers each message box Yes, keeping its text.
    /// </summary>
    class Server : RealProxy
    {
        public readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
        public static readonly List<string> Boxes = new List<string>();
        static Timer answerer;

        public Server() : base(typeof(IMainBusinessLayer))
        {
            Action<string, object> set = (name, value) => typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
            set("_mbl", GetTransparentProxy());
            set("bConnectionSetup", true);
            set("_nextConnectionCheck", long.MaxValue);
            set("_moduleAccessValidated", true);
            Answers["GetResultSet:systemsettings"] = a => { var ds = new DataSet(); ds.Tables.Add().Columns.Add("MaxAccessGroups", typeof(int)); ds.Tables[0].Rows.Add(4); return ds; };
            set("systemSettings", new SystemSettingsClass((DataSet)Answers["GetResultSet:systemsettings"](null)));
            set("currentOperator", new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "A", "B", "ab", new Collection<string> { "CardAccess.Personnel" }, new Collection<string>(),
                ThreatLevel.Low, false, "", false, false, default(ClientAppDisplayType), 0, 0, 0, false, true, 0, 0, DateTime.MinValue));
            Boxes.Clear();
            if (answerer != null)
                return;
            answerer = new Timer { Interval = 100 };
            answerer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => !string.IsNullOrEmpty(t))));
                    box.DialogResult = DialogResult.Yes;
                    box.Close();
                }
            };
            answerer.Start();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(Tuple.Create(method.Name, call.Args));
            Func<object[], object> answer;
            string query = call.ArgCount > 0 ? call.Args[0] as string : null;
            object result = Answers.TryGetValue(method.Name + ":" + query, out answer) || Answers.TryGetValue(method.Name, out answer) ? answer(call.Args)
                : method.Name == "CanAcceptConnectionFromAppType" || method.Name == "IsServerConnected" ? (object)true
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        public List<object[]> CallsTo(string name) { return Calls.Where(c => c.Item1 == name).Select(c => c.Item2).ToList(); }
    }

    public class PersonnelTests
    {
        static T Field<T>(object o, string name) where T : class
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        static BatchModifyView OpenBatchModify()
        {
            var view = new BatchModifyView();
            view.SetupBatchModify();
            view.SecurityLevel = (int)ScreenSecurityLevel.FullAccess;
            view.Show();
            return view;
        }

        static void Check(BatchModifyView view, string box, bool value = true) { Field<UltraCheckEditor>(view, box).Checked = value; }

        static void Execute(BatchModifyView view)
        {
            Field<UltraButton>(view, "btnExecute").PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void ABatchSendsTheIncludedValuesAndCriteriaUnderTheServersNamesOneBatchOfBadgesAtATime()
        {
            var server = new Server();
            var ranges = new List<string>();
            server.Answers["BatchModify"] = a => { ranges.AddRange(((INotifyBatchProgress)a[7]).BatchList.Select(b => b.BatchStartNumber + "-" + b.BatchEndNumber)); a[3] = 3L; return null; };
            var view = OpenBatchModify();
            Field<Control>(view, "txtBadgeFrom").Text = "1";
            Field<Control>(view, "txtBadgeTo").Text = "1200";
            Check(view, "chkYesLastName");
            Field<Control>(view, "txtLastName").Text = "Contractor";
            Check(view, "chkYesEnabled");
            Check(view, "chkEnabled");
            Field<UltraComboEditor>(view, "cboCritTrack").Value = 1;
            Field<UltraComboEditor>(view, "cboCritFacility").SelectedIndex = 3;
            Check(view, "chkYesAccessGroup2");
            Field<UltraComboEditor>(view, "cboAccessGroup2").Items.Add(7, "Staff");
            Field<UltraComboEditor>(view, "cboAccessGroup2").Value = 7;
            Check(view, "chkYesCategory4");

            Execute(view);

            var calls = server.CallsTo("BatchModify");
            Assert.Equal(new[] { "1-500", "501-1000", "1001-1200" }, ranges);
            var data = (BatchModifyData)calls[0][0];
            Assert.Equal(BatchModifyType.Update, data.BatchModifyType);
            Assert.Equal("Contractor", data.PersonParamList.Item("lastname").ParamValue);
            Assert.Equal(true, data.BadgeParamsList.Item("Enabled").ParamValue);
            Assert.Equal(true, data.BadgeCritParamList.Single(p => p.ParamName == "Track").ParamValue);
            Assert.Equal(2, data.BadgeCritParamList.Single(p => p.ParamName == "facility").ParamValue);
            Assert.Equal(7, data.AccessParamList.Item("AGroupNo2").ParamValue);
            Assert.Equal(false, data.CategoriesParamList.Item("4").ParamValue);
            Assert.Equal(LanguageLoader.GetText("BatchModifyView_Modified") + ": 9", Field<Control>(view, "labelProgressStatus").Text.Split(new[] { "   " }, StringSplitOptions.None)[1]);
            Assert.Equal("1-1200", view.GetBadgeRangeString);
            view.Close();
        }

        [Theory]
        [InlineData("", "chkYesLastName", "BatchModifyView_BadgeRangeMissing")]
        [InlineData("20", "", "BatchModifyView_NoInclude")]
        [InlineData("20", "chkYesLastName", "BatchModifyView_BlankLastName")]
        [InlineData("20", "criteria", "BatchModifyView_NoCriteriaForNewOnly")]
        [InlineData("20", "twice", "BatchModifyView_DuplicateAccessGroup")]
        public void ABatchThatBreaksARuleOfTheDialogIsNotSent(string to, string what, string message)
        {
            var server = new Server();
            var view = OpenBatchModify();
            Field<Control>(view, "txtBadgeFrom").Text = "10";
            Field<Control>(view, "txtBadgeTo").Text = to;
            if (what == "chkYesLastName") Check(view, what);
            if (what == "criteria")
            {
                Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
                Check(view, "chkYesTrack");
                Field<UltraComboEditor>(view, "cboCritEnabled").Value = 0;
            }
            if (what == "twice")
                foreach (string n in new[] { "1", "5" })
                {
                    Check(view, "chkYesAccessGroup" + n);
                    Field<UltraComboEditor>(view, "cboAccessGroup" + n).Items.Add(3, "Staff");
                    Field<UltraComboEditor>(view, "cboAccessGroup" + n).Value = 3;
                }

            Execute(view);

            Assert.Equal(LanguageLoader.GetText(message), Server.Boxes.Single());
            Assert.Empty(server.CallsTo("BatchModify"));
            view.Close();
        }

        [Fact]
        public void TheRowsFollowTheOperatorsLevelTheirIncludeBoxesAndTheWayOfHandlingAndDeleteSendsOnlyTheRange()
        {
            var server = new Server();
            var view = OpenBatchModify();
            view.SecurityLevel = (int)ScreenSecurityLevel.ReadOnly;
            Assert.False(Field<Control>(view, "btnExecute").Enabled);
            view.SecurityLevel = (int)ScreenSecurityLevel.EditOnly;
            Assert.False(Field<Control>(view, "txtLastName").Enabled);
            Check(view, "chkYesLastName");
            Assert.True(Field<Control>(view, "txtLastName").Enabled);
            // An expired badge can't be set enabled.
            Check(view, "chkYesExpirationDate");
            Field<UltraDateTimeEditor>(view, "deExpirationDate").Value = DateTime.Now.AddDays(-1);
            Check(view, "chkEnabled");
            Assert.False(Field<UltraCheckEditor>(view, "chkEnabled").Checked);
            // Include on the general tab takes every row of the tab, then none.
            Field<UltraButton>(view, "btnInclude1").PerformClick();
            Assert.True(Field<UltraCheckEditor>(view, "chkYesTrack").Checked && Field<UltraCheckEditor>(view, "chkYesLastName").Checked);
            Assert.False(Field<UltraCheckEditor>(view, "chkYesAccessGroup1").Checked);
            Field<UltraButton>(view, "btnInclude1").PerformClick();
            Assert.False(Field<UltraCheckEditor>(view, "chkYesTrack").Checked);
            Field<RadioButton>(view, "rbCreateNewOnlyIgnoreExisting").Checked = true;
            Assert.False(Field<Control>(view, "cboCritEnabled").Enabled);
            Field<RadioButton>(view, "rbDeleteExisting").Checked = true;
            Assert.False(Field<Control>(view, "chkYesLastName").Enabled);
            Check(view, "chkYesLastName");
            Field<Control>(view, "txtBadgeFrom").Text = Field<Control>(view, "txtBadgeTo").Text = "44";

            Execute(view);

            var data = (BatchModifyData)server.CallsTo("BatchModify").Single()[0];
            Assert.Equal(BatchModifyType.Delete, data.BatchModifyType);
            Assert.Equal(44, data.BadgeLow);
            Assert.Empty(data.PersonParamList);
            Assert.Equal(LanguageLoader.GetText("BatchModifyView_NoMatchingCriteria"), Server.Boxes.Last());
            Assert.Equal("", view.GetBadgeRangeString);
            view.Close();
        }

        /// <summary>A new person as the server's AddNewPerson hands it: the person, one badge, its access and categories; the last name required.</summary>
        static BusinessLayerClass NewPerson()
        {
            var bc = new BusinessLayerClass();
            var ds = bc.WriteData.Data = new DataSet();
            Func<string, string, DataTable> table = (name, columns) =>
            {
                var t = ds.Tables.Add(name);
                foreach (string c in columns.Split(','))
                    t.Columns.Add(c.Split(':')[0], c.Contains(':') ? Type.GetType("System." + c.Split(':')[1]) : typeof(string));
                return t;
            };
            table("Person", "caObjectID:Guid,PersonID:Guid,FrstName,LastName,MiddleName,SSN,ContPhone,Phone,Vehicle,License,Remarks,DateOfBirth:DateTime,CompanyID:Int32,DeptId:Int32,LocationId:Int32,SupervisorID,Gender:Int32,Supervisor:Boolean,ExcludeFromPrivacyMode:Boolean,LastUpdated:DateTime").Rows.Add();
            table("Badge", "caObjectID:Guid,PersonID:Guid,Badge:Int64,Facility:Int32,PIVI,SiteNo:Int32,Embossed,OrgId:Int32,Issue:Int32,Series:Int32,Pin,AgencyCode:Int32,AccessTime:Int32,UseCount:Int32,HolidayCalendar:Int32,OrgAssoc:Int32,OrgCategory:Int32,"
                + "TELRATIXPermissionId:Int32,DefaultFloor:Int32,DoorType:Int32,APBArea:Int32,ApbSet:Int32,ShuntId:Int32,FirstInControl:Boolean,ActvDate:DateTime,ExprDate:DateTime,SDate:DateTime,Enabled:Boolean,Track:Boolean,Escort:Boolean,"
                + "Resident:Boolean,InitLoad:Boolean,VehicleTag:Boolean,DurUse:Boolean,MApbExempt:Boolean,Shunt:Boolean,PersPIVId:Int64,Features:Int32,UTCOffset:Int32,LastUpdated:DateTime").Rows.Add(Guid.Empty, Guid.Empty, 1234L, 0);
            table("BadgeAccess", "caObjectID:Guid,Badge:Int64,facility:Int32,PointAccess:Boolean,AGSeq:Int32,AGroupNo:Int32,UTCOffset:Int32,LastUpdated:DateTime,AGroupActivationDate:DateTime,AGroupExpirationDate:DateTime,LastOperator:Guid,LastWorkStation");
            table("BadgeCategories", "CatNumber:Int32,Badge:Int64,Facility:Int32");
            bc.WriteData.MainTable = "Person";
            bc.WriteData.FieldList.AddField("LastName", "Person", DbType.String, true, -99, -99, 50, false, "Last Name", false);
            bc.StaticData.Data = new DataSet();
            return bc;
        }

        [Fact]
        public void ANewPersonIsSavedOnlyWithALastNameAndThenGoesToTheServerWithItsBadgeAndFeatures()
        {
            var server = new Server();
            server.Answers["AddNewPerson"] = a => NewPerson();
            server.Answers["GetResultSet:dedicatedaccess"] = a => { var ds = new DataSet(); ds.Tables.Add().Columns.Add("PointAccess", typeof(bool)); return ds; };
            var view = new PersonnelView { Dock = DockStyle.Fill };
            var form = new Form { Width = 1100, Height = 800 };
            form.Controls.Add(view);
            form.Show();
            view.HandleButtonClick("btnNew");
            Field<UltraCheckEditor>(view, "chkEnabled").Checked = false;

            view.HandleButtonClick("AcceptButton");
            Assert.Contains("Last Name", Server.Boxes.Single());
            Assert.Empty(server.CallsTo("SetData"));

            Field<Control>(view, "txtLastName").Text = "Smith";
            foreach (Binding b in Field<Control>(view, "txtLastName").DataBindings) b.WriteValue();
            view.HandleButtonClick("AcceptButton");

            var written = (BusinessLayerDataClass)server.CallsTo("SetData").First()[0];
            Assert.Equal("Smith", written.Data.Tables["Person"].Rows[0]["LastName"]);
            Assert.Equal(1234L, written.Data.Tables["Badge"].Rows[0]["Badge"]);
            // The values no control binds are put in by the screen: a new person's badge gets feature 1.
            Assert.Equal(1, written.Data.Tables["Badge"].Rows[0]["Features"]);
            form.Close();
        }

        [Fact]
        public void TheMobileCredentialNamesTheBadgeAndTheChosenLocksAndAFailedMailIsReported()
        {
            var readers = new DataTable();
            readers.Columns.Add("LockId");
            readers.Columns.Add("IsSelected", typeof(bool));
            readers.Rows.Add("L1", true);
            readers.Rows.Add("L2", false);
            string credential, pin, err = null;

            Assert.Equal(0, MobileCrendenttial.SendPhoneCredential(77, "", readers, MobileCredentialType.QRCode, out credential, "", "", "", "", "", 0, "", "", ref err, "p1", out pin, "Ann"));
            Assert.Equal("Badge=77;Person=p1;Name=Ann;Locks=L1", credential);
            Assert.Equal(120, MobileCrendenttial.GetQRCodeImage(credential, 120).Width);
            Assert.Equal(5, MobileCrendenttial.SendPhoneCredential(77, "", readers, MobileCredentialType.Email, out credential, "", "a@b.c", "", "127.0.0.1", "x@y.z", 1, "pw", "", ref err, "p1", out pin, "Ann"));
            Assert.False(string.IsNullOrEmpty(err));
        }
    }
}

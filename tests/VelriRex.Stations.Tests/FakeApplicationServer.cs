using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.AddIns.Tests
{
    /// <summary>
    /// Test helper: the application server as ClientData sees it (IMainBusinessLayer) after a login. The
    /// result sets that a test gives answer GetResultSet and GetLiveEventResultSet by query name; every call
    /// is recorded; any other call returns its type's default. Also closes the screens' message boxes.
    /// </summary>
    class FakeApplicationServer : RealProxy
    {
        public readonly Dictionary<string, DataTable> ResultSets = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
        public readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        public FakeApplicationServer() : base(typeof(IMainBusinessLayer))
        {
            Action<string, object> set = (name, value) => typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
            set("_mbl", GetTransparentProxy());
            set("bConnectionSetup", true);
            set("_nextConnectionCheck", long.MaxValue);
            set("_moduleAccessValidated", true);
            ClientData.CurrentOperator = new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "A", "B", "ab", new Collection<string>(), new Collection<string>(),
                ThreatLevel.Low, false, "", false, false, ClientAppDisplayType.Landscape, 0, 0, 0, false, false, 0, 0, DateTime.MinValue);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(new KeyValuePair<string, object[]>(method.Name, call.Args));
            DataTable table;
            object result = method.ReturnType == typeof(DataSet) && call.ArgCount > 0 && call.Args[0] is string && ResultSets.TryGetValue((string)call.Args[0], out table)
                ? new DataSet { Tables = { table.Copy() } }
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        /// <summary>Closes each message box as it opens; the texts it showed are added to the list.</summary>
        public static List<string> CloseMessageBoxes()
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // Mono's message box keeps its text in its string fields.
                    texts.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                    box.Close();
                }
            };
            timer.Start();
            return texts;
        }

        /// <summary>A table of the named columns (types from the first row) and rows.</summary>
        public static DataTable Table(string[] columns, params object[][] rows)
        {
            var table = new DataTable("Table");
            for (int i = 0; i < columns.Length; i++)
                table.Columns.Add(columns[i], rows.Length > 0 && rows[0][i] != null ? rows[0][i].GetType() : typeof(string));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table;
        }
    }
}

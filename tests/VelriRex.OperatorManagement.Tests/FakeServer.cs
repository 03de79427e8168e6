using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.OperatorManagement.Tests
{
    /// <summary>
    /// The application server as ClientData sees it (IMainBusinessLayer): answers the calls a test names
    /// (by method, and for the named queries by query name) and records every call; any other call returns
    /// its type's default.
    /// </summary>
    class FakeServer : RealProxy
    {
        public readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
        public static readonly Guid OperatorId = Guid.NewGuid();

        public FakeServer() : base(typeof(IMainBusinessLayer)) { }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(Tuple.Create(method.Name, call.Args));
            Func<object[], object> answer;
            string query = call.ArgCount > 0 ? call.Args[0] as string : null;
            object result = Answers.TryGetValue(method.Name + ":" + query, out answer) || Answers.TryGetValue(method.Name, out answer) ? answer(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        /// <summary>Makes ClientData talk to this server with an administrator logged in, as after a login.</summary>
        public FakeServer Install()
        {
            Action<string, object> set = (name, value) => typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
            set("_mbl", GetTransparentProxy());
            set("bConnectionSetup", true);
            set("_nextConnectionCheck", long.MaxValue);
            set("_moduleAccessValidated", true);
            set("systemSettings", new SystemSettingsClass(null));
            set("config", new CardAccess.Settings.CardAccessSettings());
            Boxes.Clear();
            if (closer == null) CloseMessageBoxes();
            set("currentOperator", new CurrentOperatorClass(OperatorId, Guid.NewGuid(), "A", "B", "ab", new Collection<string> { "CardAccess.OperatorManagement" }, new Collection<string>(),
                ThreatLevel.Low, false, "", false, false, default(ClientAppDisplayType), 0, 0, 0, false, true, 0, 0, DateTime.MinValue));
            return this;
        }

        public IEnumerable<object[]> CallsTo(string name) { return Calls.Where(c => c.Item1 == name).Select(c => c.Item2); }

        /// <summary>The texts of the message boxes shown since the last Install; each box is closed as it opens.</summary>
        public static readonly List<string> Boxes = new List<string>();
        private static Timer closer;

        private static void CloseMessageBoxes()
        {
            closer = new Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box draws its text: it is the form's string field besides the caption.
                    var text = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box));
                    Boxes.Add(string.Join(" ", text.Where(t => !string.IsNullOrEmpty(t))));
                    box.Close();
                }
            };
            closer.Start();
        }
    }
}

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

namespace VelriRex.Reports.Tests
{
    /// <summary>
    /// The application server as the client sees it (IMainBusinessLayer): answers the calls a test names and
    /// records every call; any other call returns its type's default.
    /// </summary>
    class FakeServer : RealProxy
    {
        public readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();
        private readonly Dictionary<string, Func<object[], object>> answers;
        public static readonly Guid OperatorId = Guid.NewGuid();

        public FakeServer(Dictionary<string, Func<object[], object>> answers) : base(typeof(IMainBusinessLayer)) { this.answers = answers; }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(Tuple.Create(method.Name, call.Args));
            Func<object[], object> answer;
            object result = answers.TryGetValue(method.Name, out answer) ? answer(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        /// <summary>Makes ClientData talk to this server, as after a login.</summary>
        public FakeServer Install()
        {
            Action<string, object> set = (name, value) => typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
            set("_mbl", GetTransparentProxy());
            set("bConnectionSetup", true);
            set("_nextConnectionCheck", long.MaxValue);
            set("_moduleAccessValidated", true);
            // The settings beside the tests (the test process's own folder has none).
            var settings = new CardAccess.Settings.CardAccessSettings();
            settings.LoadEsfFileFrom(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FakeServer).Assembly.Location), "CardAccess.xml"));
            set("config", settings);
            set("currentOperator", new CurrentOperatorClass(OperatorId, Guid.NewGuid(), "A", "B", "ab", new Collection<string>(), new Collection<string>(),
                ThreatLevel.Low, false, "", false, false, default(ClientAppDisplayType), 0, 0, 0, false, false, 0, 0, DateTime.MinValue));
            return this;
        }

        public object[] Last(string name) { return Calls.Last(c => c.Item1 == name).Item2; }

        /// <summary>Closes each message box as it opens and keeps its text.</summary>
        public static List<string> CloseMessageBoxes(Form owner)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != owner && f.Modal).ToList())
                {
                    // Mono's message box draws its text: it is the form's one string field besides the caption.
                    var text = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box));
                    texts.Add(string.Join(" ", text.Where(t => !string.IsNullOrEmpty(t))));
                    box.Close();
                }
            };
            timer.Start();
            owner.FormClosed += (s, e) => timer.Dispose();
            return texts;
        }
    }
}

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

namespace VelriRex.Configuration.Tests
{
    /// <summary>
    /// Test helper: the application server as ClientData sees it (IMainBusinessLayer) with an operator
    /// logged in. It answers the calls a test names (by method) and records every call; any other
    /// call returns its type's default. Message boxes are closed as they open and their texts kept.
    /// </summary>
    class FakeServer : RealProxy, IDisposable
    {
        public readonly List<Tuple<string, object[]>> Calls = new List<Tuple<string, object[]>>();
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
        public readonly List<string> Boxes = new List<string>();
        private readonly Timer timer = new Timer { Interval = 100 };

        public FakeServer() : base(typeof(IMainBusinessLayer))
        {
            Action<string, object> set = (name, value) => typeof(ClientData).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
            set("_mbl", GetTransparentProxy());
            set("bConnectionSetup", true);
            set("_nextConnectionCheck", long.MaxValue);
            set("_moduleAccessValidated", true);
            set("systemSettings", new SystemSettingsClass(null));
            set("config", new CardAccess.Settings.CardAccessSettings());
            set("currentOperator", new CurrentOperatorClass(Guid.NewGuid(), Guid.NewGuid(), "A", "B", "ab", new Collection<string>(), new Collection<string>(),
                ThreatLevel.Low, false, "", false, false, default(ClientAppDisplayType), 0, 0, 0, false, true, 0, 0, DateTime.MinValue));
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box keeps its text in its string fields.
                    Boxes.Add(string.Join(" ", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box))));
                    box.Close();
                }
            };
            timer.Start();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(Tuple.Create(method.Name, call.Args));
            Func<object[], object> answer;
            object result = Answers.TryGetValue(method.Name, out answer) ? answer(call.Args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            return new ReturnMessage(result, call.Args, call.ArgCount, call.LogicalCallContext, call);
        }

        public void Dispose() { timer.Dispose(); }

        public IEnumerable<object[]> CallsTo(string name) { return Calls.Where(c => c.Item1 == name).Select(c => c.Item2); }
    }
}

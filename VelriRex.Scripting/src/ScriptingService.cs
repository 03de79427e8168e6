using System.ServiceProcess;

namespace VelriRex.Scripting
{
    /// <summary>
    /// The CardAccess_Scripting service (015 and 002 switch it on and off by this name): it hosts
    /// this machine's ScriptEngine. A first start argument names the plugin directory.
    /// </summary>
    public class ScriptingService : ServiceBase
    {
        private readonly ScriptEngine _engine = new ScriptEngine();

        public ScriptingService()
        {
            ServiceName = "CardAccess_Scripting";
            CanPauseAndContinue = true;
        }

        protected override void OnStart(string[] args)
        {
            _engine.Start(args.Length > 0 ? args[0] : null);
        }

        protected override void OnStop()
        {
            _engine.Stop();
            _engine.Dispose();
        }

        protected override void OnPause()
        {
            _engine.Pause();
        }

        protected override void OnContinue()
        {
            _engine.Continue();
        }

        static void Main()
        {
            ServiceBase.Run(new ScriptingService());
        }
    }
}

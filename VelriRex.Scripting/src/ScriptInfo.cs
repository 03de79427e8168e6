using System;

namespace VelriRex.Scripting
{
    /// <summary>
    /// One script known to the ScriptCompiler: a file found in the plugin directory (FullPath) or a
    /// row of AlarmLink_Scripts (ScriptID), and the Script instance once it is compiled.
    /// </summary>
    public class ScriptInfo
    {
        public Script Script { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int ScriptID { get; set; }
        public string ScriptName { get; set; }
        public DateTime LastChanged { get; set; }
        public bool GenerateEvent { get; set; }
        public int EventPriority { get; set; }
        public string FullPath { get; set; }

        /// <summary>
        /// Extra assemblies a script file compiles against, comma separated.
        /// </summary>
        public string References { get; set; } = string.Empty;

        public bool IsCurrentlyLoaded
        {
            get { return Script != null && Script.IsLoaded; }
        }
    }
}

// Stand-in for Microsoft.JScript.JScriptCodeProvider (the JScript .NET CodeDom provider of
// Microsoft.JScript.dll). Mono has no JScript .NET compiler, so this provider compiles nothing:
// callers that only ask whether a provider is a JScript one work, and a JScript compile fails.
using System;
using System.CodeDom.Compiler;

namespace Microsoft.JScript
{
    public class JScriptCodeProvider : CodeDomProvider
    {
        public override string FileExtension
        {
            get { return "js"; }
        }

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            throw new NotSupportedException("JScript .NET is not available here.");
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            throw new NotSupportedException("JScript .NET is not available here.");
        }
    }
}

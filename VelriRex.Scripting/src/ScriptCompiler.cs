using System;
using System.Collections.Generic;
using System.Reflection;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.IO;
using System.Collections;
using System.Data;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.Scripting
{
	/// <summary>
	/// This class loads scripts from various .NET languages for use with CardAccess. Currently supported languages
	/// are VB.NET, C#, C++/CLI, JScipt and internal CardAccess Classes.
	/// </summary>
	public class ScriptCompiler
	{		
		#region Implementation
		string _pluginRootDirectory;
		public CompilerErrorCollection errors;
		public string PluginRootDirectory
		{
			get { return _pluginRootDirectory; }
			set
			{
				// Path is created when the directory part is set.
				_pluginRootDirectory = value;
				try
				{
					// Failures while creating the directory are swallowed, so the setter never
					// throws; FindScripts checks again whether the directory exists.
					if (!Directory.Exists(_pluginRootDirectory))
					{
						Directory.CreateDirectory(_pluginRootDirectory);
					}
				}
				catch { }
			}
		}
		#endregion

		#region Construction
		private CompilerParameters cp = new CompilerParameters();
        private List<string> _referenceList = new List<string>();
		private SortedList<int,ScriptInfo> _scripts = new SortedList<int,ScriptInfo>();

		public ScriptCompiler(string pluginDirectory)
		{			
			cp.GenerateExecutable = false;
			cp.GenerateInMemory = true;
			cp.IncludeDebugInformation = false;
            // We list here the references that are already loaded in the current domain.

			Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            List<string> asmList = new List<string>();
			foreach (Assembly asm in asms) 
			{
				try 
				{
					// Executable assembly has location property empty, preventing to add.
                    if (!String.IsNullOrEmpty(asm.Location) && !asmList.Contains(asm.FullName) && !this._referenceList.Exists(delegate (string p) { return p.EndsWith(asm.ManifestModule.Name); }))
					{
						_referenceList.Add(asm.Location);
						asmList.Add(asm.FullName);
					}
				} 
				catch (System.NotSupportedException) {} // this exception may be raised for some dynamic assemblies
			}
            PluginRootDirectory = pluginDirectory;			
		}
		#endregion

		#region Access To Scripts
		public SortedList<int,ScriptInfo> Scripts 
		{
			get { return _scripts;}
		}

		public ScriptInfo this[int id] 
		{
			get { return _scripts[id];}
		}
		
		public void Remove(int id)
		{
			if (_scripts.ContainsKey(id))
			{
				lock(_scripts)					
				{	
					_scripts.Remove(id);
				}					
			}
		}

		public void Add(int id, ScriptInfo scriptInfo)
		{
				try
				{
					lock(_scripts)					
					{			
						if (_scripts.ContainsKey(id))
						{
							// A script already held under this id is replaced only when its
							// LastChanged differs; with an equal timestamp the new instance is
							// dropped and the existing one is kept.
							if (_scripts[id].LastChanged !=  scriptInfo.LastChanged)
							{
								_scripts.Remove(id);
							}
							else
							{
								return;
							}
						}	
						
						_scripts.Add(id, scriptInfo);				
					}
		  	    }
				catch (Exception)			
				{			
					throw;
				}
		}

		/// <summary>
		/// Add scritp should be called always with the scriptID.
		/// </summary>
		private void Add (ScriptInfo script)
		{
			// Generated ids start at Int32.MinValue and count upward to the first free key, so
			// file and internal scripts sit far below the positive ids that come from the database
			// table.
			int i = Int32.MinValue;
			while (_scripts.ContainsKey(i))
				i++;

			Add(i, script);
		}
		#endregion

		/// <summary>
		/// Finds intenally loaded scripts.
		/// </summary>
		public void FindScripts(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
			{
				if (type.IsClass && type.IsPublic && typeof(Script).IsAssignableFrom(type)) 
				{
					try 
					{						
						ScriptInfo scriptInfo = new ScriptInfo();

						scriptInfo.Script = ((Script)assembly.CreateInstance(type.ToString()));
						scriptInfo.Name = type.Name+" (internal)";

						scriptInfo.Description = "CardAccess internally loaded plugin.";
						Add(scriptInfo);
					} 
					catch {}
				}
			}
		}

		/// <summary>
		/// Loads scripts from the plugin root directory and its subdirectories.
		/// </summary>
		public void FindScripts()
		{					
			try
			{
				// If root directory doesn't exist there is nothing to load
				if (!Directory.Exists(_pluginRootDirectory))
					return;
			}
			catch (Exception)
			{
				throw;
			}
			
			foreach (string directory in Directory.GetDirectories(_pluginRootDirectory)) 
			{				
				AddScript(directory);
			}			
			// Subdirectories are scanned before the root, so their files receive the lower
			// generated ids.
			AddScript(_pluginRootDirectory);
		}

        public void ReloadScript(int scriptID)
        {
            // The script is removed before the query runs, so if the row no longer exists the id
            // simply disappears from the list.
            Remove(scriptID);
            string sSQL = string.Format("Select * From AlarmLink_Scripts Where ScriptID = @ScriptID");
            QueryParamList qpl = new QueryParamList();

            qpl.AddParam("ScriptID", DbType.Int32,scriptID);
            DataSet ds = ClientData.SqlQuery(sSQL, qpl);
            if (ds.Tables[0].Rows.Count > 0)
            {
                ProcessScript(ds);
            }
        }

        private void ProcessScript(DataSet ds)
        {
            string extension="";

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string s = dr["ScriptText"].ToString();
                int id = -1;
                // A ScriptID that does not parse leaves id at zero, because TryParse resets its
                // out value on failure; the row is still compiled and stored under key zero.
                Int32.TryParse(dr["ScriptID"].ToString(),out id);

                DateTime dt = DateTime.MinValue;
                if (dr["LastUpdated"] != DBNull.Value)
                    dt = (DateTime)dr["LastUpdated"];

                if (!string.IsNullOrEmpty(s))
                {
                    extension = dr["ScriptLanguage"].ToString();
                    if (string.IsNullOrEmpty(extension))
                        extension = "cs";

                    // An empty ScriptLanguage falls back to "cs"; the column value is passed to
                    // GetCompilerInfo as a language name.
                    CodeDomProvider cdp = CodeDomProvider.GetCompilerInfo(extension).CreateProvider();
                    if (cdp == null)
                        return;
                    Assembly asm = Compile(cdp, s);

                    // Don't do any AppDomain testing, if assembly failed to compile.
                    if (asm != null)
                    {
                        foreach (Type type in asm.GetTypes())
                        {
                            if (type.IsClass && type.IsPublic && typeof(Script).IsAssignableFrom(type))
                            {
                                try
                                {
                                    ScriptInfo scriptInfo = new ScriptInfo();                                  
                                    scriptInfo.Script = ((Script)asm.CreateInstance(type.ToString()));
                                    scriptInfo.Name = type.Name + " (internal)";
                                    scriptInfo.ScriptID = id;
                                    scriptInfo.LastChanged = dt;
                                    scriptInfo.Description = "CardAccess internally loaded plugin.";

                                    // A null GenerateEvent or executeEventPriority makes the cast
                                    // throw, and the catch below silently skips that type.
                                    scriptInfo.GenerateEvent = (bool)dr["GenerateEvent"];
                                    scriptInfo.EventPriority = (int)dr["executeEventPriority"];
                                    scriptInfo.ScriptName = dr["ScriptName"].ToString();
                                    // Each public Script type in the compiled text is added under
                                    // the same row id, so a later type only replaces an earlier
                                    // one when its LastChanged differs.
                                    Add(id, scriptInfo);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
        }
        
        public void FindAllScripts()
        {   
            // First try to load local scripts. This will make sure we have all the scripts metadata available.  
            FindScripts();
            // FindScripts runs first so file based scripts are listed before the database rows are
            // processed.
            DataSet ds = ClientData.SqlQuery(string.Format("Select * From AlarmLink_Scripts"));

            ProcessScript(ds);                        
        }        

		/// <summary>
		/// Loads scripts from given directory.
		/// </summary>
		/// <param name="path">Directory to search for script files.</param>
		private void AddScript(string path)
		{
			foreach (string file in Directory.GetFiles(path)) 
			{
                // Check if the script file is already in the script list.
                bool bScriptExists = false;
                // Files are matched by FullPath against scripts already held, so calling
                // FindScripts again adds only new files and never creates a second entry for the
                // same path.
                foreach (ScriptInfo si2 in this._scripts.Values)
                {
                    if (si2.FullPath == file) {
                        bScriptExists = true;
                        break;
                    }
                }

                if (!bScriptExists)
                {
					string extension = Path.GetExtension(file).ToLower();
					if (HasCompiler(extension) || IsPreCompiled(extension))
	                {
		                // Only the path is recorded here; compiling or loading the assembly waits
		                // until Load is called with this ScriptInfo.
		                ScriptInfo scriptInfo = new ScriptInfo();
			            scriptInfo.FullPath = file;
				        Add(scriptInfo);
					}
				}
			}			
		}

		public bool HasCompiler(string fileExtension)
		{
			try
			{							
				return !string.IsNullOrEmpty(CodeDomProvider.GetLanguageFromExtension(fileExtension));
			}
			catch
			{
				return false;
			}			
		}

		public bool IsPreCompiled(string fileExtension)
		{
			return (fileExtension == ".dll");
		}

        public void Load(ScriptInfo si)
		{
			if (si.Script == null)
			{
				string extension = Path.GetExtension(si.FullPath).ToLower();		
				Assembly asm = null;
				if (extension == ".dll") 
				{
					// A precompiled assembly is loaded from its exact path, and the first public
					// Script type found in it becomes the script instance.
					asm = Assembly.LoadFile(si.FullPath);
				}
				else
				{
					CodeDomProvider cdp = CodeDomProvider.GetCompilerInfo(CodeDomProvider.GetLanguageFromExtension(extension)).CreateProvider();
					if (cdp == null)
						return;			
					asm = Compile(si, cdp);
				}

				// Don't do any AppDomain testing, if assembly failed to compile.
				if (asm != null) 
				{		
					si.Script = GetScriptInterface(asm);								
				}
			}

			if (si.Script != null)
			{
				// ScriptLoad runs on every call, also when the instance was created earlier, so a
				// script may see ScriptLoad more than once.
				si.Script.ScriptLoad(System.IO.Path.GetDirectoryName(si.FullPath));
			}
		}


        /// <summary>
        /// Creates a script directly from script text. This method should be used either to compile scripts 
        /// used in the script editor or to access the EventFilter functions of the script.
        /// If you just want execute the script, the <see cref="FindScripts()"/> function. will load the script.
        /// </summary>
        /// <param name="scriptText">Script Text.</param>
        /// <param name="scriptLanguage">Language used in compiling the script text.</param>
        public ScriptInfo Load(string scriptText,ScriptLanguage scriptLanguage)
		{
			if (!string.IsNullOrEmpty(scriptText))
			{
				CodeDomProvider cdp = CodeDomProvider.GetCompilerInfo(scriptLanguage.ToString()).CreateProvider();
				if (cdp == null)
					return null;

				Assembly asm = Compile(cdp, scriptText);
				ScriptInfo scriptInfo = new ScriptInfo();
				if (asm != null)
				{
					scriptInfo.Script = GetScriptInterface(asm);								
				}

				if (scriptInfo.Script != null)
				{
					// This ScriptInfo is never given a FullPath and is not added to the script
					// list; it goes back to the caller only.
					scriptInfo.Script.ScriptLoad(System.IO.Path.GetDirectoryName(scriptInfo.FullPath));
				}
				return scriptInfo;
			}
			return null;
		}

		/// <summary>
        /// This functions validates the script and checks if the class is derived from the cardaccess
        /// script class.
        /// </summary>
        public bool CompileScriptForEditor(string scriptText, ScriptLanguage scriptLanguage)
        {
            bool compileSuccess = false;
            if (!string.IsNullOrEmpty(scriptText))
			{                
				CodeDomProvider cdp = CodeDomProvider.GetCompilerInfo(scriptLanguage.ToString()).CreateProvider();
				if (cdp == null)
                    compileSuccess = false;

                if (cdp is Microsoft.JScript.JScriptCodeProvider)
                {
                    // JScript receives no compiler options; every other provider gets /unsafe so
                    // scripts may contain unsafe code.
                    cp.CompilerOptions = "";
                }
                else
                {
                    cp.CompilerOptions = "/unsafe";
                }
                // The shared CompilerParameters are rebuilt on every compile, so references from
                // an earlier compile never carry over.
                cp.ReferencedAssemblies.Clear();
				foreach (string asm in _referenceList) 
				{	
					cp.ReferencedAssemblies.Add(asm);
				}
				
				// Are we using VB.NET?
				if (cdp is Microsoft.VisualBasic.VBCodeProvider)
				{
					cp.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
				}
			
				// Compile the source!
				CompilerResults compilerResults = cdp.CompileAssemblyFromSource(cp, scriptText);
				if (compilerResults.Errors.HasErrors)
				{								
					// errors is replaced on failure but left unchanged on success, so after a
					// clean compile it may still hold entries from an earlier call.
					errors = new CompilerErrorCollection(compilerResults.Errors);					
                    compileSuccess = false;
				}
                else
                    compileSuccess = true;
                    
				// Don't do any AppDomain testing, if assembly failed to compile.
				if ((!compilerResults.Errors.HasErrors) && compilerResults.CompiledAssembly != null) 
				{					
					foreach (Type type in compilerResults.CompiledAssembly.GetTypes())
					{
						if (type.IsClass && 
							(type.Namespace != "My")) // Hiding soft namespace classes.
						{							
							if (!type.IsPublic)
							{
								if (errors == null)
								{errors = new CompilerErrorCollection();}

								// A non public class adds an error entry but leaves compileSuccess
								// as it was.
								errors.Add(new CompilerError(compilerResults.TempFiles.BasePath,0,0,"Internal:02","Class Cannot be private"));
							}

							if (!typeof(Script).IsAssignableFrom(type))
							{
								// Every class outside "My" must derive from Script; a single
								// helper class that does not derive makes the whole text fail.
								compileSuccess = false;
								if (errors == null)
								{errors = new CompilerErrorCollection();}

								errors.Add(new CompilerError(compilerResults.TempFiles.BasePath,1,1,"Internal:01","Script does not derive from base class 'CardAccess.Scripting.Script'"));
							}
						}
					}
				}
			}
            return compileSuccess;
		}
        #region Compiling

        private Assembly Compile(ScriptInfo si, CodeDomProvider cdp)
        {
            if (cdp is Microsoft.JScript.JScriptCodeProvider)
            {
                cp.CompilerOptions = "";
            }
            else
            {
                cp.CompilerOptions = "/unsafe";
            }
            cp.ReferencedAssemblies.Clear();
            // Let's add our own references as specified
            foreach (string asm in _referenceList)
            {
                cp.ReferencedAssemblies.Add(asm);
            }

            // Are we using VB.NET?
            if (cdp is Microsoft.VisualBasic.VBCodeProvider)
            {
                cp.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
            }

            // Additional dependencies as specified in the script
            // Plugins should reference VelriRex.Messaging because they mustimplement
            // the IMessageTarget interface
            string[] references = si.References.Split(',');
            foreach (string reference in references)
            {
                AddCompilerReference(si.FullPath, reference.Trim());
            }
            // VelriRex.Messaging is always referenced, whatever the script lists itself.
            AddCompilerReference("", "VelriRex.Messaging");

            // Compile the source!
            CompilerResults compilerResults = cdp.CompileAssemblyFromFile(cp, si.FullPath);
            if (compilerResults.Errors.HasErrors)
            {
                errors = new CompilerErrorCollection(compilerResults.Errors);
                return null;
            }

            return compilerResults.CompiledAssembly;
        }

        private Assembly Compile(CodeDomProvider cdp, string scriptText)
        {
            if (cdp is Microsoft.JScript.JScriptCodeProvider)
            {
                cp.CompilerOptions = "";
            }
            else
            {
                cp.CompilerOptions = "/unsafe";
            }
            cp.ReferencedAssemblies.Clear();
            // Let's add our own references as specified
            foreach (string asm in _referenceList)
            {
                cp.ReferencedAssemblies.Add(asm);
            }

            // Are we using VB.NET?
            if (cdp is Microsoft.VisualBasic.VBCodeProvider)
            {
                cp.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
            }

            AddCompilerReference("", "VelriRex.Messaging");

            // Compile the source!
            CompilerResults compilerResults = cdp.CompileAssemblyFromSource(cp, scriptText);
            if (compilerResults.Errors.HasErrors)
            {
                errors = new CompilerErrorCollection(compilerResults.Errors);
                return null;
            }

            return compilerResults.CompiledAssembly;
        }

        private Assembly Compile(CodeDomProvider cdp, CodeCompileUnit compilationUnit)
        {
            if (cdp is Microsoft.JScript.JScriptCodeProvider)
            {
                cp.CompilerOptions = "";
            }
            else
            {
                cp.CompilerOptions = "/unsafe";
            }
            cp.ReferencedAssemblies.Clear();
            // Let's add our own references as specified
            foreach (string asm in this._referenceList)
            {
                cp.ReferencedAssemblies.Add(asm);
            }

            // Are we using VB.NET?
            if (cdp is Microsoft.VisualBasic.VBCodeProvider)
            {
                cp.ReferencedAssemblies.Add("Microsoft.VisualBasic.dll");
            }

            AddCompilerReference("", "VelriRex.Messaging");

            // Compile the source!
            CompilerResults compilerResults = cdp.CompileAssemblyFromDom(cp, compilationUnit);
            if (compilerResults.Errors.HasErrors)
            {
                errors = new CompilerErrorCollection(compilerResults.Errors);
                return null;
            }

            return compilerResults.CompiledAssembly;
        }

        private void AddCompilerReference(string pluginDirectory, string assemblyName)
        {
            try
            {
                if (assemblyName.Length > 0)
                {
                    // When Assembly.Load cannot resolve the name, the library is looked up in the
                    // plugin directory; other failures are turned by the catch below into an
                    // ApplicationException naming the assembly.
                    Assembly asm = null;
                    try
                    {
                        asm = Assembly.Load(assemblyName);
                    }
                    catch (IOException)
                    {
                    }

                    if (asm == null)
                    {
                        asm = Assembly.LoadFile(Path.Combine(Path.GetDirectoryName(pluginDirectory), assemblyName));
                        if (asm == null)
                        {
                            throw new ApplicationException("Search for required library '" + assemblyName + "' failed.");
                        }
                    }
                    cp.ReferencedAssemblies.Add(asm.Location);
                }
            }
            catch (Exception e)
            {
                // Any failure to resolve a reference is rethrown with the assembly name, so a
                // single bad entry stops the whole compile.
                throw new ApplicationException("Failed to load '" + assemblyName + "': " + e.Message);
            }
        }

        #endregion

        #region General Helpers
        private static Script GetScriptInterface(Assembly asm)
        {
            Script originalScript;

            foreach (Type type in asm.GetTypes())
            {
                // Only the first public Script type that can be instantiated is returned; further
                // types in the assembly are ignored.
                if (type.IsClass && type.IsPublic && typeof(Script).IsAssignableFrom(type))
                {
                    try
                    {
                        originalScript = ((Script)asm.CreateInstance(type.ToString()));
                        return originalScript;
                    }
                    catch (MissingMethodException)
                    {
                        // A missing parameterless constructor is passed on to the caller, while
                        // other instantiation errors move on to the next type.
                        throw;
                    }
                    catch
                    {
                    }
                }
            }
            return null;
        }
        #endregion
    }
}

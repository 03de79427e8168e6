using System;
using System.Reflection;
using VelriRex.InfoLogger;

namespace VelriRex.Messaging
{
    /// <summary>
    /// Finds the first type implementing DortelorMessageServer in a library file and builds it with its
    /// first public constructor.
    /// </summary>
    public static class ServerLoader
    {
        /// <summary>
        /// Loads the CMS Server/Communication server library, find the class which
        /// implements DortelorMessageServer and creates an instance
        /// </summary>
        /// <param name="AssemblyPath">
        /// CMS Server or Communication Server dll path
        /// </param>
        /// <returns>
        /// Class Object of type DortelorMessageServer
        /// </returns>
        public static object LoadServer(string AssemblyPath)
        {
            // Assembly.LoadFile needs an absolute path. An invalid path throws here, outside the
            // module loop.
            Assembly Server = Assembly.LoadFile(AssemblyPath);
            if (Server != null)
            {
                Module[] modArray = Server.GetModules();

                foreach (Module moduleChild in modArray)
                {
                    try
                    {
                        // GetTypes can throw, for example when dependencies are missing. That
                        // error is caught below, and the loop moves on to the next module.
                        Type[] types = moduleChild.GetTypes();
                        foreach (Type typeChild in types)
                        {
                            Type interfaceType = typeChild.GetInterface("DortelorMessageServer");
                            if (interfaceType != null)
                            {
                                ConstructorInfo[] constructors = typeChild.GetConstructors();

                                try
                                {
                                    // Passing null as the arguments means constructors[0] must
                                    // take no parameters, otherwise Invoke throws. A type with no
                                    // public constructor throws IndexOutOfRange.
                                    return constructors[0].Invoke(null);
                                }
                                catch(Exception ex)
                                {
                                    Logger.LogToFile(ex.Message);
                                    throw ex;
                                }

                            }
                        }
                        // If this module has no matching type the search moves on to the next
                        // module.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        // Constructor failures are passed up to the caller; other load errors skip
                        // the module.
                        if (ex is TargetInvocationException)
                        {
                            throw ex;
                        }
                        continue;
                    }
                }
                return  null;
            }

            return null;
        }
    }
}

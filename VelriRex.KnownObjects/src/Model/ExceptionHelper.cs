using System;
using System.Text;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// Text of an exception together with all of its inner exceptions, for logs and error strings.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// The messages of the exception and its inner exceptions, outermost first.
        /// </summary>
        public static string GetFullErrorMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (sb.Length > 0) sb.Append(" ---> ");
                sb.Append(e.Message);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Type, message and stack trace of the exception and of each inner exception.
        /// </summary>
        public static string GetFullExceptionString(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                sb.AppendLine(string.Format("{0}: {1}", e.GetType().FullName, e.Message));
                sb.AppendLine(e.StackTrace);
            }
            return sb.ToString();
        }
    }
}

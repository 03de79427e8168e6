/*
 * Extension helpers: Json.NET deserialization of a string, and logging an exception with an
 * optional message box.
 */
using VelriRex.Logging;
using Newtonsoft.Json;
using System;

namespace VelriRex.DVR.VideoInsightRestful
{
    public static class Helpers
    {
        static readonly ILog Log = Logger.GetLogger("VideoInsightRestful");

        public static T DeserializeObject<T>(this string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }

        public static void LogError(this Exception ex, bool showMessage = false)
        {
            // The trace comes from the outermost exception and the message from the innermost one:
            // if A wraps B, the log pairs B's message with A's trace.
            var stu = ex.StackTrace;
            while (ex.InnerException != null)
                ex = ex.InnerException;
            var message = ex.Message;
            string errorMessage = $"ex.Message: {message} | ex.StackTrace: {stu}\r\n";
            Log?.ErrorFormat("{0}", errorMessage);
            if (showMessage)
                System.Windows.Forms.MessageBox.Show(message);
        }
    }
}

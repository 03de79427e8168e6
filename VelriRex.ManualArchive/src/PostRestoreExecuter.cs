/*
 * Reads an XML document embedded in the assembly that holds ManualArchiveView, then runs the text
 * of each child of every PostRestoreQuery element as a raw database command. The constructor fills
 * the document, so it must have run before ExecuteQuery. Load failures and query errors are
 * written to the event log rather than thrown, and a failing query does not stop the ones after
 * it.
 */
using System.Diagnostics;
using System.IO;
using System.Xml;
using VelriRex.BL.ClientDataHandler;
using VelriRex.KnownObjects;

namespace VelriRex.ManualArchive
{
    public class PostRestoreExecuter
    {
        const string _fileName = "ArchiveRestoreData.xml";
        XmlDataDocument doc = new XmlDataDocument();

        public PostRestoreExecuter()
        {
            // The resource name is the namespace prefix plus the file name; a missing resource
            // yields a null stream.
            Stream stream = typeof(ManualArchiveView).Assembly.GetManifestResourceStream("VelriRex.ManualArchive." + _fileName);
            try
            {
                doc.Load(stream);
            }
            catch (System.Exception ex)
            {
                EventLog.WriteEntry("Xml Loading error", ex.Message);
            }
            finally
            {
                // Guards the null stream returned when the resource is absent.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        public void ExecuteQuery()
        {
            foreach (XmlElement elem in doc.DocumentElement.ChildNodes)
            {
                // The comparison ignores case, so "postrestorequery" also matches.
                int result = string.Compare(elem.Name, "PostRestoreQuery", true);
                if (result.Equals(0))
                {
                    foreach (var e in elem.ChildNodes)
                    {
                        var subelem = (XmlElement)e;
                        string query = subelem.InnerText;
                        // Whitespace-only text is skipped; queries run in document order.
                        if (!string.IsNullOrEmpty(query.Trim()))
                        {
                            // A non-empty return string is treated as the error message.
                            string error = ClientData.DBExecRawQueryCommand(query.Trim(), (QueryParamList)null);
                            if (!string.IsNullOrEmpty(error))
                            {
                                EventLog.WriteEntry("Manual Archive View", error);
                            }
                        }
                    }
                }
            }
        }
    }
}

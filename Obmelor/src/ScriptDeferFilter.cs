using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// Response filter of the pages (Global.asax): holds the page's HTML and, when it is complete, moves its script
/// blocks, in their order, to just before the closing body tag, so that the page is drawn before its scripts load.
/// A response without a body tag is written as it came.
/// </summary>
public class ScriptDeferFilter : Stream
{
    private static readonly Regex ScriptBlock = new Regex(@"<script\b[^>]*>.*?</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
    private readonly Stream output;
    private readonly Encoding encoding;
    private readonly MemoryStream buffer = new MemoryStream();
    private bool written;

    public ScriptDeferFilter(HttpResponse response)
    {
        output = response.Filter;
        encoding = response.ContentEncoding;
    }

    public override void Write(byte[] data, int offset, int count) { buffer.Write(data, offset, count); }

    public override void Flush() { }

    public override void Close()
    {
        if (!written)
        {
            written = true;
            string html = encoding.GetString(buffer.ToArray());
            int body = html.LastIndexOf("</body>", System.StringComparison.OrdinalIgnoreCase);
            if (body >= 0)
            {
                var scripts = new StringBuilder();
                string head = ScriptBlock.Replace(html.Substring(0, body), m => { scripts.Append(m.Value); return string.Empty; });
                html = head + scripts + html.Substring(body);
            }
            byte[] bytes = encoding.GetBytes(html);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
        output.Close();
        base.Close();
    }

    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { return buffer.Length; } }
    public override long Position { get { return buffer.Position; } set { } }
    public override int Read(byte[] data, int offset, int count) { throw new System.NotSupportedException(); }
    public override long Seek(long offset, SeekOrigin origin) { throw new System.NotSupportedException(); }
    public override void SetLength(long value) { throw new System.NotSupportedException(); }
}

// Stand-in for an access control panel (a device): the program around StandInPanel.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace ZenmezoPanel
{
    /// <summary>
    /// ZenmezoPanel.exe port [address [badge-bytes]]: a panel at the given address (default 1) on
    /// 127.0.0.1:port, whose card reads carry the badge in as many bytes as the system's badge length
    /// (default 3).
    /// Each line typed on its standard input queues one transaction for the next poll:
    ///   card reader facility badge [status]   a card read (status 1, valid access, by default)
    ///   input number status                   an input alarm (status 1, in alarm; 0, normal)
    ///   1E 21 02 03 ...                       any transaction as hex bytes (type, command, status, device, time, date, data)
    /// Time and date go as zero, so the host stamps the transaction with its own clock. Each command
    /// the host sends is written on standard output as hex bytes.
    /// </summary>
    internal static class Program
    {
        private const byte Xact = 0x1E, AlrCrd = 0x21, AlrInp = 0x23;

        private static int _badgeBytes = 3;

        private static int Main(string[] args)
        {
            int port, address = 1;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || args.Length > 1 && !int.TryParse(args[1], out address)
                || args.Length > 2 && !int.TryParse(args[2], out _badgeBytes))
            {
                Console.Error.WriteLine("usage: ZenmezoPanel.exe port [address [badge-bytes]]");
                return 2;
            }
            var panel = new StandInPanel(address, port);
            panel.OnCommand = data => Console.WriteLine("command " + Hex(data));
            Console.WriteLine("ZenmezoPanel: panel {0} listening on {1}:{2}", address, panel.Host, panel.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    byte[] xact = Transaction(line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
                    if (xact == null) continue;
                    panel.Enqueue(xact);
                    Console.WriteLine("queued " + Hex(xact));
                }
                catch (FormatException)
                {
                    Console.Error.WriteLine("not understood: " + line);
                }
            }
            // No more input: go on answering until the process is ended.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        private static byte[] Transaction(string[] words)
        {
            if (words.Length == 0) return null;
            switch (words[0].ToLowerInvariant())
            {
                case "card":
                    if (words.Length < 4) throw new FormatException();
                    long badge = long.Parse(words[3]);
                    int facility = int.Parse(words[2]);
                    // header, then the facility nibble and the badge (up to three bytes a 20 bit number, more BCD
                    // digits), issue level, badge type and spare bytes
                    var card = new byte[8 + Math.Max(_badgeBytes + 4, 10)];
                    card[0] = Xact; card[1] = AlrCrd; card[2] = (byte)(words.Length > 4 ? int.Parse(words[4]) : 1); card[3] = byte.Parse(words[1]);
                    if (_badgeBytes < 4)
                    {
                        card[8] = (byte)(facility << 4 | (int)(badge >> 16) & 0xF); card[9] = (byte)(badge >> 8); card[10] = (byte)badge;
                        return card;
                    }
                    string digits = badge.ToString().PadLeft(_badgeBytes * 2 - 1, '0');
                    digits = digits.Substring(digits.Length - (_badgeBytes * 2 - 1));
                    card[8] = (byte)(facility << 4 | digits[0] - '0');
                    for (int i = 1; i < _badgeBytes; i++)
                        card[8 + i] = (byte)((digits[2 * i - 1] - '0') << 4 | digits[2 * i] - '0');
                    return card;
                case "input":
                    if (words.Length < 3) throw new FormatException();
                    return new byte[] { Xact, AlrInp, byte.Parse(words[2]), byte.Parse(words[1]), 0, 0, 0, 0, 0, 0 };
                default:
                    return words.Select(w => byte.Parse(w, NumberStyles.HexNumber)).ToArray();
            }
        }

        private static string Hex(byte[] data)
        {
            return string.Join(" ", data.Select(b => b.ToString("X2")));
        }
    }
}

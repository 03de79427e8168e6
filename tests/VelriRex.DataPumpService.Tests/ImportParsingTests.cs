using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CardAccess.Settings;
using VelriRex.DataPumpService;
using Xunit;

// The import files as the service reads them, with no application server behind ClientData (a closed port of this machine).
public class ImportParsingTests
{
    static ImportParsingTests()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        CardAccessSettings settings = new CardAccessSettings();
        settings.LoadEsfFile();
        settings.BusinessServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        settings.SaveEsfFile();
    }

    [Fact]
    public void CustomImportReadsEachLineByItsLayoutAndFilesItAway()
    {
        string import = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Import");
        Directory.CreateDirectory(Path.Combine(import, "Logs"));
        Directory.CreateDirectory(Path.Combine(import, "Processed"));
        File.WriteAllLines(Path.Combine(import, "..", "AGMap.txt"), new[] { "Source|Target", "5|50" });
        File.WriteAllLines(Path.Combine(import, "badges.txt"), new[]
        {
            "12|Smith|John|5|6|1|777|1980-01-02|A1",
            "",
            "x|Smith|John|5|6|1|777|1980-01-02|A1",
            "13||John|5|6|1|778|1980-01-02|A1",
            "14|Smith|John|5|6|1||1980-01-02|A1",
            "15|Smith|John|5|6|1|-3|1980-01-02|A1",
            "16|Smith"
        });
        Settings.Default.ScanFolder = import;
        Settings.Default.AGRepFileName = Path.Combine(import, "..", "AGMap.txt");

        CustomDataImport.DoBadgeImport(2);

        Assert.Single(Directory.GetFiles(Path.Combine(import, "Processed"), "badges_*.txt"));
        Assert.Empty(Directory.GetFiles(import, "*.txt"));
        string[] log = File.ReadAllLines(Directory.GetFiles(Path.Combine(import, "Logs"), "badges__*_Log.txt").Single());
        // Group 5 is mapped, group 6 is not; the valid record gets as far as the new-badge checks.
        Assert.Equal(5, log.Count(l => l.Contains("No access group matching found for : 6")));
        Assert.DoesNotContain(log, l => l.Contains("matching found for : 5"));
        Assert.Contains(log, l => l.EndsWith("Insert Badge : Badge lenght is gater than settings"));
        Assert.Contains(log, l => l.EndsWith("Insert Badge : Field1 is invalid format"));
        Assert.Contains(log, l => l.EndsWith("Insert Badge : LN can't be empty or null"));
        Assert.Contains(log, l => l.EndsWith("Insert Badge : Field11 can't be empty or null"));
        Assert.Contains(log, l => l.EndsWith("Insert Badge : Field11 can't be less than or equal zero"));
        Assert.Contains(log, l => l.Contains("6 - Raw data : 16|Smith"));
        Assert.Equal("Completed.", log.Last().Split(new[] { " : " }, StringSplitOptions.None).Last());
    }

    [Fact]
    public void BadgeRecordIsCheckedBeforeItGoesToTheServer()
    {
        DataPump pump = new DataPump();
        string[] row = "1001|7|Smith|John|Q|123-45||||||||||||||||||T".Split('|');

        Assert.Equal("Row of data import has been terminated", pump.ProcessBadgeInfoRecord(Bad(row, 0, "12x"), null, null, null));
        Assert.Equal("Row of data import has been terminated", pump.ProcessBadgeInfoRecord(Bad(row, 1, "70000"), null, null, null));
        // Fewer than the 22 fields of badge, facility, names and sixteen groups.
        Assert.NotNull(pump.ProcessBadgeInfoRecord(row.Take(12).ToArray(), null, null, null));
        Assert.Contains("Connection To Server", pump.ProcessBadgeInfoRecord(row, null, null, null));
    }

    static string[] Bad(string[] row, int index, string value)
    {
        string[] copy = (string[])row.Clone();
        copy[index] = value;
        return copy;
    }
}

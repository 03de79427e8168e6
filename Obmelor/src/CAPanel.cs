using System.Collections.Generic;

/// <summary>A panel of the access-group tree (Controls_AccessGroupTree): its readers, each with the time schedule it uses.</summary>
public class CAPanel
{
    public int ID { get; set; }
    public string Name { get; set; }
    public List<CAReader> Readers { get; set; } = new List<CAReader>();
}

/// <summary>A reader of a <see cref="CAPanel"/> and its time schedule.</summary>
public class CAReader
{
    public int ID { get; set; }
    public string Name { get; set; }
    public int TimeZoneID { get; set; }
}

/// <summary>
/// Holds the outcome of a license check: a validity flag and a message.
/// </summary>
public class LicenseCheckResponse
{
    public bool IsValid { get; set; }
    public string LicenseCheckMsg { get; set; }
}

/*
 * Manual relay commands as int values 0 to 5; None is the default value 0.
 */
namespace VelriRex.KnownObjects
{
    public enum ManualRelayControlType: int
    {
        None = 0, 
        MomentaryOn = 1, 
        HoldEnergized = 2, 
        Deenergized = 3, 
        EnergizeTimeOverride = 4,
        MomentarilyOn_DeEnergized = 5
    }
}

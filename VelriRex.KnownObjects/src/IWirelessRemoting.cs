/*
 * Contract exposing one read-only Boolean, State.
 */
namespace VelriRex.KnownObjects
{
    public interface IWirelessRemoting
    {
        bool State { get; }

    }
}

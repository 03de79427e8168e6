/*
 * Three states with explicit values 0 to 2, so their integer values stay fixed even if members are
 * reordered.
 */
namespace VelriRex.Messaging
{
    public enum ServerConnectionStates
    {
       Success = 0,
       PartialSuccess = 1,
       Failure = 2
    }
}

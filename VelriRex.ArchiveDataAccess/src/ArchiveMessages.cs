using VelriRex.KnownObjects;
using VelriRex.Messaging;

namespace VelriRex.ArchiveDataAccess
{
    /// <summary>
    /// The coded message that tells the clients an archive is done (the guard station reloads on it).
    /// </summary>
    public enum Subscribers
    {
        ArchiveComplete = KnownConstants.CodedMessageArchiveDone
    }

    /// <summary>
    /// The publisher's command that broadcasts a message to every server and client.
    /// </summary>
    public enum PublicationFeatures
    {
        AlertMessages = MessageIds.BroadcastAll
    }
}

/*
 * Holds four raw command bytes and a readable description for one panel command, in plain public
 * fields.
 */
namespace VelriRex.BelmeTro.CommonCodes
{
    /// <summary>
    /// A queued panel command.
    /// </summary>
    public class ThaQueueCommand
    {
        public byte cmd1;
        public byte cmd2;
        public byte cmd3;
        public byte cmd4;
        public string strDesc;

        public ThaQueueCommand()
        {
        }
    }
}

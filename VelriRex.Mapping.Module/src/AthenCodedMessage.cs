/*
 * Sends the current threat level to the messaging server as a coded message. Each call creates a
 * "ThreatLevelMgmt" subscriber, activates it, and sends message id 60 with the level as text under
 * command id 1234.
 */
using VelriRex.Mapping.Facade;
using VelriRex.Messaging;

namespace VelriRex.Mapping.Module
{
    public class AthenCodedMessage
    {
        private const int ThreatLevelChangedMessageId = 60;
        private const int CodedMessageCommandId = 1234;

        public static void SendCodedMessage(int pCurrentTL)
        {
            SubscriberObject alertobject = new SubscriberObject("ThreatLevelMgmt");
            if (alertobject != null)
            {
                alertobject.Active = true;
                if ((alertobject != null) && (alertobject.Active))
                {
                    caCodedMessageData reply = new caCodedMessageData();
                    reply.CodedMessageId = ThreatLevelChangedMessageId;
                    // The level travels as its decimal text, so a level of 3 is sent as "3".
                    reply.CodedMessageStr = pCurrentTL.ToString();
                    alertobject.SendToServer(CodedMessageCommandId, string.Empty, reply);
                }
            }
        }
    }
}

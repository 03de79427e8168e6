/*
 * Both methods create a SubscriberObject, set it active, send one message to the server and set it
 * inactive again.
 */
using VelriRex.KnownObjects;
using VelriRex.Messaging;

namespace VelriRex.Scripting
{
    public partial class Script
    {
        public bool executeScript(int iScriptID)
        {
            SubscriberObject _soScriptInvoker = new SubscriberObject("CardAccess.Scripting.Script.Execute");
            _soScriptInvoker.Active = true;
            // The script ID is sent with message code 21113, and true is returned whatever happens
            // to the request.
            _soScriptInvoker.SendToServer(21113, "Execute Script", iScriptID);
            _soScriptInvoker.Active = false;
            return true;
        }

        private void SendCodedMessage(int key, int Id)
        {
            VelriRex.Messaging.SubscriberObject _soLogger = new VelriRex.Messaging.SubscriberObject("CardAccess.Scripting.Script");
            if (_soLogger != null)
            {
                _soLogger.Active = true;
                if (_soLogger != null && _soLogger.Active)
                {
                    VelriRex.Messaging.caCodedMessageData cmd = new VelriRex.Messaging.caCodedMessageData();
                    cmd.CodedMessageId = Id;
                    // The key goes out as its decimal string, for example area 3 as "3", and
                    // message code 1234 is sent with an empty title.
                    cmd.CodedMessageStr = key.ToString();
                    _soLogger.SendToServer(1234, "", cmd);
                    _soLogger.Active = false;
                }
            }
        }
    }
}

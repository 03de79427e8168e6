/*
 * Signature for handlers that receive a sender and SubscriberEventArgs.
 */
namespace VelriRex.Messaging.Common
{
    public delegate void SubscriberEventHandler(object sender, SubscriberEventArgs e);
}

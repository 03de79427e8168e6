/*
 * Declares the security modes a receiver can ask for, and the contract every transport helper
 * follows. A helper builds a duplex client first, then subscribes, unsubscribes, sends either
 * message type and finally closes.
 */
namespace ClienComponent
{
    using System;
    using System.ServiceModel;

    public enum CMSSecurityMode
    {
        NoAuthentication = 0,
        NTLM,
        Certificate
    }

    /// <summary>
    /// Communication proxy type
    /// </summary>
    internal interface ICommunication
    {
        void MakeClient(string EndpoindAddress, object callbackinstance, CMSSecurityMode securitymode);
        void Subscribe(string eventOperation);
        void UnSubscribe(string eventOperation);
        bool SendDataToServer(Guid Indentifier, AlertData e);
        bool SendCodedMessageDataToServer(Guid Indentifier, CaCodedMessageDataWCF e);
        void Close();
    }
}

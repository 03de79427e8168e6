/*
 * Holds one remote messaging server entry that OtherCmsHelper reads from CMSServers.xml: an id,
 * protocol scheme, host, port or pipe path, and authentication mode. The properties are plain
 * get/set wrappers over private fields and do no validation.
 */
using ClienComponent;

namespace CentralMessagingServer
{
    class CMS
    {
        /// <summary>
        /// LoadCMSCMS reads no id element, so this stays 0 for every loaded entry and becomes each
        /// receiver's ReceiverID.
        /// </summary>
        int m_CMSID;
        string m_protocol;
        string m_Ip;
        string m_port;
        CMSSecurityMode m_Authentication;
        bool m_IsathenaConection;
        public int CMSID
        {
            get { return m_CMSID; }
            set { m_CMSID = value; }
        }
        public string Protocol
        {
            get { return m_protocol; }
            set { m_protocol = value; }
        }
        public string Ip
        {
            get { return m_Ip; }
            set { m_Ip = value; }
        }
        public string Port
        {
            get { return m_port; }
            set { m_port = value; }
        }
        public CMSSecurityMode Authentication
        {
            get { return m_Authentication; }
            set { m_Authentication = value; }
        }
       
        public bool IsathenaConection
        {
            get { return m_IsathenaConection; }
            set { m_IsathenaConection = value; }
        }

    }
}

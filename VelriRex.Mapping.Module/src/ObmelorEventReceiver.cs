/*
 * Keeps one process-wide messaging subscriber for the mapping module and tracks its connection.
 * Run creates and activates the subscriber and, only once, a StatusChecker whose one-second timer
 * calls CheckUpdate, which raises CheckingConnctionStatus. A connect event stops that timer and
 * raises OnConnected. A disconnect event drops the subscriber, restarts the timer and raises
 * OnDisconnected, so the next Run builds a new subscriber. Close detaches the handlers,
 * deactivates the subscriber and stops the timer.
 */
using System;
using VelriRex.Mapping.Facade;
using VelriRex.Messaging;

namespace VelriRex.Mapping.Module
{
    public class ObmelorEventReceiver : IStatusUpdatable
    {
        #region Constructor

        /// <summary>
        /// Private constructor; the one instance is made by GetObmelorEventReceiverInstance and
        /// passed to the StatusChecker.
        /// </summary>
        ObmelorEventReceiver()
        {
        }

        #endregion
        
        #region Member Variables
        /// <summary>
        /// All state is static; the single instance exists only to be handed to StatusChecker as
        /// its IStatusUpdatable.
        /// </summary>
        private static ObmelorEventReceiver currentReceiver;
        private static StatusChecker checker = null;
        private static SubscriberObject m_Alertobject ;
        /// <summary>
        /// Follows the connect and disconnect events, whereas MessagingServerStatus reads the
        /// subscriber's Active flag directly.
        /// </summary>
        private static bool isConnected = false ;
        #endregion

        #region Public Properties
        public static bool IsConnected
        {
            get { return isConnected; }
        }
        public static SubscriberObject Alertobject
        {
            get 
            {
                return m_Alertobject;
            }
        }
        public static bool IsAlertobjectNull
        {
            get
            {
                return (m_Alertobject == null);
            }
        }
        #endregion
        /// <summary>
        /// Use unique ObmelorEventReceiver instance globally
        /// </summary>
        /// <returns>ObmelorEventReceiver instance</returns>
        #region Public Methods

        private static ObmelorEventReceiver GetObmelorEventReceiverInstance()
        {
            if (currentReceiver == null)
            {
                currentReceiver = new ObmelorEventReceiver();
            }
            return currentReceiver;
        }

        public static void SendItToServer(int commandID, string CommandText, object Dataobject)
        {
            // When there is no subscriber, the data is dropped without any notice.
            if (m_Alertobject != null)   
                m_Alertobject.SendToServer(commandID, CommandText, Dataobject);
        }

        public static bool Run()
        {
            bool rv = false;
            // A subscriber is built only when none exists. If construction throws, the error is
            // shown and the field stays null, so Run returns false.
            if (Alertobject == null)
            {
                try
                {
                    m_Alertobject = new SubscriberObject("ObmelorMapping");
                    m_Alertobject.DisconnectEvent += new EventHandler(m_Alertobject_DisconnectEvent);
                    m_Alertobject.ConnectEvent += new EventHandler(m_Alertobject_ConnectEvent);
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Messaging Server Error", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                    m_Alertobject = null;
                }
            }

            // The connect and disconnect handlers call checker, so it is created here before the
            // subscriber is activated. Its constructor starts the timer straight away.
            if (checker == null)            
                checker = new StatusChecker(GetObmelorEventReceiverInstance());
            
            try
            {
                if (Alertobject != null)
                {
                    if (!Alertobject.Active)
                        Alertobject.Active = true ;

                    // The result is whatever Active reports after activation; an exception while
                    // activating gives false.
                    rv = Alertobject.Active;
                }
            }
            catch { rv = false; }

            return rv;
        }

        static void m_Alertobject_ConnectEvent(object sender, EventArgs e)
        {
            isConnected = true;
            checker.CloseTimer();
            if (OnConnected != null)
                OnConnected(sender, e);
        }

        static void m_Alertobject_DisconnectEvent(object sender, EventArgs e)
        {
            isConnected = false ;
            // Clearing the field makes IsAlertobjectNull true and lets the next Run create a new
            // subscriber. Until then, the restarted timer raises CheckingConnctionStatus every
            // second.
            m_Alertobject = null;
            checker.StartTimer();
            if (OnDisconnected != null)
                OnDisconnected(sender, e);
        }

        public static bool MessagingServerStatus
        {
            get 
            {
                return (m_Alertobject != null && m_Alertobject.Active);
            }
        }
        public static void Close()
        {
            
            if ((m_Alertobject != null))
            {
                // Removing with a new delegate works because delegates compare equal when they
                // wrap the same static method.
                m_Alertobject.ConnectEvent -= new EventHandler(m_Alertobject_ConnectEvent);
                m_Alertobject.DisconnectEvent -= new EventHandler(m_Alertobject_DisconnectEvent);
                m_Alertobject.Active = false;
                m_Alertobject = null;
            }
            isConnected = false;
            if (checker != null)
                checker.CloseTimer();
        }
        #endregion

        #region Global Event Handler

        public static event EventHandler CheckingConnctionStatus;
        public static event EventHandler OnConnected;
        public static event EventHandler OnDisconnected;

        #endregion
        
        #region IStatusUpdatable Members

        /// <summary>
        /// Runs on a thread-pool thread from the System.Threading timer, with param being the
        /// StatusChecker's AutoResetEvent. Handlers of CheckingConnctionStatus must marshal to the
        /// UI thread before touching controls.
        /// </summary>
        public void CheckUpdate(object param)
        {
            if (CheckingConnctionStatus != null)             
                CheckingConnctionStatus(param, null);            
        }
        #endregion
    }
}

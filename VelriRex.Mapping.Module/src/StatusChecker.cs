/*
 * Runs a repeating timer that calls the owner's CheckUpdate, passing an AutoResetEvent as the
 * timer state. The constructor starts the timer at once; StartTimer restarts it, ResetTimer
 * signals it, and CloseTimer stops it.
 */
using System.Threading;

namespace VelriRex.Mapping.Module
{
    public class StatusChecker
    {
        #region variables

        //Timer
        Timer stateTimer;
        AutoResetEvent autoEvent;
        IStatusUpdatable updatable;
       
        #endregion

        #region Constructor
        public StatusChecker(IStatusUpdatable owner)
        {
            updatable = owner;
            StartTimer();
        }
        #endregion

        #region public Methods

        public void StartTimer()
        {
            // Closing first disposes any earlier timer, so a restart never leaves two timers
            // calling CheckUpdate.
            CloseTimer();
            autoEvent = new AutoResetEvent(false);
            TimerCallback timerDelegate =
               new TimerCallback(updatable.CheckUpdate);
            //start after one second, and repeate after 1 second
            stateTimer = new Timer(timerDelegate, autoEvent, 1000, 1000);
        }

        public void ResetTimer()
        {
            // Set only signals the event handed to CheckUpdate and leaves the timer's schedule
            // unchanged. When there is no event, a new timer is started instead.
            if (autoEvent != null)
                autoEvent.Set();                    
            else
                StartTimer();
        }

        public void DisposeTimer()
        {
            if (stateTimer != null)
            {
                stateTimer.Dispose();
                autoEvent.Close();
            }
        }

        public void CloseTimer()
        {
            DisposeTimer();
            // Nulling both fields after disposal makes later CloseTimer or DisposeTimer calls do
            // nothing.
            stateTimer = null;
            autoEvent = null;           
        }
        #endregion
    }
}

/*
 * Tracks failed connection opens and suggests a retry delay. Delay is advised at five failures,
 * and the count resets once more than five minutes pass without a new failure.
 */
using System;

namespace VelriRex.Zenmezo.SolvetraPolling.DeviceConnection
{
  public class OpenConnectionFailureCounter
  {
    private DateTime LastFailureTime;
    private int FailCount;

    public OpenConnectionFailureCounter()
    {
      ResetCounter();
    }

    public void ResetCounter()
    {
      FailCount = 0;
      LastFailureTime = DateTime.MinValue;
    }

    public void FailedToOpenConnection()
    {
      FailCount++;
      LastFailureTime = DateTime.Now;
    }

    public bool NeedSomeDelayDueToPreviousConnectionFailure()
    {
      if ((DateTime.Now - LastFailureTime).TotalMinutes > 5)
      {
        ResetCounter();
      }

      if (FailCount < 5)
      {
        return false;
      }
      else
      {
        return true;
      }
    }

    public int GetSuggestedDelayInMiliSeconds()
    {
      // Adds 10 ms per full five failures, capped at 500: 12 failures give 20, and 250 or more
      // give 500.
      int DelayInMiliSeconds = (int)(10*Math.Floor((FailCount*1F)/5F));
      
      if (DelayInMiliSeconds > 500)
      {
        DelayInMiliSeconds = 500;  
      }

      return DelayInMiliSeconds;
    }
  }
}

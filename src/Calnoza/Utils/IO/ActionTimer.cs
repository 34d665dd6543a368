using System;
using System.Threading;

namespace Calnoza.Utils.IO
{
  // Runs an action every interval on a pool thread for as long as the ActionTimer is referenced;
  // exceptions from the action are dropped so the timer keeps running.
  public class ActionTimer
  {
    private readonly Timer _Timer;

    public ActionTimer(TimeSpan interval, Action action)
    {
      _Timer = new Timer(state =>
      {
        try
        {
          action();
        }
        catch (Exception)
        {
        }
      }, null, interval, interval);
    }
  }
}

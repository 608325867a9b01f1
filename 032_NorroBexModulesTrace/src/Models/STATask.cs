/*
 * Runs an action on a newly created STA thread and returns a task that completes when the action
 * returns, or faults with the exception the action threw.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorroBex.Modules.Trace.Models
{
    /// <summary>
    /// STAスレッドで処理を実行するタスク
    /// </summary>
    class STATask
    {
        public static Task Run(Action act)
        {
            var tcs = new TaskCompletionSource<bool>();
            var thread = new Thread(() =>
            {
                try
                {
                    act();
                    tcs.SetResult(true);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            // The apartment state has to be set before Start, because setting it on a running
            // thread throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return tcs.Task;
        }
    }
}

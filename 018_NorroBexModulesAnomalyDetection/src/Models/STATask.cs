/*
 * Runs a delegate on a new thread set to the single-threaded apartment (STA) and returns a Task
 * that carries its result or exception. The Action overload wraps the action so it returns true.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorroBex.Modules.AnomalyDetection.Models {
    class STATask {
        public static Task Run<T>(Func<T> func) {
            var tcs = new TaskCompletionSource<T>();
            var t = new Thread(() => {
                try { tcs.SetResult(func()); }
                catch (Exception e) { tcs.SetException(e); }
            });
            // The apartment state has to be set before Start, because it can't be changed once the
            // thread is running.
            t.SetApartmentState(ApartmentState.STA);
            t.Priority = ThreadPriority.Normal;
            t.Start();
            return tcs.Task;
        }

        public static Task Run(Action act) {
            // Reuses the generic overload. The result is a Task<bool> whose value is always true,
            // returned as a plain Task.
            return Run(() => {
                act();
                return true;
            });
        }
    }
}

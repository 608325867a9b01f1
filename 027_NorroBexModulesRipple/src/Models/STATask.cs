/*
 * Runs a delegate on a new STA thread and returns a task carrying its result or exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NorroBex.Modules.Ripple.Models {
    class STATask {
        public static Task Run<T>(Func<T> func) {
            var tcs = new TaskCompletionSource<T>();

            var thread = new Thread(() => {
                try {
                    tcs.SetResult(func());
                } catch (Exception e) {
                    tcs.SetException(e);
                }
            });
            // Must precede Start, after which setting apartment state throws.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Priority = ThreadPriority.Normal;
            thread.Start();

            return tcs.Task;
        }

        public static Task Run(Action act) {
            // Wraps the action so the generic overload runs it, completing with true.
            return Run(() => {
                act();
                return true;
            });
        }
    }
}

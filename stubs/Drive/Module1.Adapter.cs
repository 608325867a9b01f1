// Stand-in for the servo drive's native library: its calls back into the application's
// adapter (NorroBex.Functions.Adapter.FunctionServoAdapter) when the alarm monitor sees a new
// alarm on an axis. The adapter takes the address of an AlarmResetPara record as a 32-bit
// integer, so the calls are made only in a 32-bit process, and only once the application has
// given the adapter its container (StaticAdapterClass.Container).
using System;
using System.Runtime.InteropServices;
using System.Threading;

public static unsafe partial class Module1
{
    private const string AdapterAssembly = ", NorroBex.Functions.Adapter";

    /// <summary>
    /// Asks the adapter whether the safety option module's alarm dialog can open for the axis
    /// and, when it answers 1, has it open the dialog. Runs on a worker thread, as the
    /// library's own notices do.
    /// </summary>
    private static void NotifyAlarm(ushort axis)
    {
        Type adapterType = Type.GetType("NorroBex.Functions.Adapter.FunctionServoAdapter" + AdapterAssembly, false);
        Type staticType = Type.GetType("NorroBex.Functions.Adapter.StaticAdapterClass" + AdapterAssembly, false);
        if (adapterType == null || staticType == null || IntPtr.Size != 4 || staticType.GetProperty("Container").GetValue(null, null) == null)
        {
            return;
        }
        ThreadPool.QueueUserWorkItem(state =>
        {
            // AlarmResetPara, packed to 4: axis, count, 16 parameter numbers, 16 safety values
            // and 16 servo values (164 bytes). Only the axis is set for an alarm notice.
            IntPtr para = Marshal.AllocHGlobal(164);
            try
            {
                for (int i = 0; i < 164; i++)
                {
                    Marshal.WriteByte(para, i, 0);
                }
                Marshal.WriteInt16(para, 0, (short)axis);
                object adapter = Activator.CreateInstance(adapterType);
                object[] args = { para.ToInt32() };
                if ((uint)adapterType.GetMethod("MethodCanOpenSOMAlarmDlg").Invoke(adapter, args) == 1u)
                {
                    adapterType.GetMethod("MethodOpenSOMAlarmDlg").Invoke(adapter, args);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(para);
            }
        });
    }
}

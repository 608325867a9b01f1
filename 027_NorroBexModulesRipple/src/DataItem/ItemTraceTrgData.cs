namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// Trigger data per trace kind, kept with the trace conditions read from the servo.
    /// </summary>
    public class ItemTraceTrgData
    {
    }

    /// <summary>
    /// User parameters stored with a measured trace.
    /// </summary>
    public class ItemTraceUserPrmData
    {
    }
}

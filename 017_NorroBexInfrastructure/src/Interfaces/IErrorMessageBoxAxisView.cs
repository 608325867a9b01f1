namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// One axis row of the error dialog.
    /// </summary>
    public interface IErrorMessageBoxAxisView
    {
    }

    /// <summary>
    /// View model of one axis row of the error dialog; setting AxisCompornentId loads the row.
    /// </summary>
    public interface IErrorMessageBoxAxisViewModel
    {
        uint AxisCompornentId { get; set; }
    }

    /// <summary>
    /// View model shared by the progress controls.
    /// </summary>
    public interface IProgressControlViewModel
    {
        string ProcessMessage { get; set; }
    }
}

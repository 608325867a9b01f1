/*
 * Encoder password entry contract carrying ComponentId and MainWindow, and reporting whether OK
 * was pressed.
 */
namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    public interface IEncoderInputPasswordWindowViewModel
    {
        uint ComponentId { get; set; }

        uint MainWindow { get; set; }

        void ChangedPasswordBoxText();

        bool GetInputPasswordOKButtonClicked();
    }
}

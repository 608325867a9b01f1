/*
 * Wizard step contract. The Can* methods answer whether a button may act, and GetInitBtnState,
 * OnBack and OnNext return the button state the wizard shows.
 */
using NorroBex.Modules.Tuning.DataItem;

namespace NorroBex.Modules.Tuning.Interface
{
    public interface IWizardView
    {
        ItemWizardBtnState GetInitBtnState(bool btnInit = true);
        bool CanBack();
        ItemWizardBtnState OnBack();
        bool CanNext();
        ItemWizardBtnState OnNext();
        bool CanApply();
        void OnApply();
        bool CanCancel();
        void OnCancel();
        bool CanClose();
        void OnDengerNotes();
    }
}

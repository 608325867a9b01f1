/*
 * Wizard button behavior for a page that only shows content: Back, Next and Apply are never
 * available and their handlers return null or do nothing. Cancel and Close are always allowed.
 */
namespace NorroBex.Modules.Tuning.Controls
{
    using System.Windows;

    using NorroBex.Modules.Tuning.DataItem;

    /// <summary>
    /// 説明画面のIWizardView（ボタン操作のない表示だけの画面）
    /// </summary>
    public partial class ucDetailDescriptionViewModel
    {
        /// <summary>
        /// btnInit is ignored; only VisibilityCancel is set, so the other button state members keep
        /// their defaults.
        /// </summary>
        public ItemWizardBtnState GetInitBtnState(bool btnInit = true)
        {
            return new ItemWizardBtnState()
            {
                VisibilityCancel = Visibility.Collapsed,
            };
        }
        public bool CanBack()
        {
            return false;
        }
        public ItemWizardBtnState OnBack()
        {
            return null;
        }
        public bool CanNext()
        {
            return false;
        }
        public ItemWizardBtnState OnNext()
        {
            return null;
        }
        public bool CanApply()
        {
            return false;
        }
        public void OnApply()
        {
            // nop
        }
        public bool CanCancel()
        {
            return true;
        }
        public void OnCancel()
        {
            // nop
        }
        public bool CanClose()
        {
            return true;
        }
        public void OnDengerNotes()
        {
            // nop
        }
    }
}

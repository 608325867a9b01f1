/*
 * Carries the visibility of a wizard's close, back, next, apply and caution-note buttons, and the
 * apply button's text. A new instance shows only the close button. The others start Hidden, which
 * in WPF keeps their layout space, unlike Collapsed.
 */
using System.Windows;

namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemWizardBtnState
    {
        public Visibility VisibilityCancel { get; set; }        // 閉じるボタン表示
        public Visibility VisibilityBack { get; set; }          // 戻るボタン表示
        public Visibility VisibilityNext { get; set; }          // 次へボタン表示
        public Visibility VisibilityApply { get; set; }         // 適用ボタン表示
        public string BtnApplyName { get; set; }                // 適用ボタン文字
        public Visibility VisibilityDengerNotes { get; set; }   // 注意事項ボタン表示

        public ItemWizardBtnState()
        {
            VisibilityCancel = Visibility.Visible;
            VisibilityBack = Visibility.Hidden;
            VisibilityNext = Visibility.Hidden;
            VisibilityApply = Visibility.Hidden;
            BtnApplyName = string.Empty;
            VisibilityDengerNotes = Visibility.Hidden;
        }
    }
}

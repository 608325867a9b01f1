/*
 * Ties a wizard page number and the currently shown view number to that page's button state.
 * WizardBtnState starts null until it is assigned.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemWizardView
    {
        public int PageNo { get; set; }                         // ページ番号
        public int ViewNo { get; set; }                         // View番号(遷移している番号)
        public ItemWizardBtnState WizardBtnState { get; set; }  // スペックシートのボタン制御

        public ItemWizardView()
        {
        }
    }
}

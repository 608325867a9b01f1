/*
 * Dialog for editing the user-defined parameter groups held in a CustomizeSettingModel. After
 * every change, the group list box is refilled from the model, and the parameter list box then
 * shows the selected group's parameter numbers. The add and remove buttons change the model
 * directly and then refresh. OK only sets DialogResult to true, leaving the caller to act on the
 * edited model.
 */
using NorroBex.Infrastructure.Interfaces;
using System.Windows;

namespace NorroBex.Modules.Parameter.Controls
{
    /// <summary>
    /// ユーザー定義パラメータ設定ウィンドウ（グループ名とグループ毎のパラメータNo.）
    /// </summary>
    public partial class ucCustomizeSettingWindow : Window
    {
        private readonly CustomizeSettingModel _model;

        internal ucCustomizeSettingWindow(CustomizeSettingModel model)
        {
            _model = model;
            // DataContext is assigned before InitializeComponent, so bindings declared in the XAML
            // see the model as soon as they are created.
            DataContext = model;
            InitializeComponent();
            // Selects the first group on open, or none when the model has no groups.
            RefreshGroups(0);
        }

        /// <summary>グループ一覧の再表示</summary>
        private void RefreshGroups(int selectIndex)
        {
            // Resetting ItemsSource to null first forces the list box to re-read the list, even if
            // the model returns the same instance.
            _lbGroup.ItemsSource = null;
            _lbGroup.ItemsSource = _model.GetGroupNameList();
            // The requested index is clamped to the last item. Example: removing index 2 of 3
            // groups asks for 2, finds 2 items, and selects 1. An empty list selects -1.
            _lbGroup.SelectedIndex = (_lbGroup.Items.Count > selectIndex) ? selectIndex : _lbGroup.Items.Count - 1;
            RefreshGroupParams();
        }

        /// <summary>選択グループのパラメータNo.一覧の再表示</summary>
        private void RefreshGroupParams()
        {
            // Shows only each entry's No string; with no group selected, the list is cleared.
            _lbGroupParam.ItemsSource = (_lbGroup.SelectedIndex < 0) ? null : _model.GetParameterList(_lbGroup.SelectedIndex).ConvertAll(x => x.No);
        }

        private void Group_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            RefreshGroupParams();
        }

        private void AddGroup_Click(object sender, RoutedEventArgs e)
        {
            // 15グループまで
            if (string.IsNullOrWhiteSpace(_txtGroupName.Text) || _model.GetGroupNameList().Count >= ParameterCommon.CATEGORY_ID_CUSTOMIZE_COUNT_MAX)
            {
                return;
            }
            // The stored name is trimmed, although the emptiness check above ran on the untrimmed
            // text.
            _model.AddCustomGroup(_txtGroupName.Text.Trim());
            _txtGroupName.Text = string.Empty;
            // After adding, the last group in the refreshed list is selected.
            RefreshGroups(_model.GetGroupNameList().Count - 1);
        }

        private void RemoveGroup_Click(object sender, RoutedEventArgs e)
        {
            if (_lbGroup.SelectedIndex < 0)
            {
                return;
            }
            int index = _lbGroup.SelectedIndex;
            _model.RemoveAtCustomGroup(index);
            // Passing the removed index selects the group that moved into its place, or the new
            // last group when the last one was removed.
            RefreshGroups(index);
        }

        private void AddParam_Click(object sender, RoutedEventArgs e)
        {
            var param = _lbParam.SelectedItem as ItemParameterEditValue;
            if (_lbGroup.SelectedIndex < 0 || param == null)
            {
                return;
            }
            // The parameter ID is stored as four uppercase hex digits; for example, 0x1A3 becomes
            // "01A3".
            _model.AddParameterList(_lbGroup.SelectedIndex, new Ucs7ParameterInfoData { No = param.ParameterId.ToString("X4") });
            RefreshGroupParams();
        }

        private void RemoveParam_Click(object sender, RoutedEventArgs e)
        {
            if (_lbGroup.SelectedIndex < 0 || _lbGroupParam.SelectedItem == null)
            {
                return;
            }
            // Removal hands the model a new entry carrying only the selected number string.
            _model.RemoveParameterList(_lbGroup.SelectedIndex, new Ucs7ParameterInfoData { No = (string)_lbGroupParam.SelectedItem });
            RefreshGroupParams();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

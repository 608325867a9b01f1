/*
 * Holds an empty menu view model and a WPF value converter that turns a menu ID into a ToolTip.
 * The converter ignores the bound value and reads only ConverterParameter. While _resourceService
 * is null, GetToolTip returns a ToolTip with no content. Otherwise the ToolTip holds a vertical
 * StackPanel with a bold title TextBlock above a description TextBlock, both filled by the private
 * text helpers. Conversion runs one way only.
 */
using System;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System.Windows;

namespace NorroBex.Modules.IOSignal.ViewModels
{
    /// <summary>
    /// IOSignalメニューの表示に関する処理を記述するクラス
    /// </summary>
    public class IOSignalMenuViewModel
    {
        #region コンストラクタ

        public IOSignalMenuViewModel()
        {
        }

        #endregion
    }

    public class ToolTipConverter : System.Windows.Data.IValueConverter
    {
        IResourceService _resourceService;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be a boxed int; a string written in XAML or a null parameter
            // makes this cast throw.
            return GetToolTip((int)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Target-to-source conversion is not supported, so a TwoWay binding that writes back
            // throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ToolTip情報作成
        /// </summary>
        /// <param name="menuId">メニュー項目ID</param>
        /// <returns>ToolTip情報</returns>
        public object GetToolTip(int menuId)
        {
            System.Windows.Controls.ToolTip toolTip = new System.Windows.Controls.ToolTip();
            System.Windows.Controls.StackPanel toolTipPanel = new System.Windows.Controls.StackPanel();
            toolTipPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            // Returning here skips all content, so the tooltip shows nothing and the panel built
            // above is discarded.
            if (_resourceService == null)
            {
                return toolTip;
            }

            System.Windows.Controls.TextBlock tbTitle = new System.Windows.Controls.TextBlock();
            // Both helpers return String.Empty for every menuId, so the title and the description
            // are empty text.
            tbTitle.Text = GetToolTipTitle(menuId);
            tbTitle.FontWeight = FontWeights.Bold;
            toolTipPanel.Children.Add(tbTitle);

            System.Windows.Controls.TextBlock tbDescription = new System.Windows.Controls.TextBlock();
            tbDescription.Text = GetToolTipDescription(menuId);
            toolTipPanel.Children.Add(tbDescription);

            // The panel becomes the tooltip's single content, keeping the title and description
            // stacked vertically.
            toolTip.Content = toolTipPanel;

            return toolTip;
        }

        /// <summary>
        /// ToolTip用タイトル作成
        /// </summary>
        /// <param name="menuId">メニュー項目ID</param>
        /// <returns>ToolTip情報</returns>
        private String GetToolTipTitle(int menuId)
        {
            return String.Empty;
        }

        /// <summary>
        /// ToolTip用説明文作成
        /// </summary>
        /// <param name="menuId">メニュー項目ID</param>
        /// <returns>ToolTip情報</returns>
        private String GetToolTipDescription(int menuId)
        {
            return String.Empty;
        }

    }
}

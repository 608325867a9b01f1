/*
 * Builds WPF tooltips for the table editing menu. Bound to a TableEditMenuViewModel with an int
 * menu id as converter parameter, it returns a ToolTip holding a bold title above a description,
 * both looked up as localised resource strings. The resource service is borrowed from the first
 * bound menu view model and cached in the converter. Conversion only goes from the view model to
 * the tooltip.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.Interface;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace NorroBex.Modules.TableEdit.ViewModels
{
    /// <summary>
    /// The converter's only state is the cached resource service, so one instance can serve many
    /// bindings once that is set.
    /// </summary>
    public class ToolTipConverter : IValueConverter
    {
        private IResourceService _resourceService;

        /// <summary>
        /// コンバート
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //ツールチップの取得
            var obj = value as TableEditMenuViewModel;
            // Any other bound value, including null, yields no tooltip.
            if (obj == null)
            {
                return null;
            }

            if (_resourceService == null)
            {
                // Only the first view model's service is taken; later bindings reuse it even when
                // they come from another view model.
                _resourceService = obj._resourceService;
            }

            // parameter must be a boxed int; the cast throws InvalidCastException for a string,
            // such as a value written directly in XAML.
            return GetToolTip((int)parameter);
        }

        /// <summary>
        /// コンバートバック
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Tooltips are never written back to the view model.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ツールチップ取得(デバック済)
        /// </summary>
        /// <param name="menuId"></param>
        public object GetToolTip(int menuId)
        {
            //ツールチップ定義
            ToolTip toolTip = new ToolTip();

            //スタックパネル定義
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Vertical;

            // Without a resource service the tooltip is returned with no content, before the stack
            // panel is attached.
            if (_resourceService == null)
            {
                return toolTip;
            }

            //タイトル定義
            TextBlock tbTitle = new TextBlock();
            tbTitle.Text = GetToolTipTitle(menuId);
            tbTitle.FontWeight = FontWeights.Bold;
            stackPanel.Children.Add(tbTitle);

            //説明定義
            TextBlock tbDescription = new TextBlock();
            tbDescription.Text = GetToolTipDescription(menuId);
            stackPanel.Children.Add(tbDescription);

            // The title sits above the description because the stack panel is vertical.
            toolTip.Content = stackPanel;
            return toolTip;
        }

        /// <summary>
        /// タイトル取得
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        private string GetToolTipTitle(int menuId)
        {
            var title = string.Empty;
            
            // Each known menu id maps to the TOOLTIP_TITLE_ resource with the matching suffix, for
            // example 11 to TOOLTIP_TITLE_SERVO_ALL_READ. Any other id leaves the title empty, and
            // the tooltip then shows empty text blocks.
            switch (menuId)
            {
                case 11:
                    // Resources are looked up by the Properties.Resources base name and by a key
                    // name taken with nameof, so renaming a resource key fails at compile time
                    // rather than at lookup.
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_SERVO_ALL_READ));
                    break;
                case 21:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_SERVO_EDIT_WRITE));
                    break;
                case 22:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_SERVO_ALL_WRITE));
                    break;
                case 23:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_SERVO_FLASH_WRITE));
                    break;
                case 31:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_FILE_IMPORT_BASE));
                    break;
                case 32:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_FILE_EXPORT_BASE));
                    break;
                case 41:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_PROJECT_SAVE));
                    break;
                case 51:
                    title = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_TITLE_SERVO_INIT));
                    break;

            }
            return title;
        }

        /// <summary>
        /// 説明取得
        /// </summary>
        /// <param name="menuId"></param>
        /// <returns></returns>
        private string GetToolTipDescription(int menuId)
        {
            var description = string.Empty;

            // Uses the same id set as GetToolTipTitle with the TOOLTIP_DESCRIPTION_ keys. An id
            // added to only one of the two switches gets a tooltip with only a title or only a
            // description.
            switch (menuId)
            {
                case 11:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_SERVO_ALL_READ));
                    break;
                case 21:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_SERVO_EDIT_WRITE));
                    break;
                case 22:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE));
                    break;
                case 23:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_SERVO_FLASH_WRITE));
                    break;
                case 31:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_FILE_IMPORT_BASE));
                    break;
                case 32:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_FILE_EXPORT_BASE));
                    break;
                case 41:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_PROJECT_SAVE));
                    break;
                case 51:
                    description = _resourceService.GetResourceString(Properties.Resources.ResourceManager.BaseName, nameof(Properties.Resources.TOOLTIP_DESCRIPTION_SERVO_INIT));
                    break;

            }
            return description;
        }
    }
}

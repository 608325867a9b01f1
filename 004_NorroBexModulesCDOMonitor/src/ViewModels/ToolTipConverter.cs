/*
 * Converts a binding to a CDOMonitorMenuViewModel into a ToolTip for one menu button, with the
 * menu ID passed as the converter parameter. On the first suitable value it copies the resource
 * and interprocess services from the view model's public fields and keeps them. GetToolTip then
 * builds a vertical StackPanel holding a bold title and a description, both looked up as resource
 * strings keyed by the menu ID. Conversion works in one direction only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.CDOMonitor.ViewModels
{
    public class ToolTipConverter : IValueConverter
    {
        /// <summary>
        /// Filled from the first bound view model and never replaced, so a shared converter
        /// instance keeps the services it saw first.
        /// </summary>
        private IInterprocessComService _interprocComService = null;
        private IResourceService _resourceService = null;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, including null, yields no tooltip.
            var bindingValue = value as CDOMonitorMenuViewModel;
            if (bindingValue == null)
            {
                return null;
            }

            if (this._resourceService == null)
            {
                this._resourceService = bindingValue._resourceService;
            }

            if (this._interprocComService == null)
            {
                this._interprocComService = bindingValue._interprocComService;
            }

            // The parameter must be a boxed int; unboxing any other type, such as a string literal
            // from XAML, throws InvalidCastException.
            return this.GetToolTip((int)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that uses this converter must be one-way.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds a new ToolTip on every call. Without both services it returns an empty ToolTip,
        /// because the panel is attached only at the end.
        /// </summary>
        public object GetToolTip(int menuId)
        {
            ToolTip tooltip = new ToolTip();
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Vertical;

            if (this._resourceService == null)
            {
                return tooltip;
            }

            if (this._interprocComService == null)
            {
                return tooltip;
            }

            TextBlock title = new TextBlock();
            title.Text = this.GetToolTipTitle(menuId);
            title.FontWeight = FontWeights.Bold;
            panel.Children.Add(title);

            TextBlock description = new TextBlock();
            description.Text = this.GetToolTipDescription(menuId);
            panel.Children.Add(description);

            tooltip.Content = panel;
            return tooltip;
        }

        private string GetToolTipTitle(int menuId)
        {
            string title = string.Empty;
            // Case labels must be constants, so each TopMenuId member used here is a constant int.
            // An unknown ID falls to default and gives an empty title.
            switch (menuId)
            {
                //サーボメニューのみ
                case TopMenuId.ServoAllRead:
                    title = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_TITLE_SERVO_ALL_READ");
                    break;
                case TopMenuId.ServoAllReadBase:
                    title = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_TITLE_SERVO_ALL_READ_BASE");
                    break;
                case TopMenuId.ServoAllReadAllAxis:
                    title = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_TITLE_SERVO_ALL_READ_ALLAXIS");
                    break;

                //プロジェクトViewerメニューのみ
                case TopMenuId.FileExportExcel:
                    title = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_TITLE_FILE_EXPORT_EXCEL");
                    break;

                case TopMenuId.EditDelete:
                    title = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_TITLE_DEL_LIST");
                    break;
                default:
                    break;
            }
            return title;
        }

        private string GetToolTipDescription(int menuId)
        {
            string description = string.Empty;
            // Covers the same IDs as GetToolTipTitle with DESCRIPTION keys. An unknown ID leaves
            // the description TextBlock empty, while the panel still holds both blocks.
            switch (menuId)
            {
                //サーボメニューのみ
                case TopMenuId.ServoAllRead:
                    description = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_DESCRIPTION_SERVO_ALL_READ");
                    break;
                case TopMenuId.ServoAllReadBase:
                    description = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_BASE");
                    break;
                case TopMenuId.ServoAllReadAllAxis:
                    description = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_ALLAXIS");
                    break;

                //プロジェクトViewerメニューのみ
                case TopMenuId.FileExportExcel:
                    description = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_DESCRIPTION_FILE_EXPORT_EXCEL");
                    break;
                case TopMenuId.EditDelete:
                    description = this._resourceService.GetResourceString("NorroBex.Modules.CDOMonitor.Properties.Resources",
                        "TOOLTIP_DESCRIPTION_DEL_LIST");
                    break;

                default:
                    break;
            }
            return description;
        }
    }
}

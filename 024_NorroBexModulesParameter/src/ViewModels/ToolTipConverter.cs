/*
 * Turns a bound ParameterMenuViewModel plus an integer converter parameter into a WPF ToolTip: a
 * bold title line above a description line. Convert copies the resource and inter-process services
 * from the view model into fields the first time it finds them non-null, then passes the parameter
 * to GetToolTip. GetToolTip builds the control and asks GetToolTipTitle and GetToolTipDescription
 * for its two strings. Each of those maps the id to a resource key under one resource base name,
 * and for some ids chooses between two keys by the service's AppExecMode. Ids with no case give
 * empty texts, but the control is still built.
 */
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;


namespace NorroBex.Modules.Parameter.ViewModels
{
    /// <summary>
    /// Converter of ToolTip
    /// </summary>
    public class ToolTipConverter : IValueConverter
    {
        
        /// <summary>
        /// ResourceService
        /// </summary>
        IResourceService _resourceService;
        /// <summary>
        /// InterprocessCommunicationService
        /// </summary>
        IInterprocessComService _interprocComService;
   
        /// <summary>
        /// Bind to Converter
        /// </summary>
        /// <param name="value">binding value</param>
        /// <param name="targetType">Type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>result object</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // The binding source must be the view model itself, not one of its properties, because
            // the services are taken from it. The `as` cast yields null for any other type as well
            // as for a null value.
            ParameterMenuViewModel parameterMenuViewModel = value as ParameterMenuViewModel;
            if (parameterMenuViewModel == null)
            {
                // Returning null rather than an empty ToolTip leaves the target's tooltip unset.
                // This happens whenever the bound value is not a ParameterMenuViewModel, for
                // example while a DataContext is still unset.
                return null;
            }
            // Only an empty field is filled. Once set, the service from the first suitable view
            // model is kept, even if a later call passes a different view model whose service
            // differs.
            if (this._resourceService == null)
            {
                this._resourceService = parameterMenuViewModel._resourceService;
            }
            // This check is independent of the one above. If the view model supplies one service
            // but not the other, one field can be set while the other stays null. GetToolTip then
            // returns an empty tooltip, and the next Convert call tries again to fill the missing
            // field.
            if (this._interprocComService == null)
            {
                this._interprocComService = parameterMenuViewModel._interprocComService;
            }            
            // The parameter is unboxed straight to int. It must be a boxed Int32: a string such as
            // "11" supplied as a XAML ConverterParameter throws InvalidCastException, and a null
            // parameter throws NullReferenceException. Example: parameter 41 reaches GetToolTip as
            // menuId 41.
            return GetToolTip((int)parameter);
        }

        /// <summary>
        /// Convert back (not implemented)
        /// </summary>
        /// <param name="value">binding value</param>
        /// <param name="targetType">Type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>result object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must flow only from source to target. Any binding mode
            // that pushes a value back into the source would reach this line and raise the
            // exception.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Function to get the tooltip
        /// </summary>
        /// <param name="menuId">menu id</param>
        /// <returns>tooltip</returns>
        public object GetToolTip(int menuId)
        {
            // Every call creates a new ToolTip and panel, so no control instance is shared between
            // two binding targets or two conversions.
            ToolTip toolTip = new ToolTip();
            StackPanel tooltipContents = new StackPanel();
            // Vertical stacking puts the children in the order they are added: the first child
            // added is on top.
            tooltipContents.Orientation = Orientation.Vertical;
            // Both guards return the bare ToolTip with no Content. The panel created above is
            // simply discarded. This path is reached when GetToolTip is called directly, since it
            // is public, or when Convert could not fill both fields.
            if (this._resourceService == null)
            {
                return toolTip;
            }
            // The inter-process service is required even for ids whose lookup never reads the
            // mode. The same guard protects every id because the title and description switches
            // branch on it for several ids.
            if (this._interprocComService == null)
            {
                return toolTip;
            }

            // The title goes in first so that it sits above the description. Bold weight is the
            // only styling that sets the title apart from the description.
            TextBlock titleTextBlock = new TextBlock();
            titleTextBlock.Text = GetToolTipTitle(menuId);
            titleTextBlock.FontWeight = FontWeights.Bold;
            tooltipContents.Children.Add(titleTextBlock);
            // The description block gets default font weight. If the id has no description case,
            // its Text is the empty string, so the block is present but shows nothing.
            TextBlock descriptionTextBlock = new TextBlock();
            descriptionTextBlock.Text = GetToolTipDescription(menuId);
            tooltipContents.Children.Add(descriptionTextBlock);
            // Content is assigned only after both children are in the panel. The returned object
            // is the ToolTip control itself, typed as object so that Convert can return it to the
            // binding unchanged.
            toolTip.Content = tooltipContents;

            return toolTip;
        }

        /// <summary>
        /// Function to get the tooltip title
        /// </summary>
        /// <param name="menuId">menu ID</param>
        /// <returns>Title</returns>
        private string GetToolTipTitle(int menuId)
        {
            // Starting from an empty string means any id with no matching case returns "" instead
            // of null. The TextBlock then shows nothing.
            string toolTip = string.Empty;

            // Each case reads from the same resource base name and differs only in the key. Case
            // order does not matter, because C# cases cannot fall through and each id appears
            // once; the ids are not listed in numeric order, for example 23 comes after 28. To add
            // a menu entry, add a case here and a matching case in GetToolTipDescription.
            switch (menuId)
            {
                // Ids 11 through 17 each map to one fixed key, whatever the execution mode. The
                // _MPE variants for 15–17 are separate ids, not a mode-dependent branch.
                case 11:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_EDIT_READ");
                    break;
                case 12:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ");
                    break;
                case 13:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ_BASE");
                    break;
                case 14:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ_ALLAXIS");
                    break;
                case 15:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ_BASE_MPE");
                    break;
                case 16:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ_MPE");
                    break;
                case 17:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_READ_ALLAXIS_MPE");
                    break;
                case 21:
                    // Id 21 depends on the mode. With AppExecMode.Apc the title key carries the
                    // _MPE suffix; with any other mode it does not.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_EDIT_WRITE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_EDIT_WRITE");
                    }
                    break;
                // Id 1003 follows the same pattern as id 21. Apc mode selects the key ending in
                // _MPE, and every other mode selects the plain key.
                case 1003:
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_SINGLE_AXIS_EDIT_WRITE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_SINGLE_AXIS_EDIT_WRITE");
                    }
                    break;
                case 22:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE");
                    // For id 22 the if/else decides the final title. Apc mode yields
                    // TOOLTIP_TITLE_SERVO_ALL_WRITE_MPE, and every other mode yields
                    // TOOLTIP_TITLE_SERVO_ALL_WRITE.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE");
                    }
                    break;
                // Ids 24 through 28 do not check the mode. 26, 27 and 28 always use the _MPE keys,
                // so id 27 gives the same key that id 22 gives in Apc mode.
                case 24:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_BASE");
                    break;
                case 25:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_ALLAXIS");
                    break;
                case 26:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_BASE_MPE");
                    break;
                case 27:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_MPE");
                    break;
                case 28:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_WRITE_ALLAXIS_MPE");
                    break;
                // Id 23 is a single fixed key. It is placed after 28 in the source, which does not
                // affect matching.
                case 23:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_FLASH_WRITE");
                    break;
                // Ids 30–34 and 38 select fixed import-related keys, with no mode branch. Id 38 is
                // listed out of numeric order after 34.
                case 30:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORT_BASE");
                    break;
                case 31:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORT_USRS");
                    break;
                case 32:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORT_USR");
                    break;
                case 33:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORTWITHCONF_USRS");
                    break;
                case 34:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORTWITHCONF_USR");
                    break;
                case 38:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_IMPORT_CSV");
                    break;
                // Ids 35–37 and 39 select fixed export-related keys. Id 39 follows 37 in the
                // source because the cases are grouped, not sorted.
                case 35:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_EXPORT_BASE");
                    break;
                case 36:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_EXPORT_USRS");
                    break;
                case 37:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_EXPORT_EXCEL");
                    break;
                case 39:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_FILE_EXPORT_CSV");
                    break;
                // Worked example for id 41. When AppExecMode equals Apc, the key is
                // TOOLTIP_TITLE_PROJECT_SAVE_MPE. For any other mode value it is
                // TOOLTIP_TITLE_PROJECT_SAVE. The description switch branches the same way for
                // this id.
                case 41:
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PROJECT_SAVE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PROJECT_SAVE");
                    }
                    break;
                // Ids 42 through 46 map one-to-one onto fixed keys, with no mode check.
                case 42:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PARA_SAVELIST");
                    break;
                case 43:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PARAM_SAVE_BASE");
                    break;
                case 44:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PARAM_SAVE_SELECTCOLAXIS");
                    break;
                case 45:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PARAM_SAVE_ALLAXIS");
                    break;
                case 46:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SHOW_PROJECTFILE");
                    break;
                // Ids 50 and 51, and then 63–65, are fixed mappings. Ids 52 to 62 are not handled
                // in this run; the ones with cases appear further down.
                case 50:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_BASE");
                    break;
                case 51:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_INIT");
                    break;
                case 63:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PROFI_INIT_ALL");
                    break;
                case 64:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PROFI_INIT_PROFINET");
                    break;
                case 65:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_PROFI_BASE");
                    break;
                // Ids 55–57 are fixed. Id 58 always uses the key ending in _CTRL_MPE, even when
                // the mode is not Apc.
                case 55:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_BASE");
                    break;
                case 56:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_SERVO");
                    break;
                case 57:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_INIT");
                    break;
                case 58:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_OTHERAXIS_CTRL_MPE");
                    break;
                // Id 59 branches on the mode. Apc mode gives TOOLTIP_TITLE_COMPARE_OTHERAXIS_MPE,
                // and every other mode gives TOOLTIP_TITLE_COMPARE_OTHERAXIS.
                case 59:
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_OTHERAXIS_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_OTHERAXIS");
                    }
                    break;
                // Ids 60 and 66 are fixed keys. Id 66 sits here beside 60 rather than after 65.
                case 60:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_USRSFILE");
                    break;
                case 66:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COMPARE_PROJECTFILE");
                    break;
                // Ids 52 and 61 are fixed keys, listed after 66 in the source.
                case 52:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_AUTOREFPARAM_UPDATE");
                    break;
                case 61:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_DEL_LIST");
                    break;
                // Ids 72 through 76 each select one fixed key.
                case 72:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COPY_DISP_DIFF");
                    break;
                case 73:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COPY_DISP_ALL");
                    break;
                case 74:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COPY_ALLCHECK_ON");
                    break;
                case 75:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COPY_ALLCHECK_OFF");
                    break;
                case 76:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_COPY_PARAM");
                    break;
                // Id 71 is listed after 76. Ids 81 and 82 follow as fixed mappings.
                case 71:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SNAP_EXCEL");
                    break;
                case 81:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_END_COMPARE");
                    break;
                case 82:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SELECT_AXIS");
                    break;
                // Ids 100–102, 110–112 and 120–122 form three triples. In each triple, the ids
                // ending in 0, 1 and 2 select keys ending in _BASE, _SELECTCOLAXIS and _ALLAXIS.
                // For example, 121 selects TOOLTIP_TITLE_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS.
                case 100:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_READ_BASE");
                    break;
                case 101:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_READ_SELECTCOLAXIS");
                    break;
                case 102:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_READ_ALLAXIS");
                    break;
                case 110:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVOVAL_WRITE_TO_CTRLVAL_BASE");
                    break;
                case 111:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVOVAL_WRITE_TO_CTRLVAL_SELECTCOLAXIS");
                    break;
                case 112:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS");
                    break;
                case 120:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_WRITE_TO_SERVOVAL_BASE");
                    break;
                case 121:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS");
                    break;
                case 122:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS");
                    break;
                // Ids 131, 1005 and 1004 are fixed keys. 1005 is listed before 1004; like 1003,
                // these are outside the 1–131 range used by the other ids.
                case 131:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_VALUE_COPY");
                    break;
                case 1005:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_CUSTOMIZE");
                    break;
                case 1004:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_TITLE_SERVO_ALL_EDIT_WRITE");
                    break;
                // Any other id, including 0, negatives and values such as 18 or 29, falls through
                // to here. The title stays empty.
                default:
                    break;
            }

            // The string is returned exactly as the resource service gave it. This method adds no
            // fallback of its own.
            return toolTip;
        }

        /// <summary>
        /// Function to get the tooltip description
        /// </summary>
        /// <param name="menuId">menu id</param>
        /// <returns>Description</returns>
        private string GetToolTipDescription(int menuId)
        {
            // Same empty-string default as the title lookup. For an unknown id, the tooltip has an
            // empty bold line and an empty description line.
            string toolTip = string.Empty;

            // This switch handles the same set of ids as GetToolTipTitle. It uses the
            // TOOLTIP_DESCRIPTION_ counterpart of each key, except for 21 and 1004. If an id is
            // added to only one of the two methods, that id shows one empty line.
            switch (menuId)
            {
                case 11:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_EDIT_READ");
                    break;
                case 12:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ");
                    break;
                case 13:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_BASE");
                    break;
                case 14:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_ALLAXIS");
                    break;
                case 15:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_BASE_MPE");
                    break;
                case 16:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_MPE");
                    break;
                case 17:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_READ_ALLAXIS_MPE");
                    break;
                // The description for id 21 does not read the mode: it always uses
                // TOOLTIP_DESCRIPTION_ALL_SERVO_EDIT_WRITE. The title for the same id does branch
                // on Apc, so only the title changes with the mode.
                case 21:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_ALL_SERVO_EDIT_WRITE");
                    break;
                case 1003:
                    // Id 1003 is mode-dependent here, as in the title switch. Apc mode selects the
                    // key with the _MPE suffix.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_SINGLE_AXIS_EDIT_WRITE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_SINGLE_AXIS_EDIT_WRITE");
                    }
                    break;
                case 22:
                    // Id 22 selects TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_MPE in Apc mode and the
                    // unsuffixed key otherwise. This matches how the title for 22 resolves.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE");
                    }
                    break;
                // Ids 24–28 mirror the title cases. 26–28 always use their _MPE keys without
                // checking the mode.
                case 24:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_BASE");
                    break;
                case 25:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_ALLAXIS");
                    break;
                case 26:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_BASE_MPE");
                    break;
                case 27:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_MPE");
                    break;
                case 28:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_ALL_WRITE_ALLAXIS_MPE");
                    break;
                case 23:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_FLASH_WRITE");
                    break;
                case 30:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORT_BASE");
                    break;
                case 31:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORT_USRS");
                    break;
                case 32:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORT_USR");
                    break;
                case 33:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORTWITHCONF_USRS");
                    break;
                case 34:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORTWITHCONF_USR");
                    break;
                case 38:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_IMPORT_CSV");
                    break;
                case 35:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_EXPORT_BASE");
                    break;
                case 36:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_EXPORT_USRS");
                    break;
                case 37:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_EXPORT_EXCEL");
                    break;
                case 39:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_FILE_EXPORT_CSV");
                    break;
                case 41:
                    // Id 41 branches on Apc exactly as its title does. Both lines of the tooltip
                    // therefore switch between the _MPE and plain keys together.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PROJECT_SAVE_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PROJECT_SAVE");
                    }

                    break;
                case 42:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PARA_SAVELIST");
                    break;
                case 43:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PARAM_SAVE_BASE");
                    break;
                case 44:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PARAM_SAVE_SELECTCOLAXIS");
                    break;
                case 45:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PARAM_SAVE_ALLAXIS");
                    break;
                case 46:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SHOW_PROJECTFILE");
                    break;
                case 50:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_BASE");
                    break;
                case 51:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVO_INIT");
                    break;
                case 63:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PROFI_INIT_ALL");
                    break;
                case 64:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PROFI_INIT_PROFINET");
                    break;
                case 65:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_PROFI_BASE");
                    break;
                case 55:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_BASE");
                    break;
                case 56:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_SERVO");
                    break;
                case 57:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_INIT");
                    break;
                // Id 58 always uses the _CTRL_MPE description key, matching its title case.
                case 58:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_OTHERAXIS_CTRL_MPE");
                    break;
                case 59:
                    // Id 59 mirrors the title: Apc mode adds the _MPE suffix to the key.
                    if (this._interprocComService.AppExecMode == AppExecMode.Apc)
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_OTHERAXIS_MPE");
                    }
                    else
                    {
                        toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_OTHERAXIS");
                    }
                    break;
                case 60:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_USRSFILE");
                    break;
                case 66:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COMPARE_PROJECTFILE");
                    break;
                case 52:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_AUTOREFPARAM_UPDATE");
                    break;
                case 61:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_DEL_LIST");
                    break;
                case 72:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COPY_DISP_DIFF");
                    break;
                case 73:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COPY_DISP_ALL");
                    break;
                case 74:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COPY_ALLCHECK_ON");
                    break;
                case 75:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COPY_ALLCHECK_OFF");
                    break;
                case 76:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_COPY_PARAM");
                    break;
                case 71:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SNAP_EXCEL");
                    break;
                case 81:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_END_COMPARE");
                    break;
                case 82:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SELECT_AXIS");
                    break;
                // The three triples mirror the title triples. Ids ending in 0, 1 and 2 map to the
                // _BASE, _SELECTCOLAXIS and _ALLAXIS description keys.
                case 100:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_READ_BASE");
                    break;
                case 101:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_READ_SELECTCOLAXIS");
                    break;
                case 102:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_READ_ALLAXIS");
                    break;
                case 110:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVOVAL_WRITE_TO_CTRLVAL_BASE");
                    break;
                case 111:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVOVAL_WRITE_TO_CTRLVAL_SELECTCOLAXIS");
                    break;
                case 112:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_SERVOVAL_WRITE_TO_CTRLVAL_ALLAXIS");
                    break;
                case 120:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_WRITE_TO_SERVOVAL_BASE");
                    break;
                case 121:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_WRITE_TO_SERVOVAL_SELECTCOLAXIS");
                    break;
                case 122:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CTRLVAL_WRITE_TO_SERVOVAL_ALLAXIS");
                    break;
                case 131:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_VALUE_COPY");
                    break;
                case 1005:
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "TOOLTIP_DESCRIPTION_CUSTOMIZE");
                    break;
                case 1004:
                    // The key for id 1004 does not use the TOOLTIP_DESCRIPTION_ prefix that the
                    // other cases share. Renaming or searching resources by that prefix will miss
                    // it.
                    toolTip = this._resourceService.GetResourceString("NorroBex.Modules.Parameter.Properties.Resources", "PROCESSINGCONFIRM_TYPEDESCRIPTION_SERVO_EDIT_WRITE_ALLAXIS");                   
                    break;
                // Unmatched ids keep the empty string set at the top of the method.
                default:
                    break;
            }

            // The result goes straight into the description TextBlock in GetToolTip.
            return toolTip;
        }

    }
}

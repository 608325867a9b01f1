/*
 * A drop-down grid cell editor that lists the supplied strings, turns off the input method editor
 * and opens its list as soon as it is loaded. The Loaded handler opens the list, and the Unloaded
 * handler detaches both handlers, so the automatic opening happens on the first load only.
 */
using System.Collections.Generic;
using C1.WPF.FlexGrid;
using System.Windows.Controls;
using System.Windows;
using NorroBex.Modules.SafetyRelated.DataItem;
using System.Windows.Input;


namespace NorroBex.Modules.SafetyRelated.ParaGridCellFactorys
{
    public class ParaGridAxisDecEditCells : C1.WPF.FlexGrid.C1FlexComboBox
    {
        public ParaGridAxisDecEditCells(List<string> list, ItemParameterEditValue rowdat, bool refUnitSelectedFlg)
        {
            string sSize = (rowdat.Size * 2).ToString();
             
            this.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            this.Padding = new System.Windows.Thickness(3, 0, 0, 0);
            
            this.IsDropDownEnabled = true;
            // With the input method off, keystrokes arrive as plain characters rather than IME
            // composition text.
            this.SetValue(InputMethod.IsInputMethodEnabledProperty, false);

            this.DropDownItems = list;

            this.Loaded += new RoutedEventHandler(ParaGridAxisDecEditCells_Loaded);
            this.Unloaded += new RoutedEventHandler(ParaGridAxisDecEditCells_Unloaded);
        }

        void ParaGridAxisDecEditCells_Unloaded(object sender, RoutedEventArgs e)
        {
            // Once these handlers are removed, re-inserting the same instance will not reopen the
            // list.
            this.Loaded -= new RoutedEventHandler(ParaGridAxisDecEditCells_Loaded);
            this.Unloaded -= new RoutedEventHandler(ParaGridAxisDecEditCells_Unloaded);
        }

        void ParaGridAxisDecEditCells_Loaded(object sender, RoutedEventArgs e)
        {
            // The check avoids setting the property again when the list is already open.
            if (!this.IsDroppedDown)
            {
                this.IsDroppedDown = true;
            }
        }
    }
}

/*
 * Holds a cursor's chosen colour and the list of colours it may pick from, raising change
 * notifications through Prism's BindableBase so bound views update.
 */
using Microsoft.Practices.Prism.Mvvm;
using System.Windows.Media;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemCursorInfo : BindableBase
    {
        public ItemCursorInfo()
        {
            // Copies the items of TraceCommon.SELECT_COLORS into a new list, so adding or removing
            // entries here leaves that source list unchanged, though the brush objects themselves
            // are shared.
            SelectBrushes = new System.Collections.Generic.List<SolidColorBrush>(TraceCommon.SELECT_COLORS);
        }

        /// <summary>
        /// Transparent is the starting value until a colour is chosen.
        /// </summary>
        private SolidColorBrush _Color = Brushes.Transparent;
        /// <summary>
        /// 選択している色
        /// </summary>
        public SolidColorBrush Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                this.SetProperty(ref this._Color, value);
            }
        }

        private System.Collections.Generic.List<System.Windows.Media.SolidColorBrush> _SelectBrushes;
        /// <summary>
        /// 選択できる色
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Media.SolidColorBrush> SelectBrushes
        {
            get
            {
                return this._SelectBrushes;
            }
            set
            {
                this.SetProperty(ref this._SelectBrushes, value);
            }
        }
    }
}

/*
 * Header cell made of one centered TextBlock, whose text is exposed as NmText. Selecting switches
 * the panel's background, and that of an optional Border held in Tag, between the selected and
 * normal brushes. It also flips the text between black and white. Both brushes are static, so each
 * constructor call replaces them for every instance, and later selection changes use the most
 * recently passed pair.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NorroBex.Modules.CDOMonitor.ParaGridCellFactorys
{
    public class ParaGridControllerValHeaderCells : StackPanel
    {
        /// <summary>
        /// Shared by all instances and written by every constructor call.
        /// </summary>
        public static Brush _SelectBackGround { get; set; }
        public static Brush _NormalBackGround { get; set; }
        TextBlock _Nm = new TextBlock();

        /// <summary>
        /// The default is false, and the callback runs only on a change, so a new cell keeps an
        /// unset background until Selecting first changes.
        /// </summary>
        public static readonly DependencyProperty SelectingProperty = DependencyProperty.Register("Selecting", typeof(bool), typeof(ParaGridControllerValHeaderCells), new PropertyMetadata(false, SelectingBackChanged));

        public bool Selecting
        {
            get { return (bool)GetValue(SelectingProperty); }
            set { SetValue(SelectingProperty, value); }
        }
        /// <summary>
        /// 色を変更
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ParaGridControllerValHeaderCells ctrl = d as ParaGridControllerValHeaderCells;           
            var selctFlg = (bool)e.NewValue;
            //ヘッダー
            Border svTarget=ctrl.Tag as Border;
            if (selctFlg)
            {
               //親
                ctrl.Background = _SelectBackGround;
                ctrl._Nm.Foreground = Brushes.Black;
               if(svTarget!=null)
                {
                    svTarget.Background = _SelectBackGround;
                }
            }
            else
            {
               ctrl.Background = _NormalBackGround;
                ctrl._Nm.Foreground = Brushes.White;
                if (svTarget != null)
                {
                    svTarget.Background = _NormalBackGround;
                }
            }
        }
       public string NmText{
            get { return _Nm.Text; }
            set { _Nm.Text = value; }
        }
       public ParaGridControllerValHeaderCells(Brush slct,Brush Normal)
        {
            // These assignments replace the brushes of every existing header cell as well.
            _SelectBackGround = slct;
            _NormalBackGround = Normal;
            _Nm.VerticalAlignment = VerticalAlignment.Center;
            _Nm.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Nm.TextAlignment =TextAlignment.Center;
            _Nm.Foreground = Brushes.White;
            _Nm.Margin = new Thickness(0, 2, 0, 0);

            this.Children.Add(_Nm);
        }
    }
}

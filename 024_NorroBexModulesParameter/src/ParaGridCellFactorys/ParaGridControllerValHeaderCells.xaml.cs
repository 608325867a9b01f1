/*
 * Header cell for a value column: a StackPanel holding one centred TextBlock whose text is read
 * and written through NmText. Setting Selecting switches the panel background between two brushes,
 * flips the text between black and white, and paints the Border stored in Tag, if there is one,
 * with the same brush. The two brushes are static, so every instance shares them, and each new
 * instance's constructor replaces them for all existing headers.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using C1.WPF.FlexGrid;

namespace NorroBex.Modules.Parameter.ParaGridCellFactorys
{
    /// <summary>
    /// ParaGridControllerValHeaderCells.xaml の相互作用ロジック
    /// </summary>
    public partial class ParaGridControllerValHeaderCells : StackPanel
    {
        /// <summary>
        /// The default is false and the callback runs only on a change, so the panel gets no
        /// background until Selecting first becomes true.
        /// </summary>
        public static readonly DependencyProperty SelectingProperty =
            DependencyProperty.Register(
              "Selecting",
              typeof(bool),
              typeof(ParaGridControllerValHeaderCells),
              new PropertyMetadata(false, new PropertyChangedCallback(SelectingBackChanged)));

        private TextBlock _Nm;
        static public Brush _SelectBackGround { get; set; }
        static public Brush _NormalBackGround { get; set; }

        public bool Selecting
        {
            get { return (bool)GetValue(SelectingProperty); }
            set { SetValue(SelectingProperty, value); }
        }

        private static void SelectingBackChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var c = d as ParaGridControllerValHeaderCells;
            var value = (bool)e.NewValue;

            // Tag may hold a Border that is recoloured together with this panel; any other Tag
            // value is ignored.
            var col = c.Tag as Border;

            if (value)
            {
                c.Background = _SelectBackGround;
                c._Nm.Foreground = Brushes.Black;

                if (col != null)
                {
                    col.Background = _SelectBackGround;
                }
            }
            else
            {
                c.Background = _NormalBackGround;
                c._Nm.Foreground = Brushes.White;

                if (col != null)
                {
                    col.Background = _NormalBackGround;
                }
            }
        }

        public string NmText
        {
            set
            {
                _Nm.Text = value;
            }
            get
            {
                return _Nm.Text;
            }
        }

        public ParaGridControllerValHeaderCells(System.Windows.Media.Brush slct, System.Windows.Media.Brush Normal)
        {
            _SelectBackGround = slct;
            _NormalBackGround = Normal;

            // The TextBlock is built in code and is the panel's only child; NmText depends on it,
            // so NmText is usable only after construction.
            _Nm = new System.Windows.Controls.TextBlock();
            _Nm.VerticalAlignment = VerticalAlignment.Center;
            _Nm.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Nm.TextAlignment = TextAlignment.Center;
            _Nm.Foreground = Brushes.White;
            _Nm.Margin = new Thickness(0,2,0,0);

            this.Children.Add(_Nm);
        }
    }
}

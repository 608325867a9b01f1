/*
 * Builds a grid cell that shows up to three small icons side by side, chosen from the bit flags in
 * the row's ItemMonDisp.ControlKind. The constructor reads the row's data item and picks a
 * picture, or none, for each of three fixed slots. It then adds three equally sized Image children
 * in a fixed order and calls BindCell. Pictures come from GetImageSource, which loads them from
 * the module's Images resources. MonitorGridBaseCell creates one of these for each ControlKindNm
 * cell.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using C1.WPF.FlexGrid;

using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Views;
using NorroBex.Modules.Monitor.Models;


namespace NorroBex.Modules.Monitor.MonGridCellFactorys
{
    /// <summary>
    /// 状態表示セルFactory
    /// </summary>
    class MonControlCell : StackPanel
    {
        /// <summary>
        /// Every icon is forced to 25 by 12 units. With Stretch.Fill below, the picture is scaled
        /// to that box whatever its own aspect ratio.
        /// </summary>
        private const double _dbIWidth  = 25;
        private const double _dbIHeight = 12;

        /// <summary>
        /// Slot pictures stay null when their flag bit is clear. An Image with a null Source still
        /// keeps its 25 by 12 box, so the other icons do not shift.
        /// </summary>
        private ImageSource _imgSrcI;  //制御対象I
        private ImageSource _imgSrcS;  //制御対象S
        private ImageSource _imgSrcT;  //制御対象T
        /// <summary>
        /// Margin of 1 on every side, so adjacent icons end up 2 units apart.
        /// </summary>
        private Thickness   _tick      = new System.Windows.Thickness(1);
        
        /// <summary>
        /// Gets or sets the name of the bind.
        /// </summary>
        /// <value>
        /// The name of the bind.
        /// </value>
        public string BindNm { get; set; }

        /// <summary>
        /// Rows the specified value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public virtual Row Row
        {
            set
            {
                BindCell(value.DataItem);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MonControlCell(C1.WPF.FlexGrid.Row row)
        {
            int ctrlKind = 0;

            //表示項目のデータを取り出す
            ItemMonDisp dataItem = row.DataItem as ItemMonDisp;

            //ControlKindを取り出す
            if (dataItem != null)
            {
                ctrlKind = dataItem.ControlKind;
            }
            else
            {
                // Rows whose item is not an ItemMonDisp return here. The panel is left empty, with
                // default orientation and no BindCell call.
                return;
            }

            //確認
            if ((ctrlKind & 4)   > 0)
            {
                // Bit 4 fills the first slot, bit 2 the second and bit 1 the third. For example,
                // ControlKind 6 (binary 110) shows the position and speed icons and leaves the
                // torque slot blank, while ControlKind 1 shows only the torque icon at the right
                // end.
                _imgSrcI = GetImageSource("Control_Position.png");
            }
            else
            {
                _imgSrcI = null;
            }
            if ((ctrlKind & 2) > 0)
            {
                _imgSrcS = GetImageSource("Control_Speed.png");
            }
            else
            {
                _imgSrcS = null;
            }
            if ((ctrlKind & 1) > 0)
            {
                _imgSrcT = GetImageSource("Control_Torque.png");
            }
            else
            {
                _imgSrcT = null;
            }

            // Horizontal stacking keeps the slot order I, S, T from left to right, and centring
            // places the group in the middle of the cell.
            this.Orientation         = System.Windows.Controls.Orientation.Horizontal;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            Image icon1 = new Image();
            icon1.Source              = _imgSrcI;
            icon1.Width               = _dbIWidth;
            icon1.Height              = _dbIHeight;
            icon1.VerticalAlignment   = System.Windows.VerticalAlignment.Center;
            icon1.Stretch             = System.Windows.Media.Stretch.Fill;
            icon1.Margin              = _tick;
            // Inserting at indexes 0, 1 and 2 into an empty Children collection gives the same
            // order as Add.
            this.Children.Insert(0, icon1);                           

            Image icon2 = new Image();
            icon2.Source              = _imgSrcS;
            icon2.Width               = _dbIWidth;
            icon2.Height              = _dbIHeight;
            icon2.VerticalAlignment   = System.Windows.VerticalAlignment.Center;
            icon2.Stretch             = System.Windows.Media.Stretch.Fill;
            icon2.Margin              = _tick;
            this.Children.Insert(1, icon2);                           

            Image icon3 = new Image();
            icon3.Source              = _imgSrcT;
            icon3.Width               = _dbIWidth;
            icon3.Height              = _dbIHeight; 
            icon3.VerticalAlignment   = System.Windows.VerticalAlignment.Center;
            icon3.Stretch             = System.Windows.Media.Stretch.Fill;
            icon3.Margin              = _tick;
            this.Children.Insert(2, icon3);

            //Cellを更新する
            BindCell(row.DataItem);
        }


        private void BindCell(object dataItem)
        {
            Binding bindVal = new Binding(this.BindNm);
            bindVal.Source  = dataItem;
        }

        /// <summary>
        /// Gets the image source.
        /// </summary>
        /// <param name="imageName">Name of the image.</param>
        /// <returns></returns>
        public static ImageSource GetImageSource(string imageName)
        {
            // A new converter is made on every call. The pack URI points at the Images folder of
            // the NorroBex.Modules.Monitor assembly, so imageName must be a file compiled as a
            // resource there.
            ImageSourceConverter imgConv = new ImageSourceConverter();
            string path = @"pack://application:,,,/NorroBex.Modules.Monitor;component/Images/" + imageName;
            return (ImageSource)imgConv.ConvertFromString(path);
        }

    }
}

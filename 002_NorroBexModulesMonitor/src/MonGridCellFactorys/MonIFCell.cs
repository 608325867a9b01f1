/*
 * Builds a grid cell that shows one icon standing for the row's ItemMonDisp.IfKind value. The
 * constructor maps IfKind 0 through 6 to one of seven JPG pictures and loads it through
 * GetImageSource from the module's Images resources. It places the picture in a single 25 by 12
 * Image centred in the panel, using the same sizing and margin as MonControlCell.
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
    /// 表示セルFACTORY
    /// </summary>
    class MonIFCell : StackPanel
    {
        private const double _dbIWidth  = 25;
        private const double _dbIHeight = 12;

        /// <summary>
        /// Picture for the single slot. It stays null for any IfKind outside 0–6.
        /// </summary>
        private ImageSource _imgSrcIF;
        private Thickness   _tick       = new System.Windows.Thickness(1);
        
        /// <summary>
        /// Gets or sets the name of the bind.
        /// </summary>
        /// <value></value>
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
        public MonIFCell(C1.WPF.FlexGrid.Row row)
        {
            int ifKind = 0;

            //表示項目のデータを取り出す
            ItemMonDisp dataItem = row.DataItem as ItemMonDisp;

            //IfKindを取り出す
            if (dataItem != null)
            {
                ifKind = dataItem.IfKind;
            }
            else
            {
                // Rows whose item is not an ItemMonDisp leave the panel empty, with no image
                // child.
                return;
            }

            //確認
            if (ifKind == 0)
            {
                // Each value from 0 to 6 has its own file. For example, IfKind 3 loads IF_EC.JPG,
                // while 7 or -1 falls through to a null source.
                _imgSrcIF = GetImageSource("IF_ST.JPG");
            }
            else if (ifKind == 1)
            {
                _imgSrcIF = GetImageSource("IF_AP.JPG");
            } 
            else if (ifKind == 2)
            {
                _imgSrcIF = GetImageSource("IF_OP.JPG");
            }
            else if (ifKind == 3)
            {
                _imgSrcIF = GetImageSource("IF_EC.JPG");
            }
            else if (ifKind == 4)
            {
                _imgSrcIF = GetImageSource("IF_M2.JPG");
            }
            else if (ifKind == 5)
            {
                _imgSrcIF = GetImageSource("IF_M3.JPG");
            }
            else if (ifKind == 6)
            {
                _imgSrcIF = GetImageSource("IF_PR.JPG");
            }
            else
            {
                // An unknown kind still gets an Image below, so the cell keeps its width but shows
                // nothing.
                _imgSrcIF = null;
            }

            this.Orientation         = System.Windows.Controls.Orientation.Horizontal;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            Image icon1 = new Image();
            icon1.Source              = _imgSrcIF;
            icon1.Width               = _dbIWidth;
            icon1.Height              = _dbIHeight;
            icon1.VerticalAlignment   = System.Windows.VerticalAlignment.Center;
            // Fill stretches every JPG to exactly 25 by 12, whatever its own proportions.
            icon1.Stretch             = System.Windows.Media.Stretch.Fill;
            icon1.Margin              = _tick;
            this.Children.Insert(0, icon1);                           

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
            ImageSourceConverter imgConv = new ImageSourceConverter();
            // The pack URI resolves imageName inside the Images folder of the
            // NorroBex.Modules.Monitor assembly, so the name must match a resource file there.
            string path = @"pack://application:,,,/NorroBex.Modules.Monitor;component/Images/" + imageName;
            return (ImageSource)imgConv.ConvertFromString(path);
        }
    }
}

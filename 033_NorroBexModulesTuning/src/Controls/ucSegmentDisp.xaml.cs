/*
 * Code-behind for the ucSegmentDisp user control; its constructor only loads the XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// UcSegmentDisp.xaml の相互作用ロジック
    /// </summary>
    public partial class ucSegmentDisp : UserControl
    {


        public ucSegmentDisp()
        {
            InitializeComponent();

        }

    }
}

/*
 * Code-behind for the ucSegmentDisp user control; its constructor only loads the XAML-defined
 * content through InitializeComponent.
 */
using NorroBex.Modules.SystemTuning.Interfaces;
using System.Windows;
using System.Windows.Controls;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// ucSegmentDisp.xaml の相互作用ロジック
    /// </summary>
    public partial class ucSegmentDisp : UserControl
    {
        public ucSegmentDisp()
        {
            InitializeComponent();
        }
    }
}

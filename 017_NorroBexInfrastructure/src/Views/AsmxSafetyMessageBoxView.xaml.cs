/*
 * Code-behind for the ASMX safety message box window, which only loads its XAML.
 */
using System.Windows;

namespace NorroBex.Infrastructure.Views
{
    /// <summary>
    /// AsmxSafetyMessageBoxView.xaml の相互作用ロジック
    /// </summary>
    public partial class AsmxSafetyMessageBoxView : Window
    {
        public AsmxSafetyMessageBoxView()
        {
            InitializeComponent();
        }
    }
}

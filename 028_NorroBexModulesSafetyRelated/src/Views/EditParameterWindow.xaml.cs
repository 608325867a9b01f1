/*
 * Hosts a frame that switches between parameter-group pages depending on which radio button is
 * checked. The constructor opens the safety-related servo page first, and RadioButton_Checked
 * later replaces the frame's Source with the page mapped to the checked button. Several buttons
 * share one page, and the window keeps no state of its own beyond the frame's current page.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace NorroBex.Modules.SafetyRelated.Views
{
    /// <summary>
    /// EditParameterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class EditParameterWindow : Window
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditParameterWindow()
        {
            // The frame is created by InitializeComponent, so its Source can only be set after
            // this call.
            InitializeComponent();
            Uri uri = new Uri("ParameterGroupViews/SafetyRelatedServoParameterPage.xaml", UriKind.Relative);
            frame.Source = uri;
        }

        /// <summary>
        /// ボタンクリック時にパラメータ選択FLAG確認後にパラメータ編集フレーム内容を表示
        /// </summary>
        /// <param name="sender">選択したパラメータボタン情報</param>
        /// <param name="e">イベント情報</param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // フレーム対象を取得
            RadioButton _targetButton = sender as RadioButton;
            // 対象フレームの描画する
            if (_targetButton.Equals(SafetyReletedServoParamButton))
            {
                // Each branch compares the sender with a named button by reference; a button that
                // matches no branch leaves the current page in place.
                Uri uri = new Uri("ParameterGroupViews/SafetyRelatedServoParameterPage.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(DigitalInputOutputButton))
            {
                Uri uri = new Uri("ParameterGroupViews/DigitalInputOutputPage.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(SafetyFeeldBusButton))
            {
                Uri uri = new Uri("ParameterGroupViews/SafetyFeeldBusPage.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(EncoderRelatedButton))
            {
                Uri uri = new Uri("ParameterGroupViews/EncoderRelatedPage.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(SafetyFeatureButton) || _targetButton.Equals(UserUnitButton))
            {
                // UserUnitButton has no page of its own and shows the same safety feature page.
                Uri uri = new Uri("ParameterGroupViews/SafetyFeaturePage.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(SLOT1Button) || 
                _targetButton.Equals(SLOT2Button) ||
                _targetButton.Equals(SLOT3Button) ||
                _targetButton.Equals(SLOT4Button) ||
                _targetButton.Equals(SLOT5Button) ||
                _targetButton.Equals(SLOT6Button) ||
                _targetButton.Equals(SLOT7Button) ||
                _targetButton.Equals(SLOT8Button) ||
                _targetButton.Equals(SLOT9Button))
            {
                // All nine slot buttons, SLOT1 through SLOT9, load one shared page, while SLOT10
                // gets a separate page below.
                Uri uri = new Uri("ParameterGroupViews/SLOT1_9.xaml", UriKind.Relative);
                frame.Source = uri;
            }
            else if (_targetButton.Equals(SLOT10Button))
            {
                Uri uri = new Uri("ParameterGroupViews/SLOT10.xaml", UriKind.Relative);
                frame.Source = uri;
            }
        }
    }
}

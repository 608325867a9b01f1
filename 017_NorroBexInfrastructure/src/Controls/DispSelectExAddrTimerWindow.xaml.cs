/*
 * Shows a window that closes itself once a given interval has passed after it loads.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace NorroBex.Infrastructure.Controls
{
    /// <summary>
    /// 選択中のサブアドレスを一定時間表示するウィンドウ（時間経過で自動的に閉じる）
    /// </summary>
    public partial class DispSelectExAddrTimerWindow : Window
    {
        private readonly DispatcherTimer _timer;

        /// <param name="intervalMilliseconds">表示時間（ミリ秒）</param>
        public DispSelectExAddrTimerWindow(double intervalMilliseconds)
        {
            InitializeComponent();
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(intervalMilliseconds) };
            // Stopping first keeps the timer from firing again after the window has closed.
            _timer.Tick += (s, e) => { _timer.Stop(); Close(); };
            // Starting on Loaded rather than in the constructor counts the interval from when the
            // window appears, e.g. closing 2000 ms after it loads.
            Loaded += (s, e) => _timer.Start();
        }
    }
}

/*
 * Holds the state that a progress display binds to: a message, three nested progress levels
 * (servo, axis and parameter), visibility strings and a cancel command. Each level has a count and
 * an index. Setting an index while its count is positive turns the index into a whole-number
 * percentage for a bar; for servo and axis it also builds an "index / count" label. Reaching the
 * last axis advances the servo index and clears the parameter count, so callers set counts before
 * indices and step through axes inside each servo. Every change goes through Prism's SetProperty,
 * which raises PropertyChanged only when the new value differs from the old one.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DispatcherFrame = System.Windows.Threading.DispatcherFrame;
using Dispatcher = System.Windows.Threading.Dispatcher;
using DispatcherPriority = System.Windows.Threading.DispatcherPriority;
using Microsoft.Practices.Prism.Mvvm;

namespace SWDBJoin64.Controls
{
    public class ProgressControlViewModel : BindableBase, Interfaces.IProgressControlViewModel
    {
        public ProgressControlViewModel()
        {
        }

        #region Define

        /// <summary>
        /// 現在値/最大値の表示書式
        /// </summary>
        private const string _MARK = " / ";

        #endregion

        #region Parameter
        /// <summary>
        /// ダミーパラメータ
        /// </summary>
        private string _dumy;

        /// <summary>
        /// アニメーション動画パス
        /// </summary>
        private string _typeImageAviPath;

        /// <summary>
        /// アニメーションオブジェクト
        /// </summary>
        private MediaElement _typeImageMediaElement;

        /// <summary>
        /// 進行メッセージ
        /// </summary>
        private string _processMessage = string.Empty;

        /// <summary>
        /// 対象サーボ名称
        /// </summary>
        private string _servoName = string.Empty;

        /// <summary>
        /// サーボモータID
        /// </summary>
        private uint _servoId;

        /// <summary>
        /// サーボモータ数
        /// </summary>
        private int _servoCount;

        /// <summary>
        /// サーボインデックス
        /// </summary>
        private int _servoindex;

        /// <summary>
        /// サーボ進捗バーValue
        /// </summary>
        private int _servoValue;

        /// <summary>
        /// サーボ現在値/最大値表示
        /// </summary>
        private string _servoPNumber;

        /// <summary>
        /// 対象軸名称
        /// </summary>
        private string _axisName = string.Empty;

        /// <summary>
        /// 軸ID
        /// </summary>
        private uint _axisId;

        /// <summary>
        /// 軸数
        /// </summary>
        private int _axiscount;

        /// <summary>
        /// 軸インデックス
        /// </summary>
        private int _axisindex;

        /// <summary>
        /// 軸現在値/最大値表示
        /// </summary>
        private string _axisPNumber;

        /// <summary>
        /// 軸進捗バーValue
        /// </summary>
        private int _axisValue;

        /// <summary>
        /// パラメータ名称
        /// </summary>
        private string _paramName = string.Empty;

        /// <summary>
        /// パラメータ数
        /// </summary>
        private int _paramCount;

        /// <summary>
        /// パラメータインデックス
        /// </summary>
        private int _paramIndex;

        /// <summary>
        /// パラメータ進捗バーValue
        /// </summary>
        private int _paramValue;

        /// <summary>
        /// 軸表示フラグ
        /// </summary>
        private bool _axisVisible;
        /// <summary>
        /// Stored as a string rather than a Visibility value. It starts collapsed and changes only
        /// through the AxisVisible setter.
        /// </summary>
        private string _axisVisibility = "Collapsed";

        /// <summary>
        /// パラメータ表示フラグ
        /// </summary>
        private bool _paramVisible;
        private string _paramVisibility = "Collapsed";

        /// <summary>
        /// キャンセル処理表示フラグ
        /// </summary>
        private bool _cancelVisible;
        private string _cancelVisibility = "Collapsed";

        /// <summary>
        /// キャンセルボタンコマンド
        /// </summary>
        private ICommand _cancelCommand;

        /// <summary>
        /// Flipped by DummySub on each call, so Dumy always receives a different value and
        /// SetProperty always raises a notification.
        /// </summary>
        private bool _bdumy;

        #endregion

        /// <summary>
        /// Holds no real data; writing a new string to it only serves to raise PropertyChanged (see
        /// DummySub and RefreshUI).
        /// </summary>
        public string Dumy
        {
            set { SetProperty(ref _dumy, value); }
            get { return _dumy; }
        }

        public string TypeImageAviPath
        {
            set { SetProperty(ref _typeImageAviPath, value); }
            get { return _typeImageAviPath; }
        }

        public MediaElement TypeImageMediaElement
        {
            set { SetProperty(ref _typeImageMediaElement, value); }
            get { return _typeImageMediaElement; }
        }

        public string ProcessMessage
        {
            get { return _processMessage; }
            set { SetProperty(ref _processMessage, value); }
        }
        public string ServoName
        {
            get { return _servoName; }
            set { SetProperty(ref _servoName, value); }
        }
        public uint ServoId
        {
            set { SetProperty(ref _servoId, value); }
            get { return _servoId; }
        }
        public int ServoCount
        {
            set 
            {
                SetProperty(ref _servoCount, value);
                // Rebuilds the label from the current index but leaves ServoValue unchanged, so
                // the bar percentage changes only on the next ServoIndex write.
                ServoPNumber = _servoindex.ToString() + _MARK + _servoCount.ToString();
            }
            get { return _servoCount; }

        }
        public int ServoIndex
        {
            set 
            {
                // With a zero or negative count, the percentage and label are left untouched,
                // which also prevents a division by zero; the index is still stored below.
                if (ServoCount > 0)
                {
                    int value100 = value * 100;
                    int count = _servoCount;
                    // Integer division truncates the result: index 3 of count 8 gives 300 / 8 =
                    // 37, and the label reads "3 / 8".
                    ServoValue = value100 / count;
                    ServoPNumber = value.ToString() + _MARK + count.ToString();
                }
                // The index field is written after the derived values, so handlers that react to
                // ServoValue or ServoPNumber still see the old ServoIndex.
                SetProperty(ref _servoindex, value);
            }
            get { return _servoindex; }
        }
        public int ServoValue
        {
            get { return _servoValue; }
            set { SetProperty(ref _servoValue, value); }
        }
        public string ServoPNumber
        {
            set { SetProperty(ref _servoPNumber, value); }
            get { return _servoPNumber; }
        }
        public string AxisName
        {
            get { return _axisName; }
            set
            {
                SetProperty(ref _axisName, value);
            }
        }
        public uint AxisId
        {
            get { return _axisId; }
            set
            {
                SetProperty(ref _axisId, value);
            }
        }
        public int AxisCount
        {
            set 
            {
                SetProperty(ref _axiscount, value);
                // As with ServoCount, only the label is refreshed here; AxisValue is recalculated
                // on the next AxisIndex write.
                AxisPNumber = _axisindex.ToString() + _MARK + _axiscount.ToString();
            }
            get { return _axiscount; }
        }

        public int AxisIndex
        {
            set 
            {
                if (AxisCount > 0)
                {
                    int value100 = value * 100;
                    int count = _axiscount;
                    // For example, index 1 of count 4 gives AxisValue 25 and the label "1 / 4".
                    AxisValue = value100 / count;
                    AxisPNumber = value.ToString() + _MARK + count.ToString();
                }

                SetProperty(ref _axisindex, value);

                // A nonzero index at or past the count marks the last axis as finished. This moves
                // the servo forward by one, which recomputes the servo bar, and resets ParamCount.
                // Example: with AxisCount 2, setting AxisIndex to 2 gives AxisValue 100 and adds 1
                // to ServoIndex. With AxisCount 0, any nonzero index also advances the servo.
                if(value != 0 &&  AxisCount <= value)
                {
                    ServoIndex += 1;
                    // While ParamCount is 0, later ParamIndex writes leave ParamValue unchanged
                    // until a new count is set.
                    ParamCount = 0;
                }
            }
            get { return _axisindex; }
        }
        public string AxisPNumber
        {
            get { return _axisPNumber; }
            set { SetProperty(ref _axisPNumber, value); }
        }
        public int AxisValue
        {
            get { return _axisValue; }
            set { SetProperty(ref _axisValue, value); }
        }
        public string ParamName
        {
            get { return _paramName; }
            set { SetProperty(ref _paramName, value); }
        }
        public int ParamCount
        {
            set 
            {
                SetProperty(ref _paramCount, value);
            }
            get { return _paramCount; }
        }
        public int ParamIndex
        {
            set 
            {
                // Unlike the other two levels, parameters get no "index / count" label, only the
                // percentage; for example, 5 of 20 gives 25.
                if (ParamCount > 0)
                {
                    int value100 = value * 100;
                    int count = _paramCount;
                    ParamValue = value100 / count;
                }
                SetProperty(ref _paramIndex, value);
            }
            get { return _paramIndex; }
        }
        public int ParamValue
        {
            get { return _paramValue; }
            set { SetProperty(ref _paramValue, value); }
        }

        public string AxisVisibility
        {
            get{ return _axisVisibility; }
            // The setter is private, so the view-facing string can change only through
            // AxisVisible.
            private set { SetProperty(ref _axisVisibility, value); }
        }
        public bool AxisVisible
        {
            get { return _axisVisible; }
            set
            {
                // Only the string is updated; the view binds to the text "Visible" or "Collapsed".
                AxisVisibility = value ? "Visible" : "Collapsed";
            }
        }
        public string ParamVisibility
        {
            get { return _paramVisibility; }
            private set { SetProperty(ref _paramVisibility, value); }
        }
        public bool ParamVisible
        {
            get { return _paramVisible; }
            set
            {
                ParamVisibility = value ? "Visible" : "Collapsed";
            }
        }
        public string CancelVisibility
        {
            get { return _cancelVisibility; }
            private set { SetProperty(ref _cancelVisibility, value); }
        }
        public bool CancelVisible
        {
            get { return _cancelVisible; }
            set
            {
                CancelVisibility = value ? "Visible" : "Collapsed";
            }
        }
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            set { SetProperty(ref _cancelCommand, value); }
        }


        /// <summary>
        /// The signature matches the System.Timers elapsed event. DoEvents is run through Task.Run
        /// and awaited inside this async void handler.
        /// </summary>
        private async void Timer_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            //DoEvents()メソッドを実行
            await Task.Run(() =>
            {
                DoEvents();
            });
        }

        /// <summary>
        /// Invoke at Background priority blocks until the dispatcher of the calling thread has run
        /// DummySub, after any queued work of higher priority. A nested DispatcherFrame is then
        /// pushed. The ExitFrame callback, queued just before at Send priority, clears the frame's
        /// Continue flag, so PushFrame returns once the queue reaches that callback.
        /// </summary>
        private void DoEvents()
        {
            //以下のメソッドでPriority.Background以上の優先度のすべての
            //処理を実行する
            Dispatcher.CurrentDispatcher.Invoke(
                new Action(DummySub),
                DispatcherPriority.Background,
                new object[] { });

            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(
                DispatcherPriority.Send,
                new DispatcherOperationCallback(ExitFrame),
                frame);
            // Blocks this call until ExitFrame sets Continue to false.
            Dispatcher.PushFrame(frame);
        }

        private void DummySub()
        {
            _bdumy = !_bdumy;
            Dumy = _bdumy.ToString();
        }

        /// <summary>
        /// Callback for the frame pushed in DoEvents. Its argument must be a DispatcherFrame;
        /// stopping that frame lets PushFrame return.
        /// </summary>
        public object ExitFrame(object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }
        /// <summary>
        /// Writes the flag's text to Dumy and returns an already completed true task. Passing the
        /// same bool twice in a row raises no second notification, because SetProperty ignores
        /// equal values.
        /// </summary>
        public Task<bool> RefreshUI(bool dumy)
        {
            Dumy = dumy.ToString();
            return Task.FromResult(true);
        }
    }
}

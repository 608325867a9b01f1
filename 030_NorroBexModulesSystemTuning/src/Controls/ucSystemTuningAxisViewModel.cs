/*
 * Backs one row of the axis selection dialog and relays its state both ways over the event
 * aggregator. When the user changes the check, the change is published as
 * SelectionAxisFromParentEvent and then passed to the optional ChangeCheckboxCommand.
 * SelectionAxisFromChildEvent messages for this row's component ID come back and set master
 * status, enablement, message text and color, and finally the check itself.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Events;

namespace NorroBex.Modules.SystemTuning.Controls
{
    /// <summary>
    /// 軸選択ダイアログの1軸分の行のViewModel。チェックの変更を子画面(マスター軸選択)へ通知し、
    /// 子画面からのマスター/従属の表示を受け取る。
    /// </summary>
    public class ucSystemTuningAxisViewModel : BindableBase, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private bool _disposed = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンテナ</param>
        /// <param name="axis">選択軸の情報</param>
        public ucSystemTuningAxisViewModel(IUnityContainer container, ItemSelectionAxis axis)
        {
            _eventAggregator = container.Resolve<IEventAggregator>();
            CompornentId = axis.CompornentId;
            AxisNm = axis.AxisNm;
            ServoNm = axis.ServoNm;
            // Passing true keeps a strong reference to the handler, so the aggregator holds this
            // row until Dispose unsubscribes.
            _eventAggregator.GetEvent<SelectionAxisFromChildEvent>().Subscribe(ChangeFromChild, true);
        }

        /// <summary>
        /// チェックボックス変更時に実行するコマンド（引数 SelectionAxisEventArgs）
        /// </summary>
        public ICommand ChangeCheckboxCommand { get; set; }

        public uint CompornentId { get; private set; }

        public string AxisNm { get; private set; }

        public string ServoNm { get; private set; }

        private bool _isCheck = false;
        /// <summary>
        /// 選択状態。変更は子画面へ通知する。
        /// </summary>
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                // SetProperty returns false for an unchanged value, so setting the current state
                // again publishes nothing and runs no command.
                if (!SetProperty(ref _isCheck, value))
                {
                    return;
                }
                // One argument object, carrying this row's component ID and the new state, goes to
                // both the event and the command.
                SelectionAxisEventArgs arg = new SelectionAxisEventArgs() { CompornentId = CompornentId, SelectFlg = value };
                _eventAggregator.GetEvent<SelectionAxisFromParentEvent>().Publish(arg);
                if (ChangeCheckboxCommand != null)
                {
                    ChangeCheckboxCommand.Execute(arg);
                }
            }
        }

        private bool _checkEnabled = true;
        public bool CheckEnabled
        {
            get { return _checkEnabled; }
            set { SetProperty(ref _checkEnabled, value); }
        }

        /// <summary>
        /// マスター軸（チェックを外せない）
        /// </summary>
        public bool IsMaster { get; set; }

        private Visibility _visibilityMessageRegion = Visibility.Collapsed;
        public Visibility VisibilityMessageRegion
        {
            get { return _visibilityMessageRegion; }
            set { SetProperty(ref _visibilityMessageRegion, value); }
        }

        private string _messageText = string.Empty;
        public string MessageText
        {
            get { return _messageText; }
            set { SetProperty(ref _messageText, value); }
        }

        private Brush _messageColor = Brushes.Black;
        public Brush MessageColor
        {
            get { return _messageColor; }
            set { SetProperty(ref _messageColor, value); }
        }

        /// <summary>
        /// 子画面(マスター軸選択)からの通知
        /// </summary>
        private void ChangeFromChild(SelectionAxisEventArgs arg)
        {
            // Every row receives every child message; the ID filter lets only the matching row
            // react, and a null message is ignored.
            if (arg == null || arg.CompornentId != CompornentId)
            {
                return;
            }
            // Master means the child disabled the checkbox, so after a message IsMaster and
            // CheckEnabled are always opposite.
            IsMaster = !arg.CheckBoxEnabeld;
            CheckEnabled = arg.CheckBoxEnabeld;
            MessageText = arg.MessageText;
            // Only the Master key maps to red; any other value gives black.
            MessageColor = (arg.ItemMessageColor == SelectionAxisMessageCtrlColol.Master) ? Brushes.Red : Brushes.Black;
            // The check is set last, so its publish and command see the updated master and
            // enablement state; a changed selection is published again to
            // SelectionAxisFromParentEvent.
            IsCheck = arg.SelectFlg;
        }

        /// <summary>
        /// 子画面からの通知の購読を解除する
        /// </summary>
        public void Dispose()
        {
            // Makes Dispose idempotent; a second call does nothing.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            _eventAggregator.GetEvent<SelectionAxisFromChildEvent>().Unsubscribe(ChangeFromChild);
        }
    }
}

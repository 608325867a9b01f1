/*
 * Popup content that shows a real-time inertia estimate read from the servo function service next
 * to the inertia value to be applied. SetInit reads the parameter info and the current value from
 * the wizard data model, builds a one-item segment display bounded by the parameter range, and
 * starts a one-second DispatcherTimer that refreshes the estimate. Reflect copies the shown
 * estimate into InertiaValue. Edit opens an ucInertiaEditViewModel popup in RealtimeEstimated mode
 * and takes its text back on OK. Apply writes InertiaValue to the data model. Closing asks for
 * confirmation of unapplied changes and then publishes a tuning guide event; Dispose stops the
 * timer.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Views.AutoAdjust;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using System.Windows.Forms;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.Views;
using System.Collections.ObjectModel;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.DataItem;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Logging;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    public class ucRealTimeEstimateViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        #region Public Properties

        /// <summary>
        /// The docked tuning view; OnEdit uses its Parent to find which window should own the edit
        /// popup.
        /// </summary>
        private TuningMainView _main;
        private readonly IResourceService _resourceService;
        /// <summary>
        /// Filled by reference from the data model and reset by OnApply; PopupClose compares it
        /// with InertiaValue to detect an unapplied change.
        /// </summary>
        public uint m_inertiaValue = 0;   // 自動調整結果の総慣量値

        // Prm情報
        public EvlavanServoPRMINFO m_prmInfo = new EvlavanServoPRMINFO() { };
        /// <summary>
        /// Created in SetInit with Send priority and a one-second interval; Dispose stops it and
        /// detaches the tick handler.
        /// </summary>
        private DispatcherTimer m_Timer;
        /// <summary>
        /// OkボダンFlag
        /// </summary>
        public bool IsOk = false;

        #region Notify Property

        /// <summary>
        /// Popup Close Command
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Popup window
        /// </summary>
        public Window ParentPopWindow { get; set; }

        /// <summary>
        /// Inertia value 
        /// </summary>
        private int _InertiaValue;
        /// <summary>
        /// The value Apply writes; it is set by SetInit, OnReflect and OnEdit.
        /// </summary>
        public int InertiaValue
        {
            get { return _InertiaValue; }
            set { SetProperty(ref _InertiaValue, value); }
        }

        /// <summary>
        /// Unit
        /// </summary>
        private string _unit = string.Empty;
        public string unit
        {
            get { return _unit; }
            set { SetProperty(ref _unit, value); }
        }

        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;
        public ushort m_axisIndex = 0;

        /// <summary>
        /// FF object list
        /// </summary>
        private ObservableCollection<ItemSegmentDispSource> _FFSource = new ObservableCollection<ItemSegmentDispSource>();
        /// <summary>
        /// Holds exactly one item built in SetInit; the timer and OnReflect index it as
        /// FFSource[0], so it must not be emptied.
        /// </summary>
        public ObservableCollection<ItemSegmentDispSource> FFSource
        {
            get
            {
                return _FFSource;
            }
            set
            {
                SetProperty(ref _FFSource, value, "FFSource");
            }
        }

        #endregion

        #region Command Property

        #region Apply

        private DelegateCommand _CommandApply;
        /// <summary>
        /// Executing Command to Apply
        /// </summary>
        public ICommand CommandApply
        {
            get
            {
                if (this._CommandApply == null) this._CommandApply = new DelegateCommand(OnApply);
                return this._CommandApply;
            }
        }

        #endregion

        #region Cancel

        private DelegateCommand _CommandCancel;
        /// <summary>
        /// Executing Command to Cancel
        /// </summary>
        public ICommand CommandCancel
        {
            get
            {
                if (this._CommandCancel == null) this._CommandCancel = new DelegateCommand(OnCancel);
                return this._CommandCancel;
            }
        }

        #endregion

        #region Edit

        private DelegateCommand _CommandEdit;
        /// <summary>
        /// Executing Command to Edit
        /// </summary>
        public ICommand CommandEdit
        {
            get
            {
                if (this._CommandEdit == null) this._CommandEdit = new DelegateCommand(OnEdit);
                return this._CommandEdit;
            }
        }

        #endregion

        #region Reflect

        private DelegateCommand _CommandReflect;
        /// <summary>
        /// Executing Command to Reflect
        /// </summary>
        public ICommand CommandReflect
        {
            get
            {
                if (this._CommandReflect == null) this._CommandReflect = new DelegateCommand(OnReflect);
                return this._CommandReflect;
            }
        }
        #endregion

        #endregion


        #endregion

        // UCリソースキー
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";
        #region コンストラクタ

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">unity container.</param>
        ///<param name="AxisCompID">Axis CompID </param> 
        public ucRealTimeEstimateViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, TuningMainView mainView)
        {
            // Nothing starts until SetInit; mainView must be the view hosting the tuning screen,
            // because OnEdit reads its Parent.
            m_container = container;
            m_resourceService = m_container.Resolve<IResourceService>();
            m_functionServo = m_container.Resolve<IFunctionServo>();
            m_msgboxService = m_container.Resolve<IMessageBoxService>();
            m_errorService = m_container.Resolve<IErrorService>();
            _resourceService = m_container.Resolve<IResourceService>();
            _eventAggregator = m_container.Resolve<IEventAggregator>();
            _componentService = m_container.Resolve<IComponentService>();
            this._main = mainView;

            m_AxisCompID = axisCompID;
            m_DataModel = dataM;
        }
        #endregion

        #region public method

        /// <summary>
        /// Set initial
        /// </summary>
        public void SetInit(TextBlock txt)
        {
            uint inertia = 0;
            // If the parameter info cannot be read, no display item, timer or axis index is set
            // up, and FFSource stays empty.
            if (!GetInertiaPrmInfo())
            {
                return;
            }

            unit = "[" + m_prmInfo.unit + "]";

            // FF get integer length 
            ItemSegmentDispSource item = new ItemSegmentDispSource();
            ObservableCollection<ItemSegmentDispSource> listData = new ObservableCollection<ItemSegmentDispSource>();
            item.SegmentValue = 0;
            // MinValue is filled from the parameter min and MaxValue from the parameter max.
            item.MinValue = (uint)m_prmInfo.min;
            item.MaxValue = (uint)m_prmInfo.max;
            item.IsBlinkMode = false;
            listData.Add(item);

            // Setting null first makes the binding see two changes, so the display is rebuilt from
            // the new list.
            FFSource = null;
            FFSource = listData;

            // 暫定値を取得
            GetRealtimeEstimateValue(ref inertia);
            // The first estimate is read immediately, so the display is filled before the first
            // timer tick one second later.
            FFSource[0].OnDisp = true;
            FFSource[0].SegmentValue = inertia;

            // The applied value starts from the data model's stored value, not the estimate: a
            // stored 1200 with an estimate of 1350 shows 1200 until Reflect.
            InertiaValue = (int)m_inertiaValue;
            IsOk = false;

            // Send priority places the ticks ahead of other queued dispatcher work on the
            // dispatcher of the thread that runs SetInit.
            m_Timer = new DispatcherTimer(DispatcherPriority.Send);
            m_Timer.Interval = TimeSpan.FromSeconds(1);
            m_Timer.Tick += M_Timer_Tick;
            m_Timer.Start();

            // 軸インデックス取得
            var comp = _componentService.GetComponent(m_AxisCompID);
            m_axisIndex = (ushort)(comp.GetAxisIndex());
        }

        /// <summary>
        /// Timer event 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Timer_Tick(object sender, EventArgs e)
        {
            // Each tick overwrites the displayed estimate; if the monitor read leaves value
            // untouched, 0 is shown.
            uint inertia = 0;
            // 暫定値を取得
            GetRealtimeEstimateValue(ref inertia);
            FFSource[0].OnDisp = true;
            FFSource[0].SegmentValue = inertia;
        }

        /// <summary>
        /// Get inertia prm info
        /// </summary>
        /// <returns></returns>
        private bool GetInertiaPrmInfo()
        {
            // m_inertiaValue is passed by ref, so the data model writes the current value straight
            // into the baseline field.
            m_prmInfo = new EvlavanServoPRMINFO() { };
            return m_DataModel.GetInertiaPrmInfo(ref this.m_prmInfo, ref this.m_inertiaValue);
        }

        /// <summary>
        /// Get realtime estimate value
        /// </summary>
        /// <param name="value"></param>
        public void GetRealtimeEstimateValue(ref uint value)
        {
            // Reads one fixed monitor item for the axis component and writes it into value by
            // reference.
            m_functionServo.YeAdvTune2GetMonValFromFixedIDIF(m_AxisCompID,
                (uint)ServoItemFixedMon.FIXEDMONID_12_Rt_EstimateJ_old, ref value);
        }

        /// <summary>
        /// Set inertia value
        /// </summary>
        /// <returns></returns>
        public bool SetInertiaValue()
        {
            // InertiaValue is cast to uint and written together with the parameter info loaded in
            // SetInit.
            return m_DataModel.SetInertiaValue(m_prmInfo, (uint)InertiaValue);
        }
        #endregion

        #region Private Methods
        private void OnApply()
        {
            // Setting IsOk and syncing the baseline both keep PopupClose from asking; here Apply
            // writes regardless of any mode.
            IsOk = true;
            m_inertiaValue = (uint)InertiaValue;

            // データモデルに値を設定
            SetInertiaValue();

            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }
        private void OnCancel()
        {
            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IPopupContents; when
        /// the user declines, it returns true before any event is published.
        /// </summary>
        bool IPopupContents.PopupClose()
        {
            string label = string.Empty;
            bool bRet = false;


                // Comparing uint with int promotes both sides to long, so 1200 and 1200 are equal,
                // and a negative InertiaValue never matches.
                if (!IsOk && m_inertiaValue != InertiaValue)
                {
                    // エディット画面に切り替えるか確認メッセージを表示する
                    label = string.Format(
                                   m_resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK"),
                                   m_resourceService.GetResourceString(_resxName, "TITLE_REALTIME_ESTIMATED"));

                    DialogResult ret = m_msgboxService.ShowMsg(label, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (ret != System.Windows.Forms.DialogResult.OK)
                    {
                        bRet = true;
                        return bRet;
                    }
                }

            // 推定の画面の終了イベント
            FuncMessageTuningGuideArgs arg = new FuncMessageTuningGuideArgs();
            // The event carries the Execute state, this axis index, function ID 999 and the normal
            // exit result, and it is sent only when closing goes ahead.
            arg.usExecState = (ushort)DefineTypes._guideTuningFuncState.Execute;
            arg.unAxisNo = m_axisIndex;
            arg.nFuncID = 999;            
					arg.nResult = Define.SMB_EXIT_NORMAL;

            _eventAggregator.GetEvent<FuncMessageTuningGuideEvents>().Publish(arg);

            return bRet;
        }

        /// <summary>
        /// Reflect button
        /// </summary>
        private void OnReflect()
        {
            // 推定値反映ボタンがクリックされたらオートチューニングのアシスト画面に値を反映
            this.InertiaValue = (int)this.FFSource[0].SegmentValue;
        }

        /// <summary>
        /// Edit button 
        /// </summary>
        private void OnEdit()
        {
            // 総慣量編集ボダンがクリックされたら編集画面に切り替える
            string label = _resourceService.GetResourceString(_resxName, "TITLE_EDIT");

            // The nested view model runs in RealtimeEstimated mode, so its Apply does not write to
            // the data model; this method reads the result instead.
            ucInertiaEditViewModel IEvm = new ucInertiaEditViewModel(m_container, m_AxisCompID, m_DataModel, (int)InertiaEditType.RealtimeEstimated);
            ucInertiaEditView iev = new ucInertiaEditView(IEvm);
            IEvm.SetInit(iev.uiNumTxtInertia);
            // The text box is filled after SetInit, so editing starts from this popup's current
            // value rather than the stored one.
            iev.uiNumTxtInertia.Text = this.InertiaValue.ToString();

            // The using block disposes the popup window once the modal dialog has returned.
            using (ucPopupBaseWindow uiform = new ucPopupBaseWindow(label, iev, m_container, false))
            {
                Window _wind = null;

                // オーナーを取得
                _wind = System.Windows.Application.Current.MainWindow;
                // When the tuning view sits in an AvalonDock DockingManager, each floating window
                // is searched for an anchorable whose content is _main; the last match becomes the
                // owner, and otherwise the main application window is used.
                var parent = this._main.Parent as DockingManager;
                if (parent != null)
                {
                    foreach (var window in parent.FloatingWindows)
                    {
                        var model = window.Model as LayoutAnchorableFloatingWindow;
                        if (model == null) continue;

                        foreach (var child in model.Descendents().OfType<LayoutAnchorable>())
                        {
                            if (child.Content.Equals(this._main))
                            {
                                _wind = window;
                            }
                        }
                    }
                }
                uiform.Owner = _wind;

                // ShowDialog blocks until the nested popup closes, so IsOk is final when it is
                // checked.
                uiform.ShowDialog();

                // IsOk is true only after the nested Apply, whose text is then parsed as int into
                // InertiaValue.
                if (IEvm.IsOk == true)
                {
                    // Apply を押したらオートチューニングのプロパティに値を反映
                    this.InertiaValue = int.Parse(iev.uiNumTxtInertia.Text);
                }
            }

        }
        #endregion

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // Only an explicit Dispose stops the timer and detaches the handler; until then
                // the dispatcher keeps ticking and keeps this instance reachable.
                if (disposing)
                {
                    if (m_Timer != null)
                    {
                        m_Timer.Stop();
                        m_Timer.Tick -= M_Timer_Tick;
                        m_Timer = null;
                    }
                }

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}

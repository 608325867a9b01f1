/*
 * Lets the user pick which other axes should receive a copy from a base axis. The window takes its
 * view model as its DataContext and disposes it when the window is disposed. The view model splits
 * the given headers: the one whose CompornentId equals the base ID supplies ServoInfoName and
 * AxisInfoName, and every other one becomes an unchecked row. Each row's checkbox command
 * recomputes whether OK is enabled and the tri-state header check. Setting the header check pushes
 * its state down to the rows. OK collects the checked component IDs into ListSelectCompId, sets
 * ClickOK and then CloseWindow; Cancel only sets CloseWindow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.CDOMonitor.DataItem;

namespace NorroBex.Modules.CDOMonitor.Controls
{
    /// <summary>
    /// ucAxisSelectWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ucAxisSelectWindow : Window, IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public ucAxisSelectWindow(ucAxisSelectWindowViewModel inputVM)
        {
            //VMの設定
            this.AxisSelectWinVM = inputVM;
            // The view model is already the DataContext when the XAML content is built.
            InitializeComponent();
        }

        internal ucAxisSelectWindowViewModel AxisSelectWinVM
        {
            get
            {
                // The as-cast yields null once Dispose has cleared the DataContext.
                return DataContext as ucAxisSelectWindowViewModel;
            }
            set
            {
                DataContext = value;
            }
        }

        public void Dispose()
        {
            // The view model is disposed and then detached, so a second Dispose call finds null
            // and does nothing.
            if (AxisSelectWinVM != null)
            {
                AxisSelectWinVM.Dispose();
            }
            AxisSelectWinVM = null;
        }
    }

    /// <summary>
    /// MonitorViewer ucAxisSelectWindowデータビューモデルクラス
    /// </summary>
    public class ucAxisSelectWindowViewModel : BindableBase, IDisposable
    {
        #region メンバ変数
        private string _windowTitle;
        private string _BaseServoTitle;
        private string _TargetServoTitle;
        /// <summary>
        /// A private copy of the header list passed to the constructor; SetInit reads it.
        /// </summary>
        private ObservableCollection<ItemParameterHeader> m_HeaderItem;
        /// <summary>
        /// The header with this ID becomes the source names and gets no row.
        /// </summary>
        private uint m_BaseCompID;
        private string _srvoInfoName;
        private string _axisInfoName;
        public ObservableCollection<ItemAxisCopyToInfo> _ItemsAxis = new ObservableCollection<ItemAxisCopyToInfo>();
        /// <summary>
        /// null means mixed: some rows checked and some not.
        /// </summary>
        private bool? _IsHeaderChecked = false;

        /// <summary>
        /// Stays false until a row command finds at least one checked row.
        /// </summary>
        private bool _IsOKBtnEnabled;
        private bool _closeWindow;

        private DelegateCommand _BtnOKCommand;

        private DelegateCommand _BtnCancelCommand;
        #endregion
        #region パブリックプロパティ
        /// <summary>
        /// ウインドウタイトル
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return _windowTitle;
            }
            set
            {
                SetProperty(ref _windowTitle, value);
            }
        }
        /// <summary>
        /// Prop- Base Servo情報名称
        /// </summary>
        public string BaseServoTitle
        {
            get
            {
                return _BaseServoTitle;
            }
            set
            {
                this.SetProperty(ref _BaseServoTitle, value);
            }
        }
        /// <summary>
        /// Prop- Target Servo情報名称
        /// </summary>
        public string TargetServoTitle
        {
            get
            {
                return _TargetServoTitle;
            }
            set
            {
                this.SetProperty(ref _TargetServoTitle, value);
            }
        }
        /// <summary>
        /// サーボ情報名称
        /// </summary>
        public string ServoInfoName
        {
            get
            {
                return _srvoInfoName;
            }
            set
            {
                SetProperty(ref _srvoInfoName, value);
            }
        }
        /// <summary>
        /// 軸情報名称
        /// </summary>
        public string AxisInfoName
        {
            get
            {
                return _axisInfoName;
            }
            set
            {
                SetProperty(ref _axisInfoName, value);
            }
        }

        /// <summary>
        /// 軸情報
        /// </summary>
        public ObservableCollection<ItemAxisCopyToInfo> ItemsAxis
        {
            get
            {
                return _ItemsAxis;
            }
            set
            {
                this.SetProperty(ref _ItemsAxis, value);
            }
        }
        /// <summary>
        /// Prop-OK Btn
        /// </summary>
        public bool IsOKBtnEnabled
        {
            get
            {
                return _IsOKBtnEnabled;
            }
            set
            {
                this.SetProperty(ref _IsOKBtnEnabled, value);
            }
        }
        /// <summary>
        /// ウインドウクローズ
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                SetProperty(ref _closeWindow, value);
            }
        }

        /// <summary>
        /// Call側へ渡す情報
        /// </summary>
        public bool ClickOK { get; set; }  // false : cancel , true : OK
        /// <summary>
        /// null until OK is clicked; Cancel never sets it.
        /// </summary>
        public List<uint> ListSelectCompId { get; set; }

        public bool? IsHeaderChecked
        {
            get
            {
                return _IsHeaderChecked;
            }
            set
            {
                // true checks every unchecked row and false unchecks every checked row. null
                // (mixed) leaves the rows as they are. This setter does not update IsOKBtnEnabled.
                SetProperty(ref _IsHeaderChecked, value);
                if (ItemsAxis == null)
                {
                    return;
                }
                if (_IsHeaderChecked == true)
                    foreach (var item in ItemsAxis.Where(x => x.SelectCheckBoxFlg == false))
                    {
                        item.SelectCheckBoxFlg = true;
                    }
                else if (_IsHeaderChecked == false)
                {
                    foreach (var item in ItemsAxis.Where(x => x.SelectCheckBoxFlg == true))
                    {
                        item.SelectCheckBoxFlg = false;
                    }
                }
            }
        }

        public ICommand BtnOKCommand
        {
            get
            {
                // Built lazily and reused on later reads.
                if (_BtnOKCommand == null)
                {
                    _BtnOKCommand = new DelegateCommand(ClickOKBtn);
                }
                return _BtnOKCommand;
            }
        }

        public ICommand BtnCancelCommand
        {
            get
            {
                if (_BtnCancelCommand == null)
                {
                    _BtnCancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _BtnCancelCommand;
            }
        }

        #endregion パブリックプロパティ

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucAxisSelectWindowViewModel(IUnityContainer container, ObservableCollection<ItemParameterHeader> headerItem, uint baseCompID)
        {
            // The ObservableCollection constructor copies the given sequence and throws if
            // headerItem is null.
            m_HeaderItem = new ObservableCollection<ItemParameterHeader>(headerItem);
            m_BaseCompID = baseCompID;

            ClickOK = false;

            this.SetInit();
        }

        private void SetInit()
        {
            ObservableCollection<ItemAxisCopyToInfo> tmpAxisList = new ObservableCollection<ItemAxisCopyToInfo>();
            foreach (ItemParameterHeader headerItem in m_HeaderItem)
            {
                // If several headers match the base ID, the last one's names win; if none match,
                // both names stay null.
                if (headerItem.CompornentId == m_BaseCompID)
                {
                    ServoInfoName = headerItem.ServoNm;
                    AxisInfoName = headerItem.AxisNm;
                }
                else
                {
                    // Every non-base header becomes an enabled, unchecked row with error state 0
                    // and an empty Diff.
                    ItemAxisCopyToInfo tmpItem = new ItemAxisCopyToInfo();

                    tmpItem.CompornentId = headerItem.CompornentId;
                    tmpItem.SevoInfo = headerItem.ServoNm;
                    tmpItem.AxisNm = headerItem.AxisNm;
                    tmpItem.CheckBoxEnableFlg = true;
                    tmpItem.AxisCheckErrorState = 0;
                    tmpItem.SelectCheckBoxFlg = false;
                    tmpItem.Diff = string.Empty;

                    // The closure reads ItemsAxis when it runs, so it sees the collection assigned
                    // at the end of SetInit. Example with three rows: one or two checked gives OK
                    // enabled and header null; all three gives header true; none gives OK disabled
                    // and header false. In the all and none cases the header setter's loops find
                    // nothing to change.
                    tmpItem.ChangeCheckBoxCommand = new DelegateCommand(() =>
                    {
                        if (ItemsAxis.FirstOrDefault(x => x.SelectCheckBoxFlg == true) == null)
                        {
                            IsOKBtnEnabled = false;
                            IsHeaderChecked = false;

                        }
                        else
                        {
                            IsOKBtnEnabled = true;
                            if (ItemsAxis.FirstOrDefault(x => x.SelectCheckBoxFlg == false) != null)
                            {
                                IsHeaderChecked = null;
                            }
                            else
                            {
                                IsHeaderChecked = true;
                            }
                        }

                    });

                    tmpAxisList.Add(tmpItem);
                }

            }
            // The rows are assigned once, after they are all built, which raises a single change
            // for the list.
            ItemsAxis = tmpAxisList;
        }

        #endregion　コンストラクタ
        #region コマンド処理
        /// <summary>
        /// Okボタンクリック処理
        /// </summary>
        private void ClickOKBtn()
        {
            // Keeps the checked rows in list order; an empty selection still yields an empty list,
            // not null.
            List<ItemAxisCopyToInfo> selectListItems = ItemsAxis.Where(x => x.SelectCheckBoxFlg).ToList();
            ListSelectCompId = new List<uint>();
            foreach (var item in selectListItems)
            {
                ListSelectCompId.Add(item.CompornentId);
            }
            // ClickOK and ListSelectCompId are set before CloseWindow, so whatever reacts to the
            // close can already read them.
            ClickOK = true;
            CloseWindow = true;
        }

        /// <summary>
        /// キャンセルボタンクリック処理
        /// </summary>
        private void ClickCancelBtn()
        {
            // Cancel leaves ClickOK false and ListSelectCompId untouched.
            CloseWindow = true;
        }
        #endregion
        private bool _disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // Only marks the instance as disposed; nothing is released on either path.
            _disposed = true;
        }

        // unmanaged resources finalizer
        ~ucAxisSelectWindowViewModel()
        {
            // Passes false so the finalizer path never touches managed state.
            Dispose(false);
        }

        #region Method(Public)
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime to skip the finalizer after an explicit dispose.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}

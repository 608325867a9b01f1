/*
 * Backs a dialog listing every axis except a base axis, each row with a checkbox. The constructor
 * copies the header items, and SetInit routes the base axis into ServoInfoName and AxisInfoName
 * while the others become ItemAxisCopyToInfo rows. Each row's checkbox command recomputes
 * IsOKBtnEnabled and the tri-state IsHeaderChecked. Setting IsHeaderChecked to true or false
 * checks or clears every row. OK copies the checked CompornentIds into ListSelectCompId, sets
 * ClickOK and then CloseWindow. Cancel only sets CloseWindow, so ClickOK stays false and
 * ListSelectCompId stays null.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NorroBex.Modules.Parameter.Controls
{
    public class ucAxisSelectWindowViewModel : BindableBase, IDisposable
    {
        #region 変数

        /// <summary>
        /// パラメータヘッダ情報
        /// </summary>
        private ObservableCollection<ItemParameterHeader> m_HeaderItem;
        /// <summary>
        /// 編集中の軸情報
        /// </summary>
        private uint m_BaseCompID;
        /// <summary>
        /// Disposeメソッドが呼ばれたか検知する
        /// </summary>
        private bool _disposed;
        #endregion



        #region public Property

        /// <summary>
        /// ウィンドウタイトル
        /// </summary>
        private string _windowTitle;
        public string WindowTitle
        {
            get { return _windowTitle; }
            set { SetProperty(ref _windowTitle, value); }
        }
        private string _BaseServoTitle;
        public string BaseServoTitle
        {
            get { return _BaseServoTitle; }
            set { SetProperty(ref _BaseServoTitle, value); }
        }
        private string _TargetServoTitle;
        public string TargetServoTitle
        {
            get { return _TargetServoTitle; }
            set { SetProperty(ref _TargetServoTitle, value); }
        }

        private string _srvoInfoName;
        public string ServoInfoName
        {
            get { return _srvoInfoName; }
            set { SetProperty(ref _srvoInfoName, value); }
        }

        private string _axisInfoName;
        public string AxisInfoName
        {
            get { return _axisInfoName; }
            set { SetProperty(ref _axisInfoName, value); }
        }

        /// <summary>
        /// data
        /// </summary>
        public ObservableCollection<ItemAxisCopyToInfo> _ItemsAxis = new ObservableCollection<ItemAxisCopyToInfo>();
        /// <summary>
        /// SetInit replaces this once with the built rows.
        /// </summary>
        public ObservableCollection<ItemAxisCopyToInfo> ItemsAxis
        {
            get { return _ItemsAxis; }
            set { SetProperty(ref _ItemsAxis, value); }
        }

        /// <summary>
        /// OKBtn Enable
        /// </summary>
        private bool _IsOKBtnEnabled;
        public bool IsOKBtnEnabled
        {
            get { return _IsOKBtnEnabled; }
            set { SetProperty(ref _IsOKBtnEnabled, value); }
        }

        /// <summary>
        /// Windowクローズ
        /// </summary>
        private bool _closeWindow;
        /// <summary>
        /// Setting this to true asks the view to close. Nothing here resets it to false.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }
        /// <summary>
        /// OKボタン押下による制御
        /// </summary>
        public bool ClickOK { get; set; }


        /// <summary>
        /// 選択中の先頭列にチェック付与
        /// true：付与 false：付与なし
        /// </summary>
        private bool? _IsHeaderChecked = false;
        /// <summary>
        /// Tri-state: null means some rows are checked, and only the row command sets it. True
        /// checks every unchecked row and enables OK only if at least one row exists, so zero rows
        /// leave OK disabled. False clears every row and disables OK. Null leaves the rows
        /// unchanged.
        /// </summary>
        public bool? IsHeaderChecked
        {
            get { return _IsHeaderChecked; }
            set
            {
                // When the row command sets true after all rows are checked, or false when none
                // are, the loops below find nothing to change. That re-entry therefore leaves the
                // rows as they are.
                SetProperty(ref _IsHeaderChecked, value);
                //一斉チェック用
                if (ItemsAxis == null)
                {
                    return;
                }
                if (_IsHeaderChecked == true)
                {
                    //未チェックを付与
                    foreach (var item in ItemsAxis.Where(x => x.SelectCheckBoxFlg == false))
                    {
                        item.SelectCheckBoxFlg = true;
                    }
                    IsOKBtnEnabled = ItemsAxis.Count > 0;

                }
                else if (_IsHeaderChecked == false)
                {
                    //チェックを解除
                    foreach (var item in ItemsAxis.Where(x => x.SelectCheckBoxFlg == true))
                    {
                        item.SelectCheckBoxFlg = false;
                    }
                    IsOKBtnEnabled = false;
                }
            }
        }
        /// <summary>
        /// 選択された軸 
        /// </summary>
        public List<uint> ListSelectCompId { get; set; }

        #endregion
        #region 変数、関数

        public ICommand BtnOKCommand
        {
            get
            {
                if (_BtnOKCommand == null)
                {
                    // The command is created on the first get, and the same instance is returned
                    // afterwards.
                    _BtnOKCommand = new DelegateCommand(ClickOKBtn);
                }
                return _BtnOKCommand;
            }
        }

        #endregion

        #region 変数、関数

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

        /// <summary>
        /// _BtnOKCommand
        /// </summary>
        private DelegateCommand _BtnOKCommand;
        /// <summary>
        /// _BtnCancelCommand
        /// </summary>
        private DelegateCommand _BtnCancelCommand;


        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucAxisSelectWindowViewModel(IUnityContainer container,
            ObservableCollection<ItemParameterHeader> headerItem, uint baseCompID)
        {
            // Copies into a new collection, so adding to or removing from the caller's collection
            // later does not change this list. The item objects are shared.
            m_HeaderItem = new ObservableCollection<ItemParameterHeader>(headerItem);
            m_BaseCompID = baseCompID;
            // Remains false unless ClickOKBtn runs, which tells an OK close from a Cancel close.
            ClickOK = false;
            SetInit();
        }    //public ucAxisSelectWindowViewModel(IUnityContainer container)

        #endregion

        #region ControlFunciton

        private void SetInit()
        {
            //表示するデータリスト、
            var _itemsAxis = new ObservableCollection<ItemAxisCopyToInfo>();

            foreach (var item in m_HeaderItem)
            {
                //基準軸？
                if (item.CompornentId == m_BaseCompID)
                {
                    ServoInfoName = item.ServoNm;
                    AxisInfoName = item.AxisNm;
                }
                else
                {
                    var temp = new ItemAxisCopyToInfo();
                    temp.CompornentId = item.CompornentId;
                    temp.SevoInfo = item.ServoNm;
                    temp.AxisNm = item.AxisNm;
                    // Every row starts enabled and unchecked, with error state 0 and an empty
                    // Diff.
                    temp.CheckBoxEnableFlg = true;
                    temp.AxisCheckErrorState = 0;
                    temp.SelectCheckBoxFlg = false;
                    temp.Diff = string.Empty;
                    // The closure reads ItemsAxis at run time, after SetInit has assigned it. With
                    // no checked rows, OK is disabled and the header is false. With some checked
                    // rows, OK is enabled and the header is null. With all rows checked, the
                    // header is true. For example, 3 rows with 2 checked gives OK enabled and
                    // header null.
                    temp.ChangeCheckBoxCommand = new DelegateCommand(() =>
                    {
                        if(ItemsAxis.FirstOrDefault(x => x.SelectCheckBoxFlg) == null)
                        {
                            IsOKBtnEnabled = false;
                            // This runs the IsHeaderChecked setter's clearing loop, but no row is
                            // checked at this point, so nothing changes.
                            IsHeaderChecked = false;
                            return;
                        }

                        //全ての軸について確認し選択が一つでもあればOKボタンを活性化する
                        IsOKBtnEnabled = true;
                        //選択されていない軸が一つでもあればヘッダチェックを中間状態にする
                        if (ItemsAxis.FirstOrDefault(x => x.SelectCheckBoxFlg==false)!=null)
                        {
                            IsHeaderChecked = null;
                            return;
                        }

                        //表示軸すべて選択されていればHeaderCheckも活性化する
                        IsHeaderChecked = true;
                        return;
                    } );

                    _itemsAxis.Add(temp);
                }
            }
            // Assigned once through the property, so the view gets one change notification for the
            // whole list.
            ItemsAxis = _itemsAxis;

        }    //private void SetInit()

        /// <summary>
        /// Click
        /// </summary>
        private void ClickOKBtn()
        {
            // Where keeps the display order, so ListSelectCompId follows the row order.
            var selecteditem = ItemsAxis.Where(x => x.SelectCheckBoxFlg).ToList();

            ListSelectCompId = new List<uint>();

            foreach (var item in selecteditem)
            {
                ListSelectCompId.Add(item.CompornentId);
            }

            // ClickOK is set before CloseWindow, so anything reacting to the close already sees
            // the OK result.
            ClickOK = true;
            //クローズ
            CloseWindow = true;
        }    //private void ClickOKBtn()

        /// <summary>
        /// Click
        /// </summary>
        private void ClickCancelBtn()
        {
            //クローズ
            CloseWindow = true;
        }    //private void ClickCancelBtn()

        #endregion

        #region IDisposable Support

        /// <summary>
        /// disposeメソッドのオーバーロード用の保護仮想メソッド。
        /// </summary>
        /// <param name="disposing">明示的な呼出しの場合はtrue。ファイナライザからの呼出しの場合はfalse。</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return at once.
            if (this._disposed)
            {
                return;
            }

            // Disposal only records the flag; this class releases nothing else.
            this._disposed = true;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ucAxisSelectWindowViewModel()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// IDisposableのDisposeメソッド。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // This stops the finalizer from calling Dispose(false) again after explicit disposal.
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}

/*
 * ViewModel for the master-axis selection child screen. It keeps the sorted component IDs of axes
 * under control, builds one TextBlock per such axis into AxisItems (Tag = component ID), and
 * treats the selected item as the master axis. Each selection sets MasterFlg on the shared axis
 * items and publishes one SelectionAxisFromChildEvent per controlled axis, carrying master or
 * dependent text. Parent-screen events add or remove axes and rebuild the list, and list-box
 * events select an item by ID. Both subscriptions are strong references, so Dispose must be called
 * to release them.
 */
#region 使用するusing句

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SystemTuning.DataItem;
using NorroBex.Modules.SystemTuning.Events;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Windows.Controls;

#endregion 使用するusing句

namespace NorroBex.Modules.SystemTuning.Controls
{
    #region マスター軸選択画面(子画面)のViewModelクラス
    /// <summary>
    /// 「マスター軸選択画面(子画面)」のViewModelクラス。
    /// </summary>
    public class ucMasterAxisSelectionViewModel : BindableBase, IDisposable
    {
        #region 初期化

        /// <summary>
        /// ViewModelクラスのインスタンスを初期化する
        /// </summary>
        /// <param name="container">Unityコンテナ</param>
        public ucMasterAxisSelectionViewModel(IUnityContainer container, List<ItemSystemTuningAxis> axisInfoList)
        {
            this._container = container;
            this._eventAggregator = this._container.Resolve<IEventAggregator>();
            this._resourceService = this._container.Resolve<IResourceService>();
            // The true argument keeps a strong reference to the handler, so the event aggregator
            // keeps this ViewModel alive until Dispose unsubscribes.
            this._eventAggregator.GetEvent<SelectionAxisFromParentEvent>().Subscribe(ChangeSelction, true);
            this._eventAggregator.GetEvent<SelectionAxisFromListBoxEvent>().Subscribe(SelectListAxis, true);
            // The list is kept by reference, so MasterFlg and AxisCtrlEnabeld changes made here
            // land on the caller's axis items.
            this._AxisInfoList = axisInfoList;
            // 制御対象のコンポネントIDリストを作成
            this._CompornentIDList = new List<uint>();
            // Only axes with control enabled are taken, ordered by ID. For example, enabled IDs 3
            // and 1 give [1, 3].
            foreach (ItemSystemTuningAxis item in this._AxisInfoList.Where(x => x.AxisCtrlEnabeld == true).OrderBy(x => x.CompornentId))
            {
                this._CompornentIDList.Add(item.CompornentId);
            }
            // Order matters: CreateDispItems builds AxisItems before SelectMasterAxis searches
            // them. _selectedAxisItem is still null here, so the initial-display branch runs.
            CreateDispItems();
            SelectMasterAxis();
        }

        #endregion 初期化

        #region フィールド

        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IEventAggregator _eventAggregator;
        private List<ItemSystemTuningAxis> _AxisInfoList;
        private List<uint> _CompornentIDList = new List<uint>();
        private List<TextBlock> _axisItems = new List<TextBlock>();
        private Visibility _visibilityItemMessageRegion;
        private string _messageText = string.Empty;
        private TextBlock _selectedAxisItem;
        private bool _disposed = false;
        private readonly string _resxName = "NorroBex.Modules.SystemTuning.Properties.Resources";

        #endregion フィールド

        #region プロパティ

        /// <summary>
        /// 軸リスト取得・設定
        /// </summary>
        public List<TextBlock> AxisItems
        {
            get { return _axisItems; }
            set { this.SetProperty(ref this._axisItems, value); }
        }

        /// <summary>
        /// メッセージ領域表示フラグ取得	
        /// Visibility.Visible.Hiddenで取得
        /// </summary>
        public Visibility VisibilityItemMessageRegion
        {
            // There is no setter, so this always returns default(Visibility), which is Visible.
            get { return _visibilityItemMessageRegion; }
        }

        public string MessageText { 
            get { return _messageText; }
            set{ SetProperty(ref _messageText, value);}
        }
        
        /// <summary>
        /// 軸リスト上で選択された軸取得・設定
        /// </summary>
        public TextBlock SelectedAxisItem
        {
            get { return _selectedAxisItem; }
            set
            {
                // The rest of the setter runs even when SetProperty saw no change, so re-selecting
                // the same item republishes every message.
                SetProperty(ref _selectedAxisItem, value);

                if (_selectedAxisItem == null || _selectedAxisItem.Tag == null)
                    return;

                // Tag holds a boxed uint set in CreateDispItems, and unboxing requires exactly
                // that type.
                uint selectAxisId = (uint)_selectedAxisItem.Tag;

                // 制御対象の軸全てのメッセージを通知する
                SelectionAxisEventArgs updArg = null;
                // The loop walks a copy, so a subscriber that changes _CompornentIDList during
                // Publish cannot break the enumeration.
                List<uint> copyList = new List<uint>(this._CompornentIDList);
                foreach (uint ctrlId in copyList)
                {
                    updArg = new SelectionAxisEventArgs();
                    updArg.CompornentId = ctrlId;
                    updArg.SelectFlg = true;
                    updArg.ItemMessageColor = SelectionAxisMessageCtrlColol.Normal;
                    updArg.MessageText = "";

                    //領域に表示する表示する内容を編集する
                    ItemSystemTuningAxis targetAxis = this._AxisInfoList.FirstOrDefault(x => x.CompornentId == ctrlId);
                    // An ID with no matching axis is skipped and publishes nothing.
                    if (targetAxis != null)
                    {
                        if (selectAxisId == ctrlId)
                        {
                            // マスターの場合
                            updArg.CheckBoxEnabeld = false;
                            // Among controlled axes only the selected one ends with MasterFlg
                            // true. For example, with IDs [1, 3] and 3 selected, axis 3 gets the
                            // master text and a disabled checkbox, and axis 1 gets the dependent
                            // text, an enabled checkbox and MasterFlg false.
                            targetAxis.MasterFlg = true;
                            updArg.ItemMessageColor = SelectionAxisMessageCtrlColol.Master;
                            updArg.MessageText = this._resourceService.GetResourceString(this._resxName, "MASTERAXISSELECTION_MS_MASTER");
                        }
                        else
                        {
                            // 従属軸の場合
                            updArg.CheckBoxEnabeld = true;
                            targetAxis.MasterFlg = false;
                            updArg.ItemMessageColor = SelectionAxisMessageCtrlColol.Normal;
                            updArg.MessageText = this._resourceService.GetResourceString(this._resxName, "MASTERAXISSELECTION_MS_DEPENDENT");
                        }
                        this._eventAggregator.GetEvent<SelectionAxisFromChildEvent>().Publish(updArg);
                    }
                }
            }
        }
        #endregion プロパティ

        #region プライベートメソッド

        /// <summary>
        /// 軸リストを作成する
        /// </summary>
        private void CreateDispItems()
        {
            // 軸リスト上で選択された軸のコンポネントID
            uint selectAxisId = 0;

            TextBlock newTextBlock = null;
            List<TextBlock> newAxisItems = new List<TextBlock>();

            //制御対象が無ければ即抜ける
            if (this._CompornentIDList.Count == 0)
                return;

            // Sorting is needed because ChangeSelction appends new IDs at the end.
            this._CompornentIDList.Sort();

            foreach (uint ctrlId in this._CompornentIDList)
            {
                // Also requires AxisCtrlEnabeld, so a listed ID whose axis is disabled gets no
                // item.
                ItemSystemTuningAxis targetAxis = this._AxisInfoList.FirstOrDefault(x => x.CompornentId == ctrlId && x.AxisCtrlEnabeld == true);
                if (targetAxis != null)
                {
                    newTextBlock = new TextBlock();
                    newTextBlock.Margin = new Thickness(5, 1, 0, 1);
                    newTextBlock.TextAlignment = TextAlignment.Left;
                    newTextBlock.Tag = ctrlId;
                    newTextBlock.Text = targetAxis.AxisNm + " :" + targetAxis.ServoNm;
                    newAxisItems.Add(newTextBlock);
                }
            }
            // The list is replaced with new TextBlock instances, so the old selection is never
            // among them. That is why reselection below matches by Tag rather than by reference.
            this.AxisItems = newAxisItems;

            //アイテムが無ければ即抜ける
            if (newAxisItems.Count == 0)
                return;

            // With more than one item the previous or flagged master is kept. With a single item,
            // the branch below selects it unconditionally.
            if (newAxisItems.Count > 1)
            {
                if (this._selectedAxisItem != null)
                {
                    // 現状選択されているコンポネントIDを取得
                    selectAxisId = (uint)this._selectedAxisItem.Tag;
                    bool reselected = false;
                    foreach (TextBlock item in this.AxisItems)
                    {
                        // 現状選択されているコンポネントIDと合致した場合
                        if ((uint)item.Tag == selectAxisId)
                        {
                            // A new instance with the same ID still changes the reference, so the
                            // view is notified and the messages are republished.
                            this.SelectedAxisItem = item;
                            reselected = true;
                            break;
                        }
                    }
                    // The previous master is no longer listed. Its flag is cleared and the first,
                    // lowest-ID item takes over; for example, items [1, 5] after master 3 was
                    // removed make 1 the master.
                    if (!reselected)
                    {
                        ItemSystemTuningAxis oldMasterAxis = this._AxisInfoList.FirstOrDefault(x => x.CompornentId == selectAxisId);
                        if (oldMasterAxis != null)
                        {
                            oldMasterAxis.MasterFlg = false;
                        }
                        this.SelectedAxisItem = newAxisItems[0];
                    }
                }
                else
                {
                    // 初期表示時の場合
                    // ITEM_MASTER_FLGがTRUEのアイテムを取得
                    ItemSystemTuningAxis masterAxis = this._AxisInfoList.FirstOrDefault(x => x.MasterFlg == true && x.AxisCtrlEnabeld == true);
                    // If a flagged axis is found but none of the items carries its ID, nothing is
                    // selected in this pass.
                    if (masterAxis != null)
                    {
                        foreach (TextBlock item in this.AxisItems)
                        {
                            // マスター軸と同じ場合
                            if ((uint)item.Tag == masterAxis.CompornentId)
                            {
                                this.SelectedAxisItem = item;
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.SelectedAxisItem = newAxisItems[0];
                        return;
                    }
                }
            }
            else if (newAxisItems.Count == 1)
            {
                // アイテムが一つの場合
                this.SelectedAxisItem = newAxisItems[0];
            }
        }

        /// <summary>マスター軸欄のデータのセット</summary>
        private void SelectMasterAxis()
        {
            //制御対象が無ければ即抜ける
            if (this._CompornentIDList.Count == 0)
                return;

            // At construction this finds the same axis CreateDispItems chose, because the
            // SelectedAxisItem setter already set its MasterFlg. The selection and all messages
            // are therefore published a second time.
            bool masterSelectFlag = false;
            // ITEM_MASTER_FLGがTRUEのアイテムを取得
            ItemSystemTuningAxis masterAxis = this._AxisInfoList.FirstOrDefault(x => x.MasterFlg == true && x.AxisCtrlEnabeld == true);
            if (masterAxis != null)
            {
                foreach (TextBlock item in this.AxisItems)
                {
                    if ((uint)item.Tag == masterAxis.CompornentId)
                    {
                        this.SelectedAxisItem = item;
                        masterSelectFlag = true;
                        break;
                    }
                }
            }
            // マスターが選択されていない場合
            if (!masterSelectFlag)
            {
                // 最初に表示されている軸を選択する
                if (this.AxisItems.Count > 0)
                {
                    this.SelectedAxisItem = this.AxisItems[0];
                }
            }
        }

        /// <summary>
        /// 軸の選択状況変化状況通知イベント
        /// </summary>
        /// <param name="arg">軸の選択状況変化状況通知イベント引数</param>
        private void ChangeSelction(SelectionAxisEventArgs arg)
        {
            // A true SelectFlg adds the axis to the controlled set and enables it, and a false one
            // removes and disables it. The list is rebuilt only when something changed, so
            // repeated events are no-ops.
            bool isCreateDispItems = false;
            ItemSystemTuningAxis targetCompornentIdAxis = this._AxisInfoList.FirstOrDefault(x => x.CompornentId == arg.CompornentId);

            // Component IDs that are not in the axis list are ignored.
            if (targetCompornentIdAxis == null)
                return;

            if (arg.SelectFlg == true)
            {
                if (this._CompornentIDList.Contains(arg.CompornentId) == false)
                {
                    this._CompornentIDList.Add(arg.CompornentId);
                    isCreateDispItems = true;
                }

                if (targetCompornentIdAxis.AxisCtrlEnabeld == false)
                {
                    targetCompornentIdAxis.AxisCtrlEnabeld = true;
                    isCreateDispItems = true;
                }
            }
            else
            {
                if (this._CompornentIDList.Contains(arg.CompornentId) == true)
                {
                    this._CompornentIDList.Remove(arg.CompornentId);
                    isCreateDispItems = true;
                }

                if (targetCompornentIdAxis.AxisCtrlEnabeld == true)
                {
                    targetCompornentIdAxis.AxisCtrlEnabeld = false;
                    isCreateDispItems = true;
                }
            }

            if (isCreateDispItems == true)
            {
                this.CreateDispItems();
            }
        }

        /// <summary>
        /// 軸リストボックスで選択された軸を選択する
        /// </summary>
        /// <param name="arg">リスト選択による軸選択イベント引数</param>
        private void SelectListAxis(SelectListAxisEventArgs arg)
        {
            // Every item's Tag is a uint, so the cast holds. An ID that is not listed leaves the
            // selection unchanged.
            TextBlock item = this.AxisItems.FirstOrDefault(x => (uint)x.Tag == arg.CompornentId);
            if (item != null)
            {
                this.SelectedAxisItem = item;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return at once, so the subscriptions are released only once.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            // Unsubscribing touches the event aggregator, a managed object, so it is done only on
            // an explicit Dispose and not from the finalizer.
            if (disposing)
            {
                // 親画面からの軸選択イベントの購読を解除
                _eventAggregator.GetEvent<SelectionAxisFromParentEvent>().Unsubscribe(ChangeSelction);
                _eventAggregator.GetEvent<SelectionAxisFromListBoxEvent>().Unsubscribe(SelectListAxis);
            }
        }

        ~ucMasterAxisSelectionViewModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose nothing is left for the finalizer, so finalization is
            // skipped.
            System.GC.SuppressFinalize(this);
        }

        #endregion プライベートメソッド
    }

    #endregion マスター軸選択画面(子画面)のViewModelクラス
}	

/*
 * Keeps the monitor grid's view state: the components shown, keyed by component ID, and the rows
 * built from fixed items that an internal MonitorDataModel supplies. It creates its own
 * EventAggregator, hands it to that data model, and subscribes MonitorUpdated on the UI thread.
 * Incoming values then land in the row cell chosen by the component's binding index. Adding,
 * removing, connecting or disconnecting a component, and switching units, all end by rebuilding
 * MonitorData, which replaces the collection object. Start, stop and binding calls are forwarded
 * to the data model with the current header dictionary.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Events;
using NorroBex.Modules.Monitor.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NorroBex.Modules.Monitor.Models
{
    /// <summary>
    /// モニタ
    /// </summary>
    public class ObservableMonitorModel : IObservableMonitorModel
    {
        // デフォルトのマーク
        private const string MARK_NODATA = "－";
        private readonly IEventAggregator _mainEventAggregator;
        /// <summary>
        /// Private aggregator created in the constructor and given to MonitorDataModel.
        /// MonitorGridGetDataEvent and MonitorGridUpdatedEvent are published and subscribed on this
        /// instance.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private IMonitorDataModel _monitorDataItemService;

        // 表示できる軸の最大数
        private const Int32 DISP_AXIS_MAX = 16;
        /// <summary>
        /// Maps component ID to header. CanAddCompornent refuses a list that would push the count
        /// past DISP_AXIS_MAX, which matches the sixteen Axis columns of ItemMonDisp.
        /// </summary>
        private Dictionary<UInt32, ItemMonitorHeader> _dictAxisInfo;

        public ObservableMonitorModel(IEventAggregator eventAggregator, IUnityContainer unityContainer)
        {
            _mainEventAggregator = eventAggregator;
            _eventAggregator = new EventAggregator();

            // The data model receives the same private aggregator, so the subscription below
            // listens on the instance the data model holds.
            _monitorDataItemService = new MonitorDataModel(_eventAggregator, unityContainer);

            _dictAxisInfo = new Dictionary<UInt32, ItemMonitorHeader>();

            // 更新値通知
            _eventAggregator.GetEvent<MonitorGridUpdatedEvent>().Subscribe(
                MonitorUpdated,
                ThreadOption.UIThread);
        }

        // モニタ表示項目の再作成
        private void CreateMonPopulateItems(ushort categoryId)
        {
            // Assigns a new collection instead of clearing the old one, so a holder of the
            // previous instance keeps the old rows. Until the first call, MonitorData is null.
            MonitorData = new ObservableCollection<ItemMonDisp>();
            foreach (var monDispFixed in _monitorDataItemService.CreateMonPopulateItemKey(categoryId, DictAxisInfo))
            {
                var monDisp = new ItemMonDisp(monDispFixed, true);
                MonitorData.Add(monDisp);
            }
        }

        // 基準単位切換時（mm,deg）
        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck)
        {
            // Unit switching always works on category 1, whatever CategryId holds. The steps run
            // stop, switch, rebuild, start; start comes last because it is given the rows from the
            // rebuild.
            UInt16 monCategoryId = 1;   // モニタ（パラメータ）

            // モニタ停止
            _monitorDataItemService.AllStopMonitor(monCategoryId, DictAxisInfo);

            // 表示単位の切替
            _monitorDataItemService.UpdateRefUnitInfo(e, RefUnitToggleCheck);

            // 表示更新
            CreateMonPopulateItems(monCategoryId);

            // モニタ開始
            _monitorDataItemService.AllStartMonitor(monCategoryId, DictAxisInfo, MonitorData.ToList());
        }
        // 表示単位の初期値(mm,deg)に戻したとき
        public void ResetRefUnitInfo()
        {
            // Follows the same stop, reset, rebuild, start sequence as UpdateRefUnitInfo, again
            // fixed to category 1.
            UInt16 monCategoryId = 1;   // モニタ（パラメータ）

            // モニタ停止
            _monitorDataItemService.AllStopMonitor(monCategoryId, DictAxisInfo);

            foreach(uint cmpId in DictAxisInfo.Keys)
            {
                // 単位toggle情報の初期化
                _monitorDataItemService.ResetRefUnitInfo(DictAxisInfo[cmpId].CompornentId);
            }

            // 表示更新
            CreateMonPopulateItems(monCategoryId);

            // モニタ開始
            _monitorDataItemService.AllStartMonitor(monCategoryId, DictAxisInfo, MonitorData.ToList());
        }


        /// <summary>
        /// モニタ表示項
        /// </summary>
        public ObservableCollection<ItemMonDisp> MonitorData { get; private set; }
        /// <summary>
        /// モニタ表示軸情報（key : componentId）
        /// </summary>
        public Dictionary<UInt32, ItemMonitorHeader> DictAxisInfo
        {
            get
            {
                return _dictAxisInfo;
            }
            private set
            {
                _dictAxisInfo = value;
            }
        }

        /// <summary>
        /// 表示軸チェックボックス状態通知
        /// </summary>
        /// <param name="axis"></param>
        /// <param name="dispFlg"></param>
        public void SetDispAxis(UInt32 axis, bool dispFlg)
        {
            _monitorDataItemService.SetDispAxis(axis, dispFlg);
        }

        // モニタ更新通知
        public void MonitorUpdated(IDictionary<Tuple<UInt32, UInt16, Int32>, ItemAxisValue> monitorData)
        {
            //モニタデータが無しの場合
            if (monitorData == null)
            {
                // A null dictionary is ignored; an empty one simply skips the loop.
                return;
            }

            // 軸にデータ無しの場合のマーク
            string markNoData = MARK_NODATA;

            // Entries are handled in dictionary order, and the loop stops at the first entry from
            // another category, so later entries are dropped even if they match. Example: with
            // CategryId 3, entries (5, 3) and (5, 4) are both written. With CategryId 2, a (5, 4)
            // entry ends the whole call, and a (5, 3) entry ends the loop.
            foreach (var dat in monitorData)
            {
                // ステータスはCat2、PosはCat3、FsbはCat4
                UInt16 catId = dat.Key.Item2;
                if (catId != this.CategryId)
                {
                    // 現在のカテゴリIDと同じ場合はList更新を行う、異なり。
                    if (catId == 4)
                    {
                        // Cat3の場合、Cat4が同時に更新されるので、次の軸情報を判断を継続する
                        // ・・・と思い、ここにFSB判断処理を入れましたが、
                        // モニタ表示軸は、PositionまたはFsbReferenceのどちらかで
                        // 表示される想定なので、StatusをFsbReferenceで上書きしないように
                        //複合条件にしました。　20160930

                        // Posタブに時、FSB情報を捨て、Fsbタブに時、処理する
                        if (this.CategryId != 3)
                        {
                            return;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // モニタ値が空欄、異常値のチェックは 仕様書「モニタ表示データ変換ルール」参考
                markNoData = dat.Value.MData;

                // MonitorData is null before the first rebuild and after Dispose, so updates
                // arriving then are skipped.
                if (MonitorData != null)
                {
                    // List更新
                    var tempItem = MonitorData.FirstOrDefault(x => x.MonId == dat.Value.MonId && x.Unit == dat.Value.Unit && x.MonName == dat.Value.MonName && x.RunFlg == true);
                    // Only the first row matching MonId, Unit, MonName and a true RunFlg is
                    // written, and with no match the value is dropped. If the component has no
                    // binding, SetAxisValue ignores the documented -1 index.
                    if (tempItem != null)
                    {
                        // 軸情報バインディング番号を取得する
                        Int16 axisNum = GetAxisBindingIndex(dat.Key.Item1);

                        // 表示データ設定
                        tempItem.SetAxisValue(axisNum, markNoData);
                    }
                }
            }
        }

        // コンポーネントを更新
        public void UpdateMonitor(UInt32 compornentId, UInt16 categoryId)
        {
            // Requests data for the given component and category on the private aggregator.
            // Category 3 also requests category 4 for the same component, which is why
            // MonitorUpdated accepts category 4 entries while CategryId is 3.
            _eventAggregator.GetEvent<MonitorGridGetDataEvent>().Publish(new Tuple<UInt32, UInt16>(compornentId, categoryId));
            if (categoryId == 3)
            {
                // コンポーネントが同時に取得
                _eventAggregator.GetEvent<MonitorGridGetDataEvent>().Publish(new Tuple<UInt32, UInt16>(compornentId, 4));
            }
        }

        // 指定するコンポーネントのモニタ開始
        public void StartMonitor(UInt32 compornentId, UInt16 categoryId)
        {
            // Unknown components are ignored. MonitorData must already be built, since ToList
            // throws on a null collection.
            if (!(_dictAxisInfo.ContainsKey(compornentId)))
            {
                return;
            }
            // ToList hands over a separate list of the current rows, which later rebuilds do not
            // change.
            _monitorDataItemService.StartMonitor(categoryId, compornentId, MonitorData.ToList());
        }
        // モニタ開始
        public void AllStartMonitor(UInt16 categoryId)
        {
            _monitorDataItemService.AllStartMonitor(categoryId, DictAxisInfo, MonitorData.ToList());
        }
        // モニタ停止
        public void AllStopMonitor(UInt16 categoryId)
        {
            _monitorDataItemService.AllStopMonitor(categoryId, DictAxisInfo);
        }

        // 追加可能な軸かどうかを判断
        public Boolean CanAddCompornent(List<UInt32> compornentList)
        {
            // Counts only IDs not already present, then adds the current count, and more than 16
            // fails. Example: with 14 present and a list of three where one is already present, 2
            // + 14 = 16, which passes. A repeated new ID in the list is counted each time.
            int cnt = 0;
            foreach (UInt32 compornentId in compornentList)
            {
                if (!_dictAxisInfo.ContainsKey(compornentId))
                {
                    ++cnt;
                }
            }

            cnt += _dictAxisInfo.Count();
            if (cnt > DISP_AXIS_MAX)
            {
                return false;
            }

            return true;
        }

        // 指定するコンポーネントを追加
        public void AddCompornent(List<UInt32> compornentList, UInt16 categoryId)
        {
            // Stores the category here, where MonitorUpdated filters on it, and on the data model.
            this.CategryId = categoryId;

            _monitorDataItemService.CategryId = categoryId;

            foreach (UInt32 compornentId in compornentList)
            {
                // IDs already present are skipped, so repeating an ID adds nothing. No capacity
                // check is made here; CanAddCompornent performs that count.
                if (!_dictAxisInfo.ContainsKey(compornentId))
                {
                    // ヘッダー情報取得
                    var header = _monitorDataItemService.GetMonitorHeader(compornentId);

                    // 軸情報を追加
	                _dictAxisInfo.Add(compornentId, header);

                    // 軸情報セット
                    _monitorDataItemService.SetAxisInfoList(compornentId, categoryId);
                }
            }

            // 表示更新
            CreateMonPopulateItems(categoryId);
        }

        // 指定するコンポーネントを削除
        public void RemoveCompornent(List<UInt32> compornentList, UInt16 categoryId)
        {

            // For each present ID, the header is hidden and monitoring is stopped with the delete
            // flag set, also for category 4 when the tab is 3. Only then is the entry removed, so
            // StopMonitor receives the dictionary while it still contains the component. Absent
            // IDs are skipped.
            foreach (UInt32 compornentId in compornentList)
            {
                if (_dictAxisInfo.ContainsKey(compornentId))
                {


                    // 画面上に該当する軸を非表示にする フラグをOFFする
                    _dictAxisInfo[compornentId].VisibleFlg = false;

                    // モニタ停止（選択したTabのみ停止）
                    _monitorDataItemService.StopMonitor(categoryId, compornentId, DictAxisInfo, true);

                    // Posの場合もFbsを停止
                    if (categoryId == 3)
                    {
                        _monitorDataItemService.StopMonitor(4, compornentId, DictAxisInfo, true);
                    }

                    // 軸情報を削除
                    _dictAxisInfo.Remove(compornentId);
                }
            }

            // 表示更新
            CreateMonPopulateItems(categoryId);
        }

        // 指定するコンポーネントを接続
        public void ConnectCompornent(UInt32 compornentId, UInt16 categoryId)
        {
            // Only components already added can be connected. Monitoring starts before the rows
            // are rebuilt, so StartMonitor receives the rows as they were before the rebuild.
            if (!(_dictAxisInfo.ContainsKey(compornentId)))
            {
                return;
            }

            // モニタ開始（選択したTabのみ開始）
            _monitorDataItemService.StartMonitor(categoryId, compornentId, MonitorData.ToList());

            // 軸情報を表示する
            _dictAxisInfo[compornentId].VisibleFlg = true;

            // 表示更新
            CreateMonPopulateItems(categoryId);
        }

        // 指定するコンポーネントを切断
        public void DisconnectCompornent(UInt32 compornentId, UInt16 categoryId)
        {
            // Unlike RemoveCompornent, this keeps the header in the dictionary, so the component
            // can be connected again; only its visibility is cleared.
            if (!(_dictAxisInfo.ContainsKey(compornentId)))
            {
                return;
            }

            // 軸情報を非表示にする フラグをOFFする
            _dictAxisInfo[compornentId].VisibleFlg = false;

            // モニタ停止（選択したTabのみ停止）
            _monitorDataItemService.StopMonitor(categoryId, compornentId, DictAxisInfo, false);

            // Posの場合もFbsを停止
            if (categoryId == 3)
            {
                _monitorDataItemService.StopMonitor(4, compornentId, DictAxisInfo, true);
            }

            // 表示更新
            CreateMonPopulateItems(categoryId);
        }

        #region バインディングモニタのAPI

        /// <summary>
        /// バインディング名に変換するキーを追加する
        /// </summary>
        /// <param name="compornentId">追加する軸情報のコンポーネントID</param>
        /// <returns>バインディングのインデックス値</returns>
        public Int16 AddAxisBindingKey(UInt32 compornentId)
        {
            // Binding API calls pass straight through to the data model, whose component-to-column
            // mapping MonitorUpdated uses to pick an Axis column.
            return _monitorDataItemService.AddAxisBindingKey(compornentId);
        }
        /// <summary>
        /// バインディング名に変換するキーを削除する
        /// </summary>
        /// <param name="compornentId">削除する軸情報のコンポーネントID</param>
        public void DeleteAxisBindingKey(UInt32 compornentId)
        {
            _monitorDataItemService.DeleteAxisBindingKey(compornentId);
        }
        /// <summary>
        /// バインディングのインデックス値を取得する
        /// </summary>
        /// <param name="componentId">軸情報のコンポーネントID</param>
        /// <returns>バインディングのインデックス値（該当しない場合は-1）</returns>
        public Int16 GetAxisBindingIndex(UInt32 compornentId)
        {
            return _monitorDataItemService.GetAxisBindingIndex(compornentId);
        }
        /// <summary>
        /// 軸情報のコンポーネントIDを取得する
        /// </summary>
        /// <param name="bindingName">バインディング名</param>
        /// <param name="cmpId">コンポーネントID</param>
        /// <returns>コンポーネントID（該当しない場合は-1）</returns>
        public bool GetAxisCompornentId(string bindingName, out UInt32 cmpId)
        {
            return _monitorDataItemService.GetAxisCompornentId(bindingName, out cmpId);
        }
        /// <summary>
        /// バインディング名（データ項目名に使用する）を取得する
        /// </summary>
        /// <param name="componentId"></param>
        /// <returns></returns>
        public string GetAxisBindingName(UInt32 compornentId)
        {
            return _monitorDataItemService.GetAxisBindingName(compornentId);
        }
        #endregion バインディングモニタのAPI

        #region IDisposable
        private bool _disposed;

        // Publicなデストラクタをが直接呼ばれた場合、Finalize()に何らかの処理があるのと同様、GCの処理が２度走ってしまう
        // Private(またはProtected)で宣言したDispose(bool disposing)メソッド内で
        // 実際のアンマネージ・リソースの解放処理を実装、GCが独自にアンマネージ・リソースの解放処理を行える様にする
#region Dispose binding method
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls return at once, so Dispose may be called more than once.
            if (_disposed) return;
            _disposed = true;

            // Managed cleanup runs only from Dispose(); from the finalizer only the flag is set.
            // The subscription is removed before the aggregator reference is dropped. Afterwards
            // the data model, aggregator, rows and dictionary are all null, so the object must not
            // be used again.
            if (disposing)
            {
	            // モニタ表示用classをDispose処理(イベント購読解除などの処理)
	            _monitorDataItemService.Dispose();

	            // EventAggregatorからSubscribeを行っている場合は解除する
	            _eventAggregator.GetEvent<MonitorGridUpdatedEvent>().Unsubscribe(MonitorUpdated);

	            // nullを代入して参照を保持しないようにする
                _eventAggregator = null;
                _monitorDataItemService = null;

	            // ディクショナリをnullに
	            MonitorData = null;
                _dictAxisInfo.Clear();
                _dictAxisInfo = null;
            }
        }
#endregion Dispose binding method

        // ユーザ明示的からのデストラクタから呼ばれた場合、GCが独自に破棄処理を呼ぶ必要がない
        // 不要な「Finalize()処理とDispose()」を呼び出しを回避するためにGC.SuppressFinalize()というメソッドが存在
        ~ObservableMonitorModel()
        {
            // GCによって呼ばれた場合はfalseを引数にDispose(bool)を呼ぶ
            // falseがきたらマネージ・リソースは破棄しない、アンマネージ・リソースのみ自前で破棄
            Dispose(false);
        }

        public void Dispose()
        {
            // ユーザー明示的から呼ばれたのならtrue
            Dispose(true);
            // ファイナライザの実行を抑制しる(Finalize関連の処理を抑制)
            GC.SuppressFinalize(this);
        }
        #endregion

        //　ステートで決まるカテゴリーID 
        public UInt16 CategryId { get; set; }
    }
}

/*
 * Keeps the state behind a servo parameter monitor view: per-axis headers held by an inner data
 * model, the flat list of display rows, category info, and a table of up to 16 binding slots that
 * maps component IDs to names such as "Axis3" or "Controller3". Callers fill it with
 * ParameterEditInit and CategoryInit, then open editing with ParameterBegin and close it with
 * ParameterEnd or DeleteServoList. The function ID passed to ParameterBegin is stored and reused
 * by ParameterEnd, so Begin must run before End. Almost all data access is passed through to the
 * inner data model, and Dispose clears and releases every collection and that model.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.Interface;

namespace NorroBex.Modules.CDOMonitor.Models
{
    public class ObservableCDOMonitorModel : BindableBase, IObservableCDOMonitorModel, IDisposable
    {
        /// <summary>
        /// バインディング可能な軸の最大数
        /// </summary>
        private const short MaxControllerAxisCount = 16;

        /// <summary>
        /// イベントアグリゲータークラスのインスタンス
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        private readonly Infrastructure.Interfaces.IFunctionServo _functionServo;
        private readonly Infrastructure.Interfaces.IComponentService _componentService;
        private readonly Infrastructure.Interfaces.IFunctionService _functionService;
        private readonly Infrastructure.Interfaces.IUsrsFileService _usrsFileService;

        /// <summary>
        /// Owns the per-axis header dictionary that DictAxisInfo exposes. Dispose disposes it and
        /// sets it to null, after which DictAxisInfo returns null.
        /// </summary>
        private ICDOMonitorDataModel _parameterDataModel;

        private ObservableCollection<ItemParameterDisp> _parameterData = new ObservableCollection<ItemParameterDisp>();

        /// <summary>
        /// Maps a binding slot index to a component ID. Lookups by component ID are linear scans
        /// over the values, and AddAxisBindingKey keeps each component in at most one slot.
        /// </summary>
        private Dictionary<short, UInt32> _dictAxisBindingKey = new Dictionary<short, UInt32>();

        private Dictionary<UInt16, ItemParameterCategory> _dictCategoryInfo;
        
        /// <summary>
        /// 0 means not general-purpose parameter editing. Only then do ParameterBegin and
        /// ParameterEnd lock, unlock and exit functions on the parent component.
        /// </summary>
        private int _openMode;

        /// <summary>
        /// Set by ParameterBegin and used by ParameterEnd for FunctionUnlock and FuncExit, so End
        /// must use the ID from the matching Begin.
        /// </summary>
        private Infrastructure.Interfaces.SigmaFuncExecuteID _beginFuncID;

        private bool _disposed = false;

        /// <summary>
        /// パラメータ編集対象情報取得
        /// </summary>
        public Dictionary<UInt32, ItemParameterHeader> DictAxisInfo
        {
            // Reads pass through to the data model's AxisInfoDict, so the model owns this
            // dictionary and this class does not.
            get
            {
                if (_parameterDataModel == null)
                {
                    return null;
                }

                return _parameterDataModel.AxisInfoDict;
            }
            // Assignments are silently dropped while the data model is null, so this setter does
            // nothing before construction finishes or after Dispose.
            private set
            {
                if (_parameterDataModel != null)
                {
                    _parameterDataModel.AxisInfoDict = value;
                }
            }
        }

        public Dictionary<UInt16, ItemParameterCategory> DictCategoryInfo
        {
            get
            {
                return _dictCategoryInfo;
            }
            private set
            {
                _dictCategoryInfo = value;
            }
        }

        public ObservableCollection<ItemParameterDisp> ParameterData
        {
            get
            {
                return _parameterData;
            }
            // Replacing the collection raises PropertyChanged so bound views rebind. Items added
            // to the current collection notify through ObservableCollection itself.
            set
            {
                _parameterData = value;
                OnPropertyChanged(() => this.ParameterData);
            }
        }

        public int OpenMode
        {
            get
            {
                return this._openMode;
            }
            set
            {
                this._openMode = value;
            }
        }

        /// <summary>
        /// All services come from the container, and the data model gets the same container.
        /// SetInit must come after the model is created, because the DictAxisInfo setter ignores
        /// assignments while the model is null.
        /// </summary>
        public ObservableCDOMonitorModel(IUnityContainer container)
        {
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionServo = container.Resolve<Infrastructure.Interfaces.IFunctionServo>();
            _componentService = container.Resolve<Infrastructure.Interfaces.IComponentService>();
            _functionService = container.Resolve<Infrastructure.Interfaces.IFunctionService>();
            _usrsFileService = container.Resolve<Infrastructure.Interfaces.IUsrsFileService>();

            _parameterDataModel = new CDOMonitorDataModel(container);
            SetInit();
        }

        private void SetInit()
        {
            // Replaces the model's header dictionary with an empty one, which drops any headers
            // the model already held.
            DictAxisInfo = new Dictionary<UInt32, ItemParameterHeader>();
            _dictCategoryInfo = new Dictionary<UInt16, ItemParameterCategory>();
        }

        /// <summary>
        /// カテゴリ情報を戻し値で取得
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<ItemParameterCategory> GetCategoryList()
        {
            // Returns a new collection built from the dictionary values, so changes to it do not
            // touch _dictCategoryInfo. Item order follows dictionary enumeration order.
            ObservableCollection<ItemParameterCategory> categories = new ObservableCollection<ItemParameterCategory>();

            foreach (var item in _dictCategoryInfo)
            {
                categories.Add(item.Value);
            }

            return categories;
        }

        /// <summary>
        /// パラメータ取得
        /// </summary>
        /// <param name="itemHeader"></param>
        /// <returns></returns>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag)
        {
            var axisParameter = _parameterDataModel.GetAxisParameterEditlist(itemHeader, projectReadFlag);

            return axisParameter;
        }

        /// <summary>
        /// 画面表示情報初期化
        /// </summary>
        /// <param name="list"></param>
        public void ParameterEditInit(List<UInt32> list)
        {
            // Only IDs not yet in DictAxisInfo are added. Each header is fetched with an empty
            // name, and any ID repeated in the list is skipped.
            foreach (var item in list)
            {
                if (!DictAxisInfo.ContainsKey(item))
                {
                    var itemHeader = _parameterDataModel.GetParameterHeader(item, string.Empty);
                    DictAxisInfo.Add(item, itemHeader);

                    // Runs once for each newly added axis and tops up the shared display rows.
                    // Whether later runs add duplicate rows depends on how ItemParameterDisp
                    // defines equality in Contains.
                    CreateFixedItems();
                }
            }
        }

        /// <summary>
        /// カテゴリ情報初期化
        /// </summary>
        /// <param name="list"></param>
        public void CategoryInit(List<UInt32> list)
        {
            foreach (var item in list)
            {
                // Merges categories across all listed components. When two components report the
                // same CategoryId, the first one wins and later entries are ignored.
                foreach (var x in _parameterDataModel.GetCategorylist(item))
                {
                    if (!_dictCategoryInfo.ContainsKey(x.CategoryId))
                    {
                        _dictCategoryInfo.Add(x.CategoryId, x);
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリ情報再読み込み
        /// </summary>
        public void ReloadCategory()
        {
            // Rebuilds from the model-wide list rather than merging. Dictionary.Add throws
            // ArgumentException if that list holds the same CategoryId twice.
            _dictCategoryInfo.Clear();
            foreach(var item in _parameterDataModel.GetCategoryList())
            {
                _dictCategoryInfo.Add(item.CategoryId, item);
            }
        }

        /// <summary>
        /// 画面表示情報作成
        /// </summary>
        private void CreateFixedItems()
        {
            // 基本情報設定
            foreach (var fixItem in _parameterDataModel.GetParameterDispFixedlist())
            {
                var itemData = new ItemParameterDisp(fixItem);
                // The row is added only if the collection does not already contain an equal row.
                // If it is found, its nibble rows are skipped as well.
                if (!_parameterData.Contains(itemData))
                {
                    _parameterData.Add(itemData);
                    if (fixItem.ClassFlg)
                    {
                        // Nibble child rows are added only for class rows that have a positive
                        // NibbleDataId. Each child row goes directly after its parent, in the
                        // order the model returns them.
                        if (fixItem.NibbleDataId > 0)
                        {
                            var nibbles = _parameterDataModel.GetParameterNibblelist(fixItem.ParameterId);
                            foreach (var nibbleitem in nibbles)
                            {
                                var nibbleData = new ItemParameterDisp();
                                // ClassFlg false marks the row as a nibble child. Its position and
                                // name come from the nibble, and category, constant, parameter ID,
                                // unit and edit type are copied from the parent row.
                                nibbleData.ClassFlg = false;
                                nibbleData.ClassNo = nibbleitem.NibbleDataId;
                                nibbleData.ClassPos = nibbleitem.Pos;
                                nibbleData.ClassPosNm = nibbleitem.NibbleName;

                                nibbleData.CategoryNameId = fixItem.CategoryNameId;
                                nibbleData.UserConstant = fixItem.UserConstant;
                                nibbleData.ParameterId = fixItem.ParameterId;
                                nibbleData.ParameterName = nibbleitem.NibbleName;
                                nibbleData.NibbleDataId = nibbleitem.NibbleDataId;
                                nibbleData.Size = nibbleitem.Size;
                                nibbleData.Unit = fixItem.Unit;
                                nibbleData.BaseEditType = fixItem.BaseEditType;

                                _parameterData.Add(nibbleData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// パラメータ編集開始処理
        /// </summary>
        public UInt32 ParameterBegin(List<UInt32> list,
            Infrastructure.Interfaces.SigmaFuncExecuteID nFuncID)
        {
            UInt32 status = 0;
            _beginFuncID = nFuncID;

            // 汎用パラメータ編集じゃない
            if(OpenMode == 0)
            {
                // Only the parent of the first component is locked, so the list is assumed to
                // share one parent. With OpenMode 0, an empty list throws
                // ArgumentOutOfRangeException here.
                UInt32 parentId = _componentService.GetComponentParentID(list[0]);
                // ファンクションロック
                _functionService.FunctionLock(_beginFuncID, parentId);
            }
            
            // Begins editing on each component in turn and stops at the first call that returns 0.
            // Components after that one are not begun. The returned status is from the last call
            // made, or 0 if the list is empty.
            foreach (var item in list)
            {
                // ユーザパラメータ編集開始
                status = _functionServo.YeUserPrmBeginIF(item);
                if (status == 0)
                {
                    break;
                }
            }

            return status;
        }

        /// <summary>
        /// パラメータ編集終了処理
        /// </summary>
        /// <returns></returns>
        public UInt32 ParameterEnd(List<UInt32> list)
        {
            UInt32 status = 0;
            List<UInt32> ParentIdList = new List<uint>();

            foreach (var item in list)
            {
                // An ID without a header gets status 1. The continue skips the end call, the
                // unlock, the FuncExit and the stop check, and the loop moves on to the next ID.
                if (!DictAxisInfo.ContainsKey(item))
                {
                    status = 1;
                    continue;
                }
                else
                {
                    status = _functionServo.YeUserPrmEndIF(item);
                }                

                // 汎用パラメータ編集じゃない
                if (this.OpenMode == 0)
                {
                    // ParentIdList makes sure each parent is unlocked only once. For example,
                    // three axes under one controller give one FunctionUnlock but three FuncExit
                    // calls.
                    var parentId = _componentService.GetComponentParentID(item);
                    if (!ParentIdList.Contains(parentId))
                    {
                        // 親軸のロック解除
                        _functionService.FunctionUnlock(_beginFuncID, parentId);
                        ParentIdList.Add(parentId);
                    }

                    // ファンクション終了
                    _functionService.FuncExit(_beginFuncID, item);
                }

                // The loop stops at the first component whose end call returns 0. For example,
                // with [unknownId, A], where A returns 0, the result is 0 after only A has been
                // ended.
                if (status == 0)
                {
                    break;
                }
            }

            return status;
        }

        /// <summary>
        /// リソース削除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public Int64 DeleteServoList(List<UInt32> list)
        {
            Int64 status = 0;

            // Must run before the IDs leave DictAxisInfo, because ParameterEnd skips any ID it
            // cannot find there. The status returned by this method is the data model's delete
            // result, not this one.
            status = ParameterEnd(list);

            status = _parameterDataModel.DeleteServoList(list);

            foreach (var item in list)
            {
                // Removing an ID that is not present does nothing, so IDs never added are harmless
                // here.
                this.DictAxisInfo.Remove(item);
            }

            return status;
        }

        /// <summary>
        /// 変数リスト読込（全件）
        /// </summary>
        /// <returns></returns>
        public Int64 ReadAllParameter(UInt32 compornentId)
        {
            return _parameterDataModel.ReadServoAllParam(compornentId);
        }

        /// <summary>
        /// 変数リスト読込（編集値のみ）
        /// </summary>
        public Int64 ReadEditParameter(UInt32 compornentId)
        {
            return _parameterDataModel.ReadServoEditParam(compornentId);
        }

        /// <summary>
        /// 軸バインディングキー追加
        /// </summary>
        /// <param name="compornentId">登録するコンポーネントID</param>
        /// <returns>-1:バインディング出来る軸がない </returns>
        public short AddAxisBindingKey(UInt32 compornentId)
        {
            short ret = -1;

            // A component that is already bound also gets -1, not its existing slot. Use
            // GetAxisBindingIndex to find that slot.
            if (MaxControllerAxisCount > _dictAxisBindingKey.Count &&
                !_dictAxisBindingKey.ContainsValue(compornentId))
            {
                // 空いている最小のキーに登録する
                for (short i = 0; i < MaxControllerAxisCount; i++)
                {
                    if (!_dictAxisBindingKey.ContainsKey(i))
                    {
                        _dictAxisBindingKey.Add(i, compornentId);
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 軸バインディングキーから削除
        /// </summary>
        /// <param name="compornentId">登録する配列にないコンポーネントID</param>
        public void DeleteAxisBindingKey(UInt32 compornentId)
        {
            if (_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var item in _dictAxisBindingKey)
                {
                    // 登録するValueが配列にあるか
                    if (item.Value == compornentId)
                    {
                        // The break right after Remove is required: carrying on with the
                        // enumeration after changing the Dictionary would throw
                        // InvalidOperationException.
                        _dictAxisBindingKey.Remove(item.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// バインディングキー取得
        /// 存在しなければ -1
        /// </summary>
        /// <param name="compornentId">検索するコンポーネントID</param>
        /// <returns></returns>
        public short GetAxisBindingIndex(UInt32 compornentId)
        {
            short index = -1;

            // Reverse lookup by value, which is a linear scan. Because AddAxisBindingKey keeps
            // values unique, the first match is the only one.
            if(_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var item in _dictAxisBindingKey)
                {
                    // 登録するValueが配列にあるか
                    if (item.Value == compornentId)
                    {
                        index = item.Key;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// バインディング名称（AxisN）よりコンポーネントID取得
        /// </summary>
        /// <param name="bindingName"></param>
        /// <returns></returns>
        public bool GetAxisCompornentId(string bindingName, out UInt32 cmpId)
        {
            bool isRet = false;
            short Index = -1;

            cmpId = 0;
            // 座標系と軸の判別
            if (bindingName.IndexOf("Axis") > -1)
            {
                if (short.TryParse(bindingName.Replace("Axis", string.Empty), out Index))
                {
                    // Both prefixes read from the same slot table, so "Axis5" and "Controller5"
                    // resolve to the same component.
                    if (_dictAxisBindingKey.ContainsKey(Index))
                    {
                        cmpId = _dictAxisBindingKey[Index];
                        isRet = true;
                    }
                }
            }
            else
            {
                if (short.TryParse(bindingName.Replace("Controller", string.Empty), out Index))
                {
                    if (_dictAxisBindingKey.ContainsKey(Index))
                    {
                        cmpId = _dictAxisBindingKey[Index];
                        isRet = true;
                    }
                }
            }

            return isRet;
        }

        /// <summary>
        /// The inverse of GetAxisCompornentId. For example, a component in slot 5 gives "Axis5",
        /// and an unbound component gives an empty string.
        /// </summary>
        public string GetAxisBindingName(UInt32 compornentId)
        {
            string name = String.Empty;
            short Index = this.GetAxisBindingIndex(compornentId);

            if(Index != -1)
            {
                name = "Axis" + Index.ToString();
            }

            return name;
        }

        /// <summary>
        /// Same slot as GetAxisBindingName, with the "Controller" prefix. For example, a component
        /// in slot 5 gives "Controller5".
        /// </summary>
        public string GetControllerBindingName(UInt32 compornentId)
        {
            string name = String.Empty;
            short Index = this.GetAxisBindingIndex(compornentId);

            if (Index != -1)
            {
                name = "Controller" + Index.ToString();
            }

            return name;
        }

        public Int64 ReadAllParameter_ALLAXIS(UInt32 compornentId)
        {
            return _parameterDataModel.ReadServoAllParam_ALLAXIS(compornentId);
        }

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            // The flag is set first, so any later call to Dispose or the finalizer returns
            // immediately.
            _disposed = true;

            if (disposing)
            {

                if (DictAxisInfo != null)
                {
                    // This must happen before _parameterDataModel is set to null. After that, the
                    // getter returns null and the setter ignores the assignment.
                    DictAxisInfo.Clear();
                    DictAxisInfo = null;
                }

                if (ParameterData != null)
                {
                    ParameterData.Clear();
                    // Setting the property to null raises PropertyChanged, so bound views see the
                    // collection disappear.
                    ParameterData = null;
                }

                if (_dictAxisBindingKey != null)
                {
                    _dictAxisBindingKey.Clear();
                    _dictAxisBindingKey = null;
                }

                _parameterDataModel.Dispose();
                _parameterDataModel = null;

                if (_dictCategoryInfo != null)
                {
                    _dictCategoryInfo.Clear();
                    _dictCategoryInfo = null;
                }

            }
        }

       ~ObservableCDOMonitorModel()
        {
            // The finalizer passes false, so it only sets the flag and leaves managed objects
            // alone.
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Everything has already been released, so the runtime does not need to run the
            // finalizer.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}

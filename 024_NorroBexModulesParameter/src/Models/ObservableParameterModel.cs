/*
 * Gives a parameter editor one bindable model that holds its shared state and passes most reads,
 * writes, imports, exports, copies and range queries on to a ParameterDataModel built in the
 * constructor. The state it holds is the per-axis header dictionary (stored inside the data
 * model), a category dictionary, the grid rows in ParameterData, and up to 16 slot keys that link
 * "AxisN"/"ControllerN" binding names to component IDs. OpenMode picks where headers and edit
 * lists come from: mode 0 uses no file path, mode 2 uses the import-file path, and any other value
 * uses OpenFilePath. A session runs ParameterBegin, then ParameterEditInit and CategoryInit, and
 * ends with ParameterEnd or DeleteServoList. Dispose clears the collections and disposes the data
 * model.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>
    /// Every forwarding member dereferences _parameterDataModel, and Dispose sets it to null, so
    /// these members are for use before disposal only.
    /// </summary>
    public class ObservableParameterModel : BindableBase, IObservableParameterModel, IDisposable
    {
        /// <summary>
        /// The constructor resolves these services once from the Unity container.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Runs the per-axis begin and end calls, YeUserPrmBeginIF and YeUserPrmEndIF, in
        /// ParameterBegin and ParameterEnd.
        /// </summary>
        private readonly IFunctionServo _functionServo;
        /// <summary>
        /// Maps an axis component ID to its parent component ID, which is the unit that gets locked
        /// and unlocked in mode 0.
        /// </summary>
        private readonly IComponentService _componentService;
        /// <summary>
        /// Handles FunctionLock, FunctionUnlock and FuncExit, each keyed by the function ID that
        /// ParameterBegin stored.
        /// </summary>
        private readonly IFunctionService _functionService;
        /// <summary>
        /// Used only by CheckImportFileType to find out what kind of file is on disk.
        /// </summary>
        private readonly IUsrsFileService _usrsFileService;
        private readonly IUcs7FileService _ucs7FileService;

        #region メンバ変数
        /// <summary>
        /// Does almost all the real work. The constructor creates it and Dispose disposes it and
        /// sets it to null. It also holds the axis header dictionary that DictAxisInfo exposes.
        /// </summary>
        private IParameterDataModel _parameterDataModel = null;
        /// <summary>
        /// Keyed by CategoryId. CategoryInit only adds IDs it has not seen yet, while
        /// ReloadCategory clears the dictionary and refills it.
        /// </summary>
        private Dictionary<ushort, ItemParameterCategory> _dictCategoryInfo;
        /// <summary>
        /// The grid rows. CreateFixedItems is the only method here that adds to it, placing parent
        /// rows and then their nibble child rows.
        /// </summary>
        private ObservableCollection<ItemParameterDisp> _parameterData = new ObservableCollection<ItemParameterDisp>();
        /// <summary>
        /// Maps a slot key from 0 to 15 to an axis component ID. A key appears at most once, and
        /// AddAxisBindingKey also keeps each component ID to a single key.
        /// </summary>
        private Dictionary<short, uint> _dictAxisBindingKey = new Dictionary<short, uint>();

        /// <summary>
        /// 0 means no file path is used, 2 means an import file at OpenFilePath, and any other
        /// value means the file at OpenFilePath. ParameterEditInit and GetAxisParameterEditlist
        /// branch on this value.
        /// </summary>
        private int _openMode;
        private string _openFilePath;

        private uint _userUnitValue;

        /// <summary>
        /// Local mirrors of flags in the data model. Most getters reload the mirror from the data
        /// model, but IsWriteTeleMapNoTelegram and IsWriteTeleMapFreeTeleConf return only their
        /// local field, so a change made directly on the data model does not show through those
        /// two.
        /// </summary>
        private bool _isWriteUserUnitError;
        private bool _isWriteTeleMapNoTelegram;
        private bool _isWriteTeleMapFreeTeleConf;
        private bool _isWriteTeleMapStandardGeneralTelegramRequest;
        private bool _isWriteTeleMapStandardGeneralTelegram;
        private bool _isWriteUserUnitPosition;
        private bool _isWriteUserUnitVelocity;
        private bool _isWriteUserUnitAcceleration;
        private int _isYMW7CoopErrorCount;

        /// <summary>
        /// Set by ParameterBegin and used again by ParameterEnd, so unlock and exit run under the
        /// same function ID that the lock used.
        /// </summary>
        private SigmaFuncExecuteID _beginFuncID;

        private bool _disposed;

        #endregion

        /// <summary>
        /// The dictionary is stored in the data model, not in this class. Once the data model is
        /// null (after Dispose), the getter returns null and the setter does nothing.
        /// </summary>
        public Dictionary<uint, ItemParameterHeader> DictAxisInfo
        {
            get
            {
                if (_parameterDataModel == null)
                {
                    return null;
                }

                return _parameterDataModel.AxisInfoDict;
            }
            private set
            {
                if (_parameterDataModel != null)
                {
                    _parameterDataModel.AxisInfoDict = value;
                }
            }
        }
        public Dictionary<ushort, ItemParameterCategory> DictCategoryInfo
        {
            get { return _dictCategoryInfo; }
            private set { _dictCategoryInfo = value; }
        }

        public ObservableCollection<ItemParameterDisp> ParameterData
        {
            get { return _parameterData; }
            set
            {
                _parameterData = value;
                OnPropertyChanged(() => ParameterData);
            }
        }

        public int OpenMode
        {
            get { return _openMode; }
            set { _openMode = value; }
        }

        public string OpenFilePath
        {
            get { return _openFilePath; }
            set { _openFilePath = value; }
        }

        /// <summary>
        /// The setter writes both the local copy and the data model. The getter returns only the
        /// local copy.
        /// </summary>
        public uint UserUnitValue
        {
            get { return _userUnitValue; }
            set
            {
                _userUnitValue = value;
                _parameterDataModel.UserUnitValue = value;
            }
        }

        /// <summary>
        /// Every read reloads the value from the data model, so the getter always shows the data
        /// model's current flag.
        /// </summary>
        public bool IsWriteUserUnitError
        {
            get
            {
                _isWriteUserUnitError = _parameterDataModel.IsErrorWriteUserUnit;
                return _isWriteUserUnitError;
            }
            set
            {
                _isWriteUserUnitError = value;
                _parameterDataModel.IsErrorWriteUserUnit = value;
            }
        }

        /// <summary>
        /// The getter returns only the local field, not the data model's value.
        /// </summary>
        public bool IsWriteTeleMapNoTelegram
        {
            get
            {
                return _isWriteTeleMapNoTelegram;
            }
            set
            {
                _isWriteTeleMapNoTelegram = value;
                _parameterDataModel.IsWriteTeleMapNoTelegram = value;
            }
        }

        public bool IsWriteTeleMapFreeTeleConf
        {
            get
            {
                return _isWriteTeleMapFreeTeleConf;
            }
            set
            {
                _isWriteTeleMapFreeTeleConf = value;
                _parameterDataModel.IsWriteTeleMapFreeTeleConf = value;
            }
        }
        /// <summary>
        /// Reads and writes both go through to the data model, the same way as in
        /// IsWriteUserUnitError.
        /// </summary>
        public bool IsWriteTeleMapStandardGeneralTelegramRequest
        {
            get
            {
                _isWriteTeleMapStandardGeneralTelegramRequest = _parameterDataModel.IsWriteTeleMapStandardGeneralTelegramRequest;
                return _isWriteTeleMapStandardGeneralTelegramRequest;
            }
            set
            {
                _isWriteTeleMapStandardGeneralTelegramRequest = value;
                _parameterDataModel.IsWriteTeleMapStandardGeneralTelegramRequest = value;
            }
        }
        public bool IsWriteTeleMapStandardGeneralTelegram
        {
            get
            {
                _isWriteTeleMapStandardGeneralTelegram = _parameterDataModel.IsWriteTeleMapStandardGeneralTelegram;
                return _isWriteTeleMapStandardGeneralTelegram;
            }
            set
            {
                _isWriteTeleMapStandardGeneralTelegram = value;
                _parameterDataModel.IsWriteTeleMapStandardGeneralTelegram = value;
            }
        }

        public bool IsWriteUserUnitPosition
        {
            get
            {
                _isWriteUserUnitPosition = _parameterDataModel.IsWriteUserUnitPosition;
                return _isWriteUserUnitPosition;
            }
            set
            {
                _isWriteUserUnitPosition = value;
                _parameterDataModel.IsWriteUserUnitPosition = value;
            }
        }

        public bool IsWriteUserUnitVelocity
        {
            get
            {
                _isWriteUserUnitVelocity = _parameterDataModel.IsWriteUserUnitVelocity;
                return _isWriteUserUnitVelocity;
            }
            set
            {
                _isWriteUserUnitVelocity = value;
                _parameterDataModel.IsWriteUserUnitVelocity = value;
            }
        }

        public bool IsWriteUserUnitAcceleration
        {
            get
            {
                _isWriteUserUnitAcceleration = _parameterDataModel.IsWriteUserUnitAcceleration;
                return _isWriteUserUnitAcceleration;
            }
            set
            {
                _isWriteUserUnitAcceleration = value;
                _parameterDataModel.IsWriteUserUnitAcceleration = value;
            }
        }

        /// <summary>
        /// An int count, not a flag. Like the flags around it, it is reloaded from the data model
        /// on every read.
        /// </summary>
        public int IsYMW7CoopErrorCount
        {
            get
            {
                _isYMW7CoopErrorCount = _parameterDataModel.IsYMW7CoopErrorCount;
                return _isYMW7CoopErrorCount;
            }
            set
            {
                _isYMW7CoopErrorCount = value;
                _parameterDataModel.IsYMW7CoopErrorCount = value;
            }
        }

        /// <summary>
        /// The data model must exist before SetInit runs, because the DictAxisInfo setter does
        /// nothing while _parameterDataModel is null.
        /// </summary>
        public ObservableParameterModel(IUnityContainer container)
        {
            _eventAggregator = container.Resolve<IEventAggregator>();
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _functionService = container.Resolve<IFunctionService>();
            _usrsFileService = container.Resolve<IUsrsFileService>();
            _ucs7FileService = container.Resolve<IUcs7FileService>();

            // The data model gets the same container, so it resolves the same service
            // registrations.
            _parameterDataModel = new ParameterDataModel(container);
            SetInit();
        }

        private void SetInit()
        {
            // The new dictionary is assigned through the property, so it ends up in the data
            // model's AxisInfoDict.
            DictAxisInfo = new Dictionary<uint, ItemParameterHeader>();
            _dictCategoryInfo = new Dictionary<ushort, ItemParameterCategory>();
        }

        /// <summary>
        /// Builds a new list each call: first every category in the dictionary, then one entry per
        /// custom group from the UCS7 data. The i-th group name is paired with the i-th smallest of
        /// the 15 customize category IDs. For example, with CustomGroupNum 2 and names "A" and "B",
        /// "A" gets the lowest ID and "B" the next.
        /// </summary>
        public ObservableCollection<ItemParameterCategory> GetCategoryList()
        {
            ObservableCollection<ItemParameterCategory> list = new ObservableCollection<ItemParameterCategory>();

            foreach (KeyValuePair<ushort, ItemParameterCategory> item in _dictCategoryInfo)
            {
                list.Add(item.Value);
            }


            // The 15 IDs are sorted so that group index i always lands on the same ID, whatever
            // order GetCustomizeCategoryId returns them in.
            List<ushort> categoryIdList = new List<ushort>();
            const ushort Max_Customize_Group = 15;
            for (ushort i = 0; i < Max_Customize_Group; i++)
            {
                categoryIdList.Add(ParameterCommon.GetCustomizeCategoryId((ushort)(i + 1)));
            }
            categoryIdList.Sort();

            var ucs7FileData = GetUcs7FileDataInfo();
            // If there is no UCS7 data, only the categories collected from the dictionary are
            // returned.
            if (ucs7FileData == null) { return list; }
            for (int i = 0; i < ucs7FileData.CustomGroupNum; i++)
            {
                // Custom groups are added only when the name list has between 1 and 15 entries,
                // which is the count of customize IDs built above.
                if (ucs7FileData.GroupName.Count > 0 && ucs7FileData.GroupName.Count <= categoryIdList.Count)
                {
                    ItemParameterCategory cat = new ItemParameterCategory(categoryIdList[i], ucs7FileData.GroupName[i]);
                    // Whether an entry equal to an existing category is skipped depends on how
                    // ItemParameterCategory defines equality.
                    if (!list.Contains(cat))
                    {
                        list.Add(cat);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Mode 0 passes projectReadFlag to the data model. Every other mode, including 2, passes
        /// OpenFilePath instead, and projectReadFlag is ignored.
        /// </summary>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag)
        {
            IList<ItemParameterEditValue> list = null;
            if (_openMode == 0)
            {
                list = _parameterDataModel.GetAxisParameterEditlist(itemHeader, projectReadFlag);
            }
            else
            {
                list = _parameterDataModel.GetAxisParameterEditlist(itemHeader, _openFilePath);
            }

            return list;
        }


        /// <summary>
        /// Headers are loaded only for IDs not yet in DictAxisInfo, so a repeated ID costs nothing.
        /// bCoopYMW7 matters only in mode 2.
        /// </summary>
        public void ParameterEditInit(List<uint> list, bool bCoopYMW7)
        {
            foreach (uint id in list)
            {
                if (!DictAxisInfo.ContainsKey(id))
                {
                    ItemParameterHeader itemHeader;
                    if (_openMode == 0)
                    {
                        // Mode 0 passes an empty path to the same call that the other non-import
                        // modes use with OpenFilePath.
                        itemHeader = _parameterDataModel.GetParameterHeader(id, string.Empty);
                    }
                    else if (_openMode == 2)
                    {
                        itemHeader = _parameterDataModel.GetImportFileParameterHeader(id, _openFilePath, true, bCoopYMW7);
                    }
                    else
                    {
                        itemHeader = _parameterDataModel.GetParameterHeader(id, _openFilePath);
                    }
                    DictAxisInfo.Add(id, itemHeader);
                    // Runs after each new axis. CreateFixedItems skips parent rows that are
                    // already present, so repeated calls add only rows that are missing.
                    CreateFixedItems();

                }
            }
        }

        /// <summary>
        /// Merges the categories of every listed component into the dictionary. When several
        /// components report the same CategoryId, the first one seen is kept.
        /// </summary>
        public void CategoryInit(List<uint> list)
        {
            foreach (uint id in list)
            {
                IEnumerable<ItemParameterCategory> listCategory = _parameterDataModel.GetCategorylist(id);
                foreach (var item in listCategory)
                {
                    if (!_dictCategoryInfo.ContainsKey(item.CategoryId))
                    {
                        _dictCategoryInfo.Add(item.CategoryId, item);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole dictionary with the data model's complete list. That list must not
        /// repeat a CategoryId, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void ReloadCategory()
        {
            _dictCategoryInfo.Clear();
            IEnumerable<ItemParameterCategory> listCategory = _parameterDataModel.GetCategoryList();
            foreach (var item in listCategory)
            {
                _dictCategoryInfo.Add(item.CategoryId, item);
            }
        }

        /// <summary>
        /// Turns the data model's fixed display list into grid rows. A class row with a nonzero
        /// NibbleDataId is followed by one child row per nibble. Each child takes its category,
        /// user constant, parameter ID, unit and edit type from the parent, and its name, position,
        /// nibble ID and size from the nibble.
        /// </summary>
        private void CreateFixedItems()
        {
            foreach (ItemParameterDispFixed item in _parameterDataModel.GetParameterDispFixedlist())
            {
                ItemParameterDisp dispItem = new ItemParameterDisp(item);

                // The Contains check on the parent row also stops its children from being added a
                // second time, because children are added only in the same pass as a new parent.
                if (!_parameterData.Contains(dispItem))
                {
                    _parameterData.Add(dispItem);

                    // Only class rows with a nibble table get child rows. Other rows stand alone.
                    if (item.ClassFlg && item.NibbleDataId > 0)
                    {
                        foreach (ItemParameterNibble Nitem in _parameterDataModel.GetParameterNibblelist(item.ParameterId))
                        {
                            ItemParameterDisp dispNibbleItem = new ItemParameterDisp();
                            // ClassFlg false marks the row as a nibble child, not a class header.
                            dispNibbleItem.ClassFlg = false;
                            dispNibbleItem.ClassNo = Nitem.NibbleDataId;
                            dispNibbleItem.ClassPos = Nitem.Pos;
                            dispNibbleItem.ClassPosNm = Nitem.NibbleName;

                            dispNibbleItem.CategoryNameId = item.CategoryNameId;
                            dispNibbleItem.UserConstant = item.UserConstant;
                            dispNibbleItem.ParameterId = item.ParameterId;
                            dispNibbleItem.ParameterName = Nitem.NibbleName;
                            dispNibbleItem.NibbleDataId = Nitem.NibbleDataId;
                            dispNibbleItem.Size = Nitem.Size;
                            dispNibbleItem.Unit = item.Unit;
                            dispNibbleItem.BaseEditType = item.BaseEditType;

                            _parameterData.Add(dispNibbleItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// パラメータ単位表示系初期化
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public uint ParameterBegin(List<uint> list, SigmaFuncExecuteID nFuncID)
        {
            // Returns the result of the last YeUserPrmBeginIF call made, or 0 when the list is
            // empty. In mode 0 the list must have at least one entry, because list[0] is read.
            uint ret = 0;

            _beginFuncID = nFuncID;

            // Only the parent of the first axis is locked. Every ParameterEnd call unlocks with
            // the same stored function ID.
            if (OpenMode == 0)
            {
                uint nParentID = _componentService.GetComponentParentID(list[0]);
                _functionService.FunctionLock(_beginFuncID, nParentID);
            }

            // Begins the axes in order and stops at the first axis that returns 0. For example,
            // results 5 then 0 stop at the second axis and return 0. If all three axes return
            // nonzero, the third axis's result is returned.
            foreach (uint unAxisComponentId in list)
            {
                ret = _functionServo.YeUserPrmBeginIF(unAxisComponentId);
                if (ret == 0)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// パラメータ単位表示系の終了処理
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public uint ParameterEnd(List<uint> list)
        {
            uint ret = 0;
            // Records which parents have already been unlocked, so a parent shared by several axes
            // is unlocked only once.
            List<uint> lateEndParentIDs = new List<uint>();

            foreach (uint unAxisComponentId in list)
            {
                // パラメータ情報が存在しないところは終了済み(終了処理しない)
                if (!DictAxisInfo.ContainsKey(unAxisComponentId))
                {
                    ret = 1;
                    continue;
                }

                ret = _functionServo.YeUserPrmEndIF(unAxisComponentId);
                // Only mode 0 unlocks and exits. The file-based modes run just the servo end call.
                if (OpenMode == 0)
                {
                    uint nParentID = _componentService.GetComponentParentID(unAxisComponentId);

                    // For example, axes A and B under parent P: at A, P is unlocked and A exits.
                    // At B, there is no second unlock and only B exits.
                    if (!lateEndParentIDs.Contains(nParentID))
                    {
                        _functionService.FunctionUnlock(_beginFuncID, nParentID);
                        lateEndParentIDs.Add(nParentID);
                    }
                    _functionService.FuncExit(_beginFuncID,unAxisComponentId);
                }

                // A 0 result stops the loop, so the remaining axes are not ended.
                if (ret == 0)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// ParameterEnd must run before the IDs leave DictAxisInfo, because it skips any axis
        /// without a header. The value returned comes from the data model's DeleteServoList; the
        /// result of ParameterEnd is not kept.
        /// </summary>
        public long DeleteServoList(List<uint> list)
        {
            long ret = 0;
            ret = this.ParameterEnd(list);
            ret = _parameterDataModel.DeleteServoList(list);

            foreach (uint id in list)
            {
                // Removing an ID that is not present has no effect, so IDs that were never
                // initialised are fine.
                DictAxisInfo.Remove(id);
            }

            return ret;
        }
        /// <summary>
        /// The read and write methods below pass the component ID straight to the data model and
        /// return its long result unchanged.
        /// </summary>
        public long ReadParameter(uint compornentId, uint paramId)
        {
            return _parameterDataModel.ReadCellParam(compornentId, paramId);
        }

        public long ReadAllParameter(uint compornentId)
        {
            return _parameterDataModel.ReadServoAllParam(compornentId);
        }

        public long ReadEditParameter(uint compornentId)
        {
            return _parameterDataModel.ReadServoEditParam(compornentId);
        }

        public long ReadProfinetParameter(uint compornentId)
        {
            return _parameterDataModel.ReadServoProfinetParam(compornentId);
        }

        public List<ParameterListItem> CreateUserUnitsPrmDataList(uint compornentId)
        {
            return _parameterDataModel.CreateUserUnitsParameterDataList(compornentId);
        }

        public long WriteParameter(uint compornentId, uint paramId)
        {
            return _parameterDataModel.WriteCellParam(compornentId, paramId);
        }

        public long WriteAllParameter(uint compornentId)
        {
            return _parameterDataModel.WriteServoAllParam(compornentId);
        }

        /// <summary>
        /// infoNonDisp defaults to false and is passed on as given.
        /// </summary>
        public long WriteEditParameter(uint compornentId, bool infoNonDisp = false)
        {
            return _parameterDataModel.WriteServoEditParam(compornentId, infoNonDisp);
        }

        /// <summary>
        /// サーボパラメータの各機能の初期化実行
        /// </summary>
        public long InitServo(uint compornentId, uint initializeType)
        {
            return _parameterDataModel.InitServo(compornentId, initializeType);
        }

        /// <summary>
        /// USRSファイルのインポート
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="compornentId"></param>
        /// <param name="commentList"></param>
        /// <returns></returns>
        public long UsrsImport(string filePath, uint compornentId, List<string> commentList, ref List<uint> changeIdList)
        {
            return _parameterDataModel.ImportUsrsFile(filePath, compornentId, commentList, ref changeIdList);
        }
        /// <summary>
        /// USRファイルのインポート
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public long UsrImport(string filePath, uint compornentId, string comment, ref List<uint> changeIdList)
        {
            return _parameterDataModel.ImportUsrFile(filePath, compornentId, comment, ref changeIdList);
        }

        /// <summary>
        /// USRSファイルのエクスポート
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="compornentId"></param>
        /// <param name="commentList"></param>
        /// <param name="usIsSupported"></param>
        /// <param name="usIsEdited"></param>
        /// <returns></returns>
        public long UsrsExport(string filePath, uint compornentId, List<string> commentList, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            return _parameterDataModel.ExportUsrsFile(filePath, compornentId, commentList, usIsSupported, usIsEdited, SafetyParamTarget);
        }

        /// <summary>
        /// GetCategoryList also reads this to place the custom group names.
        /// </summary>
        public Ucs7FileDataInfo GetUcs7FileDataInfo()
        {
            return _parameterDataModel.GetUcs7FileDataInfo();
        }

        public long Ucs7Export(string filePath)
        {
            return _parameterDataModel.ExportUcs7File(filePath);
        }

        public long Ucs7Import(string filePath, out Ucs7FileDataInfo dataInfo)
        {
            dataInfo = null;
            return _parameterDataModel.ImportUcs7File(filePath, out dataInfo);
        }

        public long Ucs7Copy(Ucs7FileDataInfo copyInfo)
        {
            return _parameterDataModel.Ucs7Copy(copyInfo);
        }

        public long ProjectRead(uint compornentId, int fileNo)
        {
            return _parameterDataModel.ReadProjectSaveDataValue(compornentId, fileNo);
        }

        public long ProjectSave(uint compornentId, ushort usIsSupported, ushort usIsEdited, bool SafetyParamTarget)
        {
            return _parameterDataModel.WriteProjectSaveDataValue(compornentId, usIsSupported, usIsEdited, SafetyParamTarget);
        }

        /// <summary>
        /// Always returns 0, whatever DeleteProjectSaveData does.
        /// </summary>
        public long ProjectDataDelete(uint compornentId, int fileNo)
        {
            long ret = 0;

            _parameterDataModel.DeleteProjectSaveData(compornentId, fileNo);

            return ret;
        }

        public bool CheckProjectSaveData(uint compornentId)
        {
            return _parameterDataModel.CheckProjectSaveData(compornentId);
        }

        public int GetProjectDataCount(uint compornentId)
        {
            return _parameterDataModel.GetProjectSaveDataCount(compornentId);
        }

        public bool GetProjectDataList(uint compornentId, out List<string> nameList)
        {
            return _parameterDataModel.GetProjectSaveDataNameList(compornentId, out nameList);
        }

        public long ReadCompareServoParam(uint compornentId, ref List<ItemParameterEditValue> servoParamInfo)
        {
            return _parameterDataModel.ReadCompareServoParam(compornentId, ref servoParamInfo);
        }

        /// <summary>
        /// Returns false when the file does not exist. Otherwise it returns true only when the
        /// detected type matches fileType exactly.
        /// </summary>
        public bool CheckImportFileType(string filePath, ParameterFileType fileType)
        {
            bool ret = false;
            if (File.Exists(filePath))
            {
                ParameterFileType type = _usrsFileService.CheckFileType(filePath);
                if (fileType == type)
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// 軸とパラメータの表示単位管理用キーを登録
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns>登録したキー</returns>
        public short AddAxisBindingKey(uint compornentId)
        {
            // Gives the component the lowest free key from 0 to 15. For example, with keys 0, 1
            // and 3 taken, it gets 2. Returns -1 when all 16 keys are used or when the component
            // already has a key; in that case its existing key is not returned.
            short retValue = -1;
            if (_dictAxisBindingKey.Count < 16)
            {
                if (!_dictAxisBindingKey.ContainsValue(compornentId))
                {
                    for (short key = 0; key < 16; key++)
                    {
                        if (!_dictAxisBindingKey.ContainsKey(key))
                        {
                            _dictAxisBindingKey.Add(key, compornentId);
                            retValue = key;
                            break;
                        }
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// 軸とパラメータの表示単位管理用キーを削除
        /// </summary>
        /// <param name="compornentId"></param>
        public void DeleteAxisBindingKey(uint compornentId)
        {
            // Removes the first key mapped to the component. The break right after Remove matters,
            // because changing a Dictionary while a foreach enumerates it makes the next step
            // throw.
            if (_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var item in _dictAxisBindingKey)
                {
                    if (item.Value == compornentId)
                    {
                        _dictAxisBindingKey.Remove(item.Key);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 軸対応コンポーネントIDから表示単位管理用キーを取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns>軸対応コンポーネントIDに対し、登録した表示単位管理用キー</returns>
        public short GetAxisBindingIndex(uint compornentId)
        {
            // Scans the values and returns the first key whose value matches, or -1 when the
            // component has no key.
            short retValue = -1;
            if (_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var item in _dictAxisBindingKey)
                {
                    if (item.Value == compornentId)
                    {
                        retValue = item.Key;
                        break;
                    }
                }
            }
            return retValue;
        }

        // BindingNameからコンポーネントIDを取得
        public bool GetAxisCompornentId(string bindingName, out uint cmpId)
        {
            bool ret = false;
            short key = -1;
            cmpId = 0;
            // "Axis3" becomes "3" and parses to key 3. Any other name has "Controller" removed
            // before parsing, so "Controller12" gives key 12, and a bare "5" also parses as key 5.
            if (bindingName.IndexOf("Axis") > -1)
            {
                // A name that does not parse as a short, or a key with no entry, leaves cmpId at 0
                // and the method returns false.
                if (short.TryParse(bindingName.Replace("Axis", string.Empty), out key))
                {
                    if (_dictAxisBindingKey.ContainsKey(key))
                    {
                        cmpId = _dictAxisBindingKey[key];
                        ret = true;
                    }
                }
            }
            else
            {
                if (short.TryParse(bindingName.Replace("Controller", string.Empty), out key))
                {
                    if (_dictAxisBindingKey.ContainsKey(key))
                    {
                        cmpId = _dictAxisBindingKey[key];
                        ret = true;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Axisセレクトキー
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public string GetAxisBindingName(uint compornentId)
        {
            // Returns an empty string when the component has no key. Otherwise, for example, key 2
            // gives "Axis2", which GetAxisCompornentId maps back to the same component.
            string retValue = string.Empty;
            short key = GetAxisBindingIndex(compornentId);
            if (key != -1)
            {
                retValue = "Axis" + key.ToString();
            }
            return retValue;
        }

        /// <summary>
        /// Controllerセレクトキー
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public string GetControllerBindingName(uint compornentId)
        {
            // Uses the same key as GetAxisBindingName, so "Axis2" and "Controller2" refer to the
            // same component.
            string retValue = string.Empty;
            short key = GetAxisBindingIndex(compornentId);
            if (key != -1)
            {
                retValue = "Controller" + key.ToString();
            }
            return retValue;
        }

        public IList<ItemParameterEditValue> GetEditParameterList(uint compornentId)
        {
            return _parameterDataModel.GetEditParameterList(compornentId);
        }

        // Mpfnc_ファイル入力
        public long Mpfnc_UsrsExport(bool bOnline, string in_strUsrsFilePath, uint in_unAxisComponentId, ushort in_unIsSupported, ushort in_unIsEdited, bool bMPERead)
        {
            // Passes both the online flag and bMPERead unchanged to the data model's export.
            return _parameterDataModel.Mpfnc_ExportUsrsFile(bOnline, in_strUsrsFilePath, in_unAxisComponentId, in_unIsSupported, in_unIsEdited, bMPERead);
        }
        public IList<ItemParameterEditValue> Mpfnc_GetAxisParameterEditlist(uint in_unAxisCompId, string filePath)
        {
            return _parameterDataModel.Mpfnc_GetAxisParameterEditlist(in_unAxisCompId, filePath);
        }

        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
        {
            // The two update methods hand the event arguments to the data model and do nothing
            // else.
            _parameterDataModel.UpdateRefUnitInfo(e);
        }

        public void UpdateAutoRefParamInfo(UpdateAutoRefParamInfoEventArgs e)
        {
            _parameterDataModel.UpdateAutoRefParamInfo(e);
        }

        /// <summary>
        /// 軸情報の編集パラメータ情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public IList<ItemParameterEditValue> GetDataModelAxisEditDict(uint compornentId)
        {
            return _parameterDataModel.GetAxisEditDict(compornentId);
        }
        public long ReadCompareControllerParam(uint compornentId, string filePath, ref List<ItemParameterEditValue> compControllerParamInfo)
        {
            return _parameterDataModel.ReadCompareControllerParam(compornentId, filePath, ref compControllerParamInfo);
        }

        /// <summary>
        /// usrs読み込みYMW7エラー表示
        /// </summary>
        public void ShowReadUsrsFileErrorMsg_YMW7()
        {
            _parameterDataModel.ShowReadUsrsFileErrorMsg_YMW7();
        }
        public long FlashWriteParameter(uint componentId)
        {
            return _parameterDataModel.FlashWriteServoEditParam(componentId);
        }

        public long GetExistSafetyParameter(uint componentId, ref ushort pSecurity)
        {
            return _parameterDataModel.GetExistSafetyPrm(componentId, ref pSecurity);
        }
        /// <summary>
        /// The data model sets bPowerOff, bDataErr and sErrMsg through ref, and the caller reads
        /// them after the call.
        /// </summary>
        public long WriteCtrlValToServo(uint compornentId,List<ItemParameterEditValue> paramList, bool bAllAxis, ref bool bPowerOff, ref bool bDataErr , ref string sErrMsg)
        {
            return _parameterDataModel.WriteCtrlValToServo(compornentId, paramList, bAllAxis, ref bPowerOff, ref bDataErr, ref sErrMsg);
        }
        public long ReadAllParameter_ALLAXIS(uint compornentId)
        {
            return _parameterDataModel.ReadServoAllParam_ALLAXIS(compornentId);
        }
        /// <summary>
        /// Same as WriteAllParameter, but reports power-off, flash-write and data-error states and
        /// an error message through ref arguments.
        /// </summary>
        public long WriteAllParameter_ALLAXIS(uint compornentId, ref bool bPowerOff, ref bool bParmFlashWrite, ref bool bDataErr, ref string sErrMsg)
        {
            return _parameterDataModel.WriteServoAllParam_ALLAXIS(compornentId, ref bPowerOff, ref bParmFlashWrite, ref bDataErr, ref sErrMsg);
        }
        #region パラメータ設定支援ツール
        /// <summary>
        /// 軸選択にパラメータが存在するかチェックし、
        /// 存在する場合はパラメータを返却する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <returns>編集エリアにパラメータが存在する場合、ItemParameterEditValue</returns>
        public ItemParameterEditValue AssistantGetParameterInfo(uint compornentId, uint paramId)
        {
            return _parameterDataModel.AssistantGetParameterInfo(compornentId, paramId);
        }
        /// <summary>
        /// パラメータ設定支援ツールから、
        /// 編集エリアのパラメータを変更する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <param name="value">設定値</param>
        /// <param name="changeIdList">パラメータ設定支援ツール変更パラメータリスト</param>
        public void AssistantChangeAxisVal(uint compornentId, uint paramId, uint value, ref List<uint> changeIdList)
        {
            _parameterDataModel.AssistantChangeAxisVal(compornentId, paramId, value, ref changeIdList);
        }
        #endregion
        #region コピー貼り付け
        /// <summary>
        /// Axisのデータをコピー貼り付けする
        /// </summary>
        /// <param name="iDataSizeSkipMode">コピー貼り付け条件:データサイズ</param>
        /// <param name="iOutofRangeSkipMode">コピー貼り付け条件:データ範囲の制限</param>
        /// <param name="listOriginalEditVal">コピー元の編集パラメータリスト</param>
        /// <param name="listTargetCompId">コピー先のコンポーネントIDリスト</param>
        /// <param name="retListCheck">チェック返却用リスト</param>
        /// <returns>コピー処理の実行結果</returns>
        public bool CopyAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg)
        {
            // retListCheck receives the per-target check results. The bool return is the data
            // model's overall result.
            return _parameterDataModel.CopyAxisData(iDataSizeSkipMode, iOutofRangeSkipMode, listOriginalEditVal, listTargetCompId, ref retListCheck, bRefUnitSelectedFlg);
        }

        /// <summary>
        /// 表示単位で設定されているデータを、編集エリアの単位へ変換する
        /// </summary>
        /// <param name="target">張り付け先の編集パラパラメータリスト</param>
        /// <param name="uAxisVal">コピーした値</param>
        /// <returns>編集エリアの単位に合わせたデータ</returns>
        public string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg)
        {
            return _parameterDataModel.GetConvertPasteVal(target, uAxisVal, bRefUnitSelectedFlg);
        }
        #endregion コピー貼り付け
        #region サーボパラメータファイルからサーボネットワークに追加
        public bool AddFileServoWithFile(string sFilePath, ref uint nParentID, bool bCoopYMW7)
        {
            // The data model may change nParentID through ref.
            return _parameterDataModel.AddFileServoWithFile(sFilePath, ref nParentID, bCoopYMW7);
        }
        #endregion
        /// <summary>
        /// コンポーネント単位コピー
        /// </summary>
        /// <param name="iDataSizeSkipMode">コピー貼り付け条件:データサイズ</param>
        /// <param name="iOutofRangeSkipMode">コピー貼り付け条件:データ範囲の制限</param>
        /// <param name="iCompMode">コピー貼り付け条件:リードオンリープリントコピー</param>
        /// <param name="listEditVal">コピー元の編集パラメータリスト</param>
        /// <param name="listTargetCompId">コピー先のコンポーネントIDリスト</param>
        /// <param name="retListCheck">チェック返却用リスト</param>
        /// <param name="bRefUnitSelectedFlg">編集エリアのチェックボックス</param>
        /// <param name="bReadOnlyChangedFlg">介入抑制機能変更値使用するか</param>
        public bool CopyCompAxisData(int iDataSizeSkipMode, int iOutofRangeSkipMode, int iCompMode, List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck, bool bRefUnitSelectedFlg, bool bReadOnlyChangedFlg = false)
        {
            // bReadOnlyChangedFlg defaults to false when the caller leaves it out.
            return _parameterDataModel.CopyCompAxisData(iDataSizeSkipMode, iOutofRangeSkipMode, iCompMode, listEditVal, listTargetCompId, ref retListCheck, bRefUnitSelectedFlg, bReadOnlyChangedFlg);
        }
        public ItemParameterHeader GetImportFileParameterHeader(uint compornentId, string filePath, bool bDataCreate, bool bCoopYMW7)
        {
            // This is the same call that ParameterEditInit makes in mode 2.
            return _parameterDataModel.GetImportFileParameterHeader(compornentId, filePath, bDataCreate, bCoopYMW7);
        }
        public void RemoveComponentImportFileServo(uint servoCompId)
        {
            _parameterDataModel.RemoveComponentImportFileServo(servoCompId);
        }
        public IList<ItemParameterRange> GetAxisPrmRangeDict(uint compornentId)
        {
            return _parameterDataModel.GetAxisPrmRangeDict(compornentId);
        }
        public IList<ItemParameterLimit> GetAxisPrmLimitDict(uint compornentId)
        {
            return _parameterDataModel.GetAxisPrmLimitDict(compornentId);
        }
        /// <summary>
        /// ini may be null. It is passed on as a nullable value without being checked.
        /// </summary>
        public bool SetPrmInfoRange(uint compornentId, long ParameterId, long min, long max, long? ini)
        {
            return _parameterDataModel.SetPrmInfoRange(compornentId, ParameterId, min, max, ini);
        }
        /// <summary>
        /// 詳細エディタのパラメータの参照するパラメータの取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="strRange"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public bool CreateParamRange(uint compornentId, string strRange, ref ItemRange range)
        {
            return _parameterDataModel.CreateParamRange(compornentId, strRange, ref range);
        }
        public long GetRangeValue(uint compornentId, ItemRange range)
        {
            return _parameterDataModel.GetRangeValue(compornentId, range);
        }
        /// <summary>
        /// axis is set to null first, and then the data model assigns it through its own out
        /// parameter.
        /// </summary>
        public long GetRangeValue(uint compornentId, ItemRange range, out ItemParameterEditValue axis)
        {
            axis = null;
            return _parameterDataModel.GetRangeValue(compornentId, range, out axis);
        }
        public long ConvRangeValue(string conv, long value)
        {
            return _parameterDataModel.ConvRangeValue(conv, value);
        }
        public ItemParameterEditValue GetParameterInfo(uint compornentId, uint paramId)
        {
            return _parameterDataModel.GetParameterInfo(compornentId, paramId);
        }
        public uint CheckConnectServo(uint servoCmpId)
        {
            return _parameterDataModel.CheckConnectServo(servoCmpId);
        }
        /// <summary>
        /// YERISのコネクト開始処理
        /// </summary>
        /// <param name="axisCmpId"></param>
        /// <param name="errorCode"></param>
        public void SetConnectServoBegin(uint axisCmpId, uint errorCode)
        {
            _parameterDataModel.SetConnectServoBegin(axisCmpId, errorCode);
        }
        /// <summary>
        /// YERISのコネクト終了処理
        /// </summary>
        /// <param name="axisCmpId"></param>
        public void SetConnectServoEnd(uint axisCmpId)
        {
            _parameterDataModel.SetConnectServoEnd(axisCmpId);
        }

        /// <summary>
        /// DictAxisInfo is cleared before the data model is disposed, because its getter and setter
        /// both go through _parameterDataModel. Setting it to null writes null into the data
        /// model's AxisInfoDict.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (DictAxisInfo != null)
                    {
                        DictAxisInfo.Clear();
                        DictAxisInfo = null;
                    }

                    // Setting ParameterData to null raises PropertyChanged, so any bound view sees
                    // the collection go away.
                    if (ParameterData != null)
                    {
                        ParameterData.Clear();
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
            // Set even when disposing is false, so a finalizer pass also marks the object as
            // disposed without touching managed objects.
            _disposed = true;
        }

        /// <summary>
        /// Runs only if Dispose was never called. It leaves the collections and the data model
        /// alone.
        /// </summary>
        ~ObservableParameterModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer has nothing left to do, so it is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}

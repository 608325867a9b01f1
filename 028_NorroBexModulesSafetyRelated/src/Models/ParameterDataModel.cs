/*
 * Holds the editable safety parameters of servo axes and the values shown and edited for them.
 * Axis headers are built by GetParameterHeader, which calls CreateParamInfo to fill
 * AxisParaKeyDict with display entries and AxisEditDict with edit entries, and CreateNibbleInfo to
 * add one edit entry per nibble. Values then come from defaults through SetAxisVal, from backup
 * files or parameter lists through ReadUsrsFileParamData and SetParameterData, or from a paste
 * through CheckCopyVal and ChangeAxisCopyVal. GetCategorylist must run first for the same
 * component ID, because GetCategoryID reads the cached category lists and a parameter with
 * category 0 is never added.
 */
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// 安全パラメータ編集データモデル
    /// </summary>
    public class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region "定数"

        /// <summary>プロジェクトフォルダに作成されるパラメータバックアップファイルの格納用ディレクトリ名</summary>
        private const string PROJ_SAVEDATA_PATH = @"SafetyRelated\";

        /// <summary>プロジェクトフォルダに作成されるパラメータバックアップファイル名の書式</summary>
        private const string PROJ_SAVEDATA_NAME = @"Backup{0:D2}.usrs";

        #endregion

        #region "メンバー変数"

        /// <summary>関数サーボサービスのインスタンス格納用</summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>コンポーネントサービスのインスタンス格納用</summary>
        private readonly IComponentService _componentService;

        /// <summary>リソースサービスのインスタンス格納用</summary>
        private readonly IResourceService _resourceService;

        /// <summary>USRSファイルサービスのインスタンス格納用</summary>
        private readonly IUsrsFileService _fileService;

        /// <summary>関数プロジェクトのインスタンス格納用</summary>
        private readonly IFunctionProject _functionProject;

        /// <summary>製品情報サービスのインスタンス格納用</summary>
        private readonly IProductInfoService _productInfoService;

        /// <summary>プログレスウィンドウサービスのインスタンス格納用</summary>
        private readonly IProgressWindowService _pwService;

        /// <summary>メッセージボックスサービスのインスタンス格納用</summary>
        private readonly IMessageBoxService _msgboxService;

        /// <summary>エラーサービスのインスタンス格納用</summary>
        private readonly IErrorService _errorService;

        /// <summary>プロセス間通信サービスのインスタンス格納用</summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>関数コネクトのインスタンス格納用</summary>
        private readonly IFunctionConnect _functionConnect;

        /// <summary>安全機能オプションサービスのインスタンス格納用</summary>
        private readonly IAsmxComponentService _AsmxComponentService;

        /// <summary>破棄済みフラグ</summary>
        private bool _disposed;

        /// <summary>パラメータ表示情報(軸単位)</summary>
        public Dictionary<ItemParameterKey, ItemParameterDispFixed> AxisParaKeyDict { get; private set; }

        /// <summary>パラメータ編集情報(軸単位)</summary>
        public Dictionary<ItemParameterEditValue, uint> AxisEditDict { get; private set; }

        /// <summary>パラメータ編集をする軸情報(親機単位)を格納するディクショナリ</summary>
        public Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }

        /// <summary>応用個別(ASP以外)補正中断判定値</summary>
        private uint SAFETY_CANCEL = 0xFFFFFFFD;

        /// <summary>パラメータ表示情報</summary>
        private List<ItemParameterDispFixed> _paraFixelist = new List<ItemParameterDispFixed>();

        /// <summary>ニブル情報</summary>
        private List<ItemParameterNibble> _nibbleList = new List<ItemParameterNibble>();

        /// <summary>分類名リスト(親機単位)</summary>
        private Dictionary<uint, List<ItemParameterCategory>> _categoryList = new Dictionary<uint, List<ItemParameterCategory>>();

        #endregion

        /// <summary>
        /// リソースファイル名
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        #region 初期化系

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">DIコンテナ</param>
        public ParameterDataModel(IUnityContainer container)
        {
            // Each service is resolved once here and kept for the model's lifetime. Unity throws
            // when it cannot build a requested interface, so construction fails if any of these
            // twelve services cannot be resolved.
            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _fileService = container.Resolve<IUsrsFileService>();
            _functionProject = container.Resolve<IFunctionProject>();
            _productInfoService = container.Resolve<IProductInfoService>();
            _pwService = container.Resolve<IProgressWindowService>();
            _msgboxService = container.Resolve<IMessageBoxService>();
            _errorService = container.Resolve<IErrorService>();
            _interprocComService = container.Resolve<IInterprocessComService>();
            _functionConnect = container.Resolve<IFunctionConnect>();
            // In this class this service is used only by GetCategorylist, to narrow the category
            // list for axes whose option check returns true.
            _AsmxComponentService = container.Resolve<IAsmxComponentService>();

            // SetInit creates the two public dictionaries up front, so every lookup method can
            // query them without a null check until Dispose sets them to null.
            SetInit();
        }

        /// <summary>
        /// モデルのパラメータを初期化する
        /// </summary>
        void SetInit()
        {
            // AxisParaKeyDict maps a key built from component, parameter, class flag, class number
            // and unit to a display entry. AxisEditDict uses each edit entry as its own key and
            // stores its component ID as the value; DeleteServoList and UpdateRefUnitInfo search
            // by that value.
            AxisParaKeyDict = new Dictionary<ItemParameterKey, ItemParameterDispFixed>();
            AxisEditDict = new Dictionary<ItemParameterEditValue, uint>();
        }

        /// <summary>
        /// ニブル情報リストを取得する
        /// </summary>
        /// <param name="parameterId">パラメータID</param>
        /// <returns>ニブル情報リスト</returns>
        public IList<ItemParameterNibble> GetParameterNibblelist(long parameterId)
        {
            // Filters the cached nibble records by parameter ID only, across all components, and
            // sorts them by Pos. A new list is returned on each call, and it is empty when no
            // record matches.
            return _nibbleList.Where(x => x.ParameterId == parameterId).OrderBy(x => x.Pos).ToList<ItemParameterNibble>();
        }

        /// <summary>
        /// 分類情報リストを取得する。（親機単位）
        /// </summary>
        /// <param name="componentId">コンポーネントID(親機に対するもの)</param>
        public IList<ItemParameterCategory> GetCategorylist(uint componentId)
        {
            ushort num;

            uint lastErr = 0;
            ushort groupVal = 0;
            ItemParameterCategory category;
            EvlavanServoUSER_PRM_GPINFO oneElement = null;
            EvlavanServoUSER_PRM_GPINFO[] categoryArray;

            // The list is always returned. It stays empty when any of the three servo calls fails,
            // and in that case the error is recorded against componentId.
            List<ItemParameterCategory> categorylist = new List<ItemParameterCategory>();

            //グループ情報を取得する
            oneElement = new EvlavanServoUSER_PRM_GPINFO();

            //リターン判定
            if (_functionServo.YeUserPrmGetAddGroupInfoIF(componentId, 2, ref oneElement) != 1)
            {
                // Servo interface calls in this class report success with 1. On any other result
                // the last error code is fetched and passed to the error service, and the else-if
                // chain stops, so later calls are skipped.
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _errorService.SetError(componentId, lastErr);
            }
            //リターン判定
            else if (_functionServo.YeUserPrmGetGroupNumIF(componentId, ref groupVal) != 1)
            {
                // The group count is only asked for after the first call succeeded. It sizes the
                // array that the next call fills.
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _errorService.SetError(componentId, lastErr);
            }
            else
            {
                //情報エリアを作成する
                categoryArray = new EvlavanServoUSER_PRM_GPINFO[groupVal];
                // The interface fills the array through ref, so every slot is created first. A
                // count of 0 gives an empty array, and the result is an empty category list.
                for (num = 0; num < groupVal; num++)
                {
                    categoryArray[num] = new EvlavanServoUSER_PRM_GPINFO();
                }
                //リターン判定
                if (_functionServo.YeUserPrmGetGroupInfoIF(componentId, ref categoryArray) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(componentId, lastErr);
                }
                else
                {
                    // The component's axis options decide whether the category list is filtered
                    // before it is cached.
                    var componentInfo = _componentService.GetComponent(componentId);
                    if (_AsmxComponentService.GetServoAxisOptionIsAsmx(componentInfo.GetAxisInfo()))
                    {
                        // The filter gets the IDs of all groups and returns the allowed ones. A
                        // HashSet makes each lookup constant time. The kept groups stay in their
                        // original order, and groupVal is reset so that the loop below matches the
                        // shorter array. For example, 6 groups with 4 allowed IDs leave groupVal
                        // at 4.
                        var categoryIdSet = new HashSet<uint>(_AsmxComponentService.FilterContainerSafetyPrmCategoryID(categoryArray.Select(gpInfo => gpInfo.lID).ToList()));
                        categoryArray = categoryArray.Where(gpInfo => categoryIdSet.Contains(gpInfo.lID)).ToArray();
                        groupVal = (ushort)categoryArray.Length;
                    }
                    //情報を格納する
                    for (num = 0; num < groupVal; num++)
                    {
                        // Convert.ToUInt16 throws OverflowException for an ID outside 0 to 65535,
                        // so the servo must report IDs in that range.
                        category = new ItemParameterCategory(Convert.ToUInt16(categoryArray[num].lID), categoryArray[num].cName);
                        categorylist.Add(category);
                    }
                    //分類リストを保持する
                    if (!_categoryList.ContainsKey(componentId))
                    {
                        // Only the first list for a component is cached. Later calls still build
                        // and return a fresh list but leave the cached one as it was, until
                        // DeleteServoList removes that key.
                        _categoryList.Add(componentId, categorylist);
                    }
                }
            }

            return categorylist;
        }

        /// <summary>
        /// 分類情報取得
        /// </summary>
        /// <returns>分類情報</returns>
        public List<ItemParameterCategory> GetCategoryList()
        {
            // Merges the cached lists of all components into one list, keeping the first
            // occurrence of each category. Contains uses the equality that ItemParameterCategory
            // defines. The order follows the dictionary's enumeration and then each list's order.
            List<ItemParameterCategory> retCategoryList = new List<ItemParameterCategory>();

            foreach (var Category in _categoryList)
            {
                foreach (var item in Category.Value)
                {
                    if (!retCategoryList.Contains(item))
                    {
                        retCategoryList.Add(item);
                    }
                }
            }
            return retCategoryList;
        }

        /// <summary>
        /// パラメータ表示情報リストを取得する。
        /// </summary>
        /// <returns>追加があった場合はパラメータ表示情報リスト、なければ空リスト</returns>
        public IList<ItemParameterDispFixed> GetParameterDispFixedlist()
        {
            // The count is taken before merging, so the method can tell whether AxisParaKeyDict
            // added anything. For example, a list of 10 that gains 2 entries returns the field
            // itself with 12 entries. A second call with nothing new returns a new empty list.
            // Callers who get the field share it with the model.
            int new_cnt = _paraFixelist.Count();
            foreach (KeyValuePair<ItemParameterKey, ItemParameterDispFixed> item in AxisParaKeyDict)
            {
                if (!_paraFixelist.Contains(item.Value))
                {
                    _paraFixelist.Add(item.Value);
                }
            }

            if (new_cnt != _paraFixelist.Count()) 
            {
                return _paraFixelist;
            }else
            {
                // 空リスト返却
                return new List<ItemParameterDispFixed>();
            }
        }

        /// <summary>
        ///  パラメータ編集情報リストを取得する(コンポーネントとパラメータIDでフィルタ）
        /// </summary>
        /// <param name="itemHeader">操作対象の軸情報</param>
        /// <param name="projectReadFlag">プロジェクト保存データの読み込みフラグ</param>
        /// <returns>パラメータ編集情報リスト</returns>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag)
        {
            // Chooses where the axis values come from: a project backup file when projectReadFlag
            // is set and one exists, otherwise the defaults. Only a result of 1 produces a list.
            long ret = 1;
            List<ItemParameterEditValue> editlist = null;

            if (projectReadFlag)
            {
                // Backup files are counted under the parent component, because
                // GetProjectSaveDataCount passes the ID to the project's temp-file size lookup.
                uint parentId = _componentService.GetComponentParentID(itemHeader.ComponentId);
                // プロジェクトフォルダに作成されたプロジェクト保存データの数を取得する
                if (0 < GetProjectSaveDataCount(parentId))
                {
                    // パラメータバックアップデータから値を取得する(編集はしない)
                    ret = ReadProjectSaveDataValue(itemHeader.ComponentId, 1, false);
                    // Only backup file 1 is read, with editFlag false, so its values are written
                    // as read values through SetAxisVal and nothing is marked as edited. -3 means
                    // the user declined the compatibility warning, and defaults are used instead.
                    // A read error gives -1, and the method then returns null.
                    if (ret == -3)
                    {
                        // キャンセルが選択されたのでデフォルトを読み込む
                        ret = ReadDefaultValue(itemHeader.ComponentId);
                    }
                }
                else
                {
                    // デフォルト値を書き込む
                    ret = ReadDefaultValue(itemHeader.ComponentId);
                }
            }
            else
            {
                // デフォルト値を書き込む
                ret = ReadDefaultValue(itemHeader.ComponentId);
            }

            // The list holds every edit entry of the component, nibble entries included, sorted by
            // ParameterId. Where never returns null, so after a success the list may be empty but
            // is not null.
            if (ret == 1)
            {
                var editValues = AxisEditDict.Keys.Where(x => x.ComponentId == itemHeader.ComponentId).OrderBy(x => x.ParameterId);
                if (editValues != null)
                {
                    editlist = new List<ItemParameterEditValue>(editValues);
                }
            }
            return editlist;
        }


        /// <summary>
        /// パラメータ編集情報リストを取得する
        /// </summary>
        /// <param name="itemHeader">操作対象の軸情報</param>
        /// <returns>パラメータ編集情報リスト</returns>
        public IList<ItemParameterEditValue> GetAxisParameterEditedlist(ItemParameterHeader itemHeader)
        {
            // Returns the component's current edit entries without loading anything. Because the
            // LINQ result is never null, this gives an empty list rather than null when nothing
            // matches.
            List<ItemParameterEditValue> editedlist = null;

            var editValues = AxisEditDict.Keys.Where(x => x.ComponentId == itemHeader.ComponentId).OrderBy(x => x.ParameterId);
            if (editValues != null)
            {
                editedlist = new List<ItemParameterEditValue>(editValues);
            }
            return editedlist;
        }

        /// <summary>
        /// パラメータ編集 Dict値の取得
        /// </summary>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <returns>パラメータ編集 Dict値</returns>
        public IList<ItemParameterEditValue> GetAxisEditDict(uint componentId)
        {
            // Unlike GetAxisParameterEditedlist, this returns null when the component has no
            // entries. Count() runs the query once, and the list constructor runs it again.
            List<ItemParameterEditValue> editAxisVal = null;

            var editValues = AxisEditDict.Keys.Where(x => x.ComponentId == componentId).OrderBy(x => x.ParameterId);
            if (editValues != null && editValues.Count() > 0)
            {
                editAxisVal = new List<ItemParameterEditValue>(editValues);
            }
            return editAxisVal;
        }

        /// <summary>
        ///  パラメータ表示情報と編集情報リストを作成する。
        /// </summary>
        /// <param name="axisInfo">操作対象の軸情報</param>
        /// <returns>常にfalse</returns>
        private bool CreateParamInfo(ref ItemParameterHeader axisInfo)
        {
            // ret is never changed, so the result is false. The real output is the entries added
            // to AxisParaKeyDict, AxisEditDict and the nibble cache.
            bool ret = false;

            uint lastErr = 0;
            uint paramCategory = 0;
            uint componentId = 0;
            ushort paramNum = 0;
            uint[] paramIdList;
            EvlavanServoPRMINFO paraData;
            bool flashParam = false;

            // The header's component ID is used for every servo call and as the component of every
            // entry created.
            componentId = axisInfo.ComponentId;
            //パラメータ総数の取得
            if (_functionServo.YeGetPrmContainerSafetyNumberIF(componentId, ref paramNum) != 1)
            {
                // If the safety parameter count cannot be read, nothing is added for this axis.
                _functionServo.YeGetLastErrorIF(ref lastErr);
                _errorService.SetError(componentId, lastErr);
            }
            else
            {
                //パラメータIDリストの取得
                paramIdList = new uint[paramNum];
                // The ID array is sized from the count above, and the interface fills it through
                // ref.
                if (_functionServo.YeGetPrmContainerSafetyIdListIF(componentId, ref paramIdList) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(componentId, lastErr);
                }
                else
                {
                    //パラメータ情報の取得
                    foreach (uint item in paramIdList)
                    {
                        // A new info object is created for each parameter ID. The first failed
                        // info call records the error and breaks the loop. Parameters handled
                        // before it stay in the dictionaries, and later IDs are not read.
                        paraData = null;
                        paraData = new EvlavanServoPRMINFO();
                        if (_functionServo.YeGetPrmContainerSafetyInfoIF(componentId, item, ref paraData) != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref lastErr);
                            _errorService.SetError(componentId, lastErr);
                            break;
                        }
                        else
                        {
                            //編集種別100は対象外
                            if ((paraData.edit_type != 100)
                             && ((paraData.access_level & axisInfo.AccessLevel) != 0))
                            {
                                // A parameter is kept only if its edit type is not 100 and its
                                // access level shares at least one bit with the axis level. For
                                // example, a parameter level of 0x02 passes with an axis level of
                                // 0x03 and fails with 0x01. Its category name must also resolve to
                                // a non-zero ID in the cached category list.
                                paramCategory = GetCategoryID(componentId, paraData.category);
                                if (paramCategory != 0)
                                {
                                    // Category IDs from 3000 to 3500 inclusive are skipped. For
                                    // example, 2999 and 3501 are kept, while 3000 and 3500 are
                                    // dropped.
                                    if ((3000 > paramCategory) || (3500 < paramCategory))
                                    {
                                        // The edit entry copies the servo's description of the
                                        // parameter: addresses, size, limits, initial value,
                                        // units, types and levels. Later checks read from it.
                                        ItemParameterEditValue editParam = new ItemParameterEditValue();
                                        editParam.ComponentId = componentId;
                                        editParam.ParameterId = paraData.id;
                                        editParam.UserConstant = paraData.prm_number;
                                        // This looks up the same ID as paramCategory above, so
                                        // both hold the same value.
                                        editParam.CategoryNameId = GetCategoryID(componentId, paraData.category);
                                        editParam.CategoryName = paraData.category;
                                        editParam.ParameterName = paraData.prm_name;
                                        editParam.NibbleDataId = paraData.nibble_id;
                                        editParam.DecDataId = paraData.decdata_id;
                                        editParam.DecdataNum = paraData.decdata_num;
                                        editParam.NonvolatileAddress = paraData.nonvolatile_addr;
                                        editParam.VolatileAddress = paraData.volatile_addr;
                                        editParam.Size = paraData.size;
                                        editParam.Max = paraData.max;
                                        editParam.Min = paraData.min;
                                        editParam.MaxCheck = paraData.max_check;
                                        editParam.MinCheck = paraData.min_check;
                                        editParam.InitialValue = paraData.initial_value;
                                        editParam.Unit = paraData.unit;
                                        editParam.UnitMultiplier = paraData.unit_multiplier;
                                        editParam.UnitName = paraData.unit_name;
                                        editParam.EditType = paraData.edit_type;
                                        editParam.DispType = paraData.disp_type;
                                        editParam.UserLevel = paraData.user_level;
                                        editParam.AccessLevel = paraData.access_level;
                                        editParam.SvControlType = paraData.sv_control_type;
                                        editParam.ControlMode = paraData.control_mode;
                                        editParam.EffectiveTiming = paraData.effective_timing;
                                        editParam.ParameterHelp = paraData.help_id;

                                        // FLASHパラメータ判別
                                        if (11 == editParam.EditType || 12 == editParam.EditType || 15 == editParam.EditType || 16 == editParam.EditType ||
                                            13 == editParam.EditType || 14 == editParam.EditType)
                                        {
                                            // Edit types 11 to 16 mark the entry with Flash = 1.
                                            // The same range is applied to nibble entries in
                                            // CreateNibbleInfo.
                                            editParam.Flash = 1;
                                            if (!flashParam)
                                            {
                                                flashParam = true;
                                            }
                                        }

                                        //ユニット設定用
                                        editParam.RefUnitFlg = false;
                                        // The conversion unit fields start as copies of the raw
                                        // unit fields. RefUnitFlg is false here, so
                                        // UpdateRefUnitInfo, which only touches entries with
                                        // RefUnitFlg set, leaves these entries alone unless the
                                        // flag is set elsewhere.
                                        editParam.Unit_Conversion = paraData.unit;
                                        editParam.UnitMultiplier_Conversion = paraData.unit_multiplier;
                                        editParam.UnitName_Conversion = paraData.unit_name;


                                        //表示種別判定
                                        if (ParameterCommon.CHECK_DeckType(editParam.EditType))
                                        {
                                            // For selectable types the table of allowed values is
                                            // fetched. The array is pre-filled because the
                                            // interface fills it through ref. If the fetch fails,
                                            // continue skips the rest of this parameter, so it is
                                            // added to neither dictionary.
                                            EvlavanServoSELECTPRMINFO[] retSelectPrmInfo = new EvlavanServoSELECTPRMINFO[editParam.DecdataNum];
                                            for (int i = 0; i < editParam.DecdataNum; i++)
                                            {
                                                retSelectPrmInfo[i] = new EvlavanServoSELECTPRMINFO();
                                            }
                                            //デコード情報エリアを取得する
                                            if (_functionServo.YeGetSelectPrmInfoIF(componentId, (uint)editParam.DecdataNum, (uint)editParam.DecDataId, ref retSelectPrmInfo) != 1)
                                            {
                                                _functionServo.YeGetLastErrorIF(ref lastErr);
                                                _errorService.SetError(componentId, lastErr);
                                                continue;
                                            }

                                            // Entries are read until the first empty description.
                                            // If a value repeats, its first description is kept.
                                            // CheckDec later accepts only values that are keys of
                                            // ClassDecContent.
                                            for (int j = 0; j < retSelectPrmInfo.Length; j++)
                                            {
                                                if (string.IsNullOrEmpty(retSelectPrmInfo[j].description))
                                                {
                                                    break;
                                                }
                                                if (!editParam.ClassDecContent.ContainsKey(retSelectPrmInfo[j].value))
                                                {
                                                    editParam.ClassDecContent.Add(retSelectPrmInfo[j].value, retSelectPrmInfo[j].description);
                                                }
                                            }
                                        }
                                        //ニブル情報を持つかどうかの判定
                                        if (editParam.NibbleDataId > 0)
                                        {
                                            // ClassFlg marks a parameter that owns nibble entries.
                                            // ClassNo is 0 in both branches, which is what
                                            // GetParameterInfo and GetParameterList filter on, so
                                            // parent parameters can always be found there.
                                            editParam.ClassFlg = true;
                                            editParam.ClassNo = 0;
                                        }
                                        else
                                        {
                                            editParam.ClassFlg = false;
                                            editParam.ClassNo = 0;
                                        }

                                        //データグリッドに入力値であることを表示する
                                        editParam.EditFlg = false;

                                        //出力データセット
                                        ItemParameterDispFixed dispParam = new ItemParameterDispFixed();
                                        // The display entry copies only the fields the grid shows.
                                        // It is stored separately from the edit entry and is not
                                        // updated when values change.
                                        dispParam.ParameterId = editParam.ParameterId;
                                        dispParam.UserConstant = editParam.UserConstant;
                                        dispParam.ClassFlg = editParam.ClassFlg;
                                        dispParam.ClassNo = editParam.ClassNo;
                                        dispParam.CategoryNameId = editParam.CategoryNameId;
                                        dispParam.CategoryName = editParam.CategoryName;
                                        dispParam.ParameterName = editParam.ParameterName;
                                        dispParam.NibbleDataId = editParam.NibbleDataId;
                                        dispParam.DecDataId = editParam.DecDataId;
                                        dispParam.DecdataNum = editParam.DecdataNum;
                                        dispParam.Size = editParam.Size;
                                        dispParam.Unit = editParam.Unit;
                                        dispParam.EditType = editParam.EditType;
                                        dispParam.DispType = editParam.DispType;

                                        // The key includes Unit as well as component, parameter
                                        // and class fields. Lookups in AxisParaKeyDict therefore
                                        // need the same unit to hit.
                                        ItemParameterKey paramKey = new ItemParameterKey();
                                        paramKey.ComponentId = editParam.ComponentId;
                                        paramKey.ParameterId = editParam.ParameterId;
                                        paramKey.ClassFlg = editParam.ClassFlg;
                                        paramKey.ClassNo = editParam.ClassNo;
                                        paramKey.Unit = editParam.Unit;

                                        // Running this again for the same axis replaces the
                                        // display entry under an equal key instead of adding a
                                        // duplicate.
                                        if (!this.AxisParaKeyDict.ContainsKey(paramKey))
                                        {
                                            AxisParaKeyDict.Add(paramKey, dispParam);
                                        }
                                        else
                                        {
                                            AxisParaKeyDict[paramKey] = dispParam;
                                        }

                                        // When an equal key already exists, the indexer keeps the
                                        // original key object and only stores the component ID
                                        // again, so the fields of this new editParam are not kept.
                                        // What counts as equal is decided by
                                        // ItemParameterEditValue.
                                        if (!this.AxisEditDict.ContainsKey(editParam))
                                        {
                                            AxisEditDict.Add(editParam, editParam.ComponentId);
                                        }
                                        else
                                        {
                                            AxisEditDict[editParam] = editParam.ComponentId;
                                        }

                                        //ニブル情報の作成
                                        if (editParam.ClassFlg)
                                        {
                                            // Nibble entries are created after the parent entry is
                                            // stored, so that GetNibbleInfoList can later find
                                            // them together with their parent by component and
                                            // parameter ID.
                                            CreateNibbleInfo(componentId, editParam);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// ニブル情報を作成する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramaInfo">パラメータ編集情報</param>
        /// <returns>常にfalse</returns>
        private bool CreateNibbleInfo(uint componentId, ItemParameterEditValue paramaInfo)
        {
            // The result is always false. Its only output is the nibble records and edit entries
            // it adds. A null or nibble-less parameter adds nothing.
            bool ret = false;
            ushort num;

            uint lastErr = 0;
            ushort nibble_Num = 0;

            if (paramaInfo == null)
            {
                return ret;
            }

            if (paramaInfo.NibbleDataId > 0)
            {
                //ニブル情報総数の取得
                if (_functionServo.YeGetPrmNibbleInfoNumIF(componentId, (uint)paramaInfo.NibbleDataId, ref nibble_Num) != 1)
                {
                    // The nibble data is fetched in three steps, each sized from the one before:
                    // the count, then the base info per nibble (position, size, choice count and
                    // name), and then the choice arrays.
                    _functionServo.YeGetLastErrorIF(ref lastErr);
                    _errorService.SetError(componentId, lastErr);
                }
                else
                {
                    //ニブル情報エリアの作成
                    EvlavanServoNIBBLE_EX_INFO[] nibbleInfo = new EvlavanServoNIBBLE_EX_INFO[nibble_Num];
                    // Each slot is pre-filled because the base info call fills the array through
                    // ref.
                    for (num = 0; num < nibble_Num; num++)
                    {
                        nibbleInfo[num] = new EvlavanServoNIBBLE_EX_INFO();
                    }
                    //ニブル情報の取得
                    if (_functionServo.YeGetPrmNibbleInfoBaseIF(componentId, (uint)paramaInfo.NibbleDataId, ref nibbleInfo) != 1)
                    {
                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        _errorService.SetError(componentId, lastErr);
                    }
                    else
                    {
                        //ニブル情報数群エリアの作成
                        for (num = 0; num < nibble_Num; num++)
                        {
                            // Each nibble's choice array is sized from the num value that the base
                            // call reported. It must be allocated before the next call fills it.
                            nibbleInfo[num].nibble = new EvlavanServoNIBBLE_ELEM[nibbleInfo[num].num];
                            for (int ii = 0; ii < nibbleInfo[num].num; ii++)
                            {
                                nibbleInfo[num].nibble[ii] = new EvlavanServoNIBBLE_ELEM();
                            }
                        }

                        //ニブル情報ニブル情報数群取得
                        if (_functionServo.YeGetPrmNibbleInfoIF(componentId, (uint)paramaInfo.NibbleDataId, ref nibbleInfo) != 1)
                        {
                            _functionServo.YeGetLastErrorIF(ref lastErr);
                            _errorService.SetError(componentId, lastErr);
                        }
                        else
                        {
                            //ニブル情報の情報の保持
                            for (num = 0; num < nibble_Num; num++)
                            {
                                // A null slot is skipped, so the other nibbles of the parameter
                                // are still recorded.
                                if (nibbleInfo[num] == null)
                                {
                                    continue;
                                }

                                // The nibble record is added to the cache only once under the
                                // record type's equality. GetParameterNibblelist reads it back by
                                // parameter ID.
                                ItemParameterNibble nibble = new ItemParameterNibble(paramaInfo.ParameterId, paramaInfo.NibbleDataId, nibbleInfo[num].pos, nibbleInfo[num].size, nibbleInfo[num].initial_value, nibbleInfo[num].nibble_name);

                                if (!_nibbleList.Contains(nibble))
                                {
                                    _nibbleList.Add(nibble);
                                }
                                //パラメータ編集情報の作成
                                ItemParameterEditValue AxisEdit = new ItemParameterEditValue();
                                // A nibble entry has ClassFlg false and ClassNo set to the nibble
                                // data ID, which is non-zero here. This keeps it out of
                                // GetParameterInfo and GetParameterList, which require ClassNo 0,
                                // and puts it into GetNibbleInfoList.
                                AxisEdit.ComponentId = componentId;
                                AxisEdit.ClassFlg = false;
                                AxisEdit.ClassNo = paramaInfo.NibbleDataId;
                                AxisEdit.ClassPos = nibbleInfo[num].pos;
                                AxisEdit.ClassPosNm = nibbleInfo[num].nibble_name;
                                AxisEdit.ParameterId = paramaInfo.ParameterId;
                                AxisEdit.Unit = paramaInfo.Unit;
                                AxisEdit.NibbleDataId = paramaInfo.NibbleDataId;
                                AxisEdit.DecDataId = paramaInfo.DecDataId;
                                AxisEdit.DecdataNum = paramaInfo.DecdataNum;
                                // The size comes from the nibble, not the parent, so every later
                                // extraction and check on this entry uses the nibble's own width.
                                AxisEdit.Size = nibbleInfo[num].size;
                                AxisEdit.Max = paramaInfo.Max;
                                AxisEdit.Min = paramaInfo.Min;
                                AxisEdit.MaxCheck = paramaInfo.MaxCheck;
                                AxisEdit.MinCheck = paramaInfo.MinCheck;
                                if (ParameterCommon.CHECK_BitType(paramaInfo.EditType))
                                {
                                    // The nibble's initial value is cut from the parent's initial
                                    // value by bit, byte or nibble extraction at this position and
                                    // size. Which one is used depends on the parent's edit type.
                                    AxisEdit.InitialValue = (int)ParameterCommon.GET_bitValue((UInt32)paramaInfo.InitialValue, nibbleInfo[num].size, nibbleInfo[num].pos);
                                }
                                else if (ParameterCommon.CHECK_ByteType(paramaInfo.EditType))
                                {
                                    AxisEdit.InitialValue = (int)ParameterCommon.GET_byteValue((UInt32)paramaInfo.InitialValue, nibbleInfo[num].size, nibbleInfo[num].pos);
                                }
                                else
                                {
                                    AxisEdit.InitialValue = (int)ParameterCommon.GET_nibbleValue((UInt32)paramaInfo.InitialValue, nibbleInfo[num].size, nibbleInfo[num].pos);
                                }
                                AxisEdit.EditType = paramaInfo.EditType;
                                AxisEdit.DispType = paramaInfo.DispType;
                                AxisEdit.UserLevel = paramaInfo.UserLevel;
                                // The access level is the nibble's own, so a nibble can differ
                                // from its parent parameter.
                                AxisEdit.AccessLevel = nibbleInfo[num].access_level;

                                //ユニットは変換のみなのでバラメータのコピーでよい
                                AxisEdit.SvControlType = paramaInfo.SvControlType;
                                AxisEdit.ControlMode = paramaInfo.ControlMode;
                                AxisEdit.EffectiveTiming = paramaInfo.EffectiveTiming;
                                AxisEdit.ParameterHelp = paramaInfo.ParameterHelp;

                                AxisEdit.EditFlg = false;

                                //ニブル情報内のフラッシュパラメータ判別
                                if (AxisEdit.EditType >= 11 && AxisEdit.EditType <= 16)
                                {
                                    // Nibble entries of parents with edit types 11 to 16 also get
                                    // Flash = 1.
                                    AxisEdit.Flash = 1;
                                }

                                //分類ニブル用選択肢Dict
                                Dictionary<uint, string> dec_Dic = new Dictionary<uint, string>();
                                for (int ii = 0; ii < nibbleInfo[num].num; ii++)
                                {
                                    // Maps each allowed nibble value to its display name, for
                                    // CheckNibble and CheckNibbleContent. Dictionary.Add throws
                                    // ArgumentException if the servo reports the same value twice.
                                    dec_Dic.Add(nibbleInfo[num].nibble[ii].value, nibbleInfo[num].nibble[ii].nibble_val_name);
                                }
                                AxisEdit.ClassNibbleContent = dec_Dic;

                                if (!this.AxisEditDict.ContainsKey(AxisEdit))
                                {
                                    // Unlike parent entries, an existing equal nibble entry is
                                    // neither replaced nor updated.
                                    AxisEditDict.Add(AxisEdit, componentId);
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        #endregion

        #region 軸情報系

        /// <summary>
        /// 軸情報を取得する
        /// </summary>
        /// <param name="componentId">軸毎のコンポーネントID</param>
        /// <param name="filePath">バックアップファイルのフルパス</param>
        /// <returns>軸情報(ItemParameterHeader)</returns>
        public ItemParameterHeader GetParameterHeader(uint componentId, string filePath)
        {
            // Builds the header for one axis and, as a side effect, loads its parameter
            // definitions into the dictionaries. The servo name, online state, access level and
            // support state all come from the parent component.
            var axisInfo = new ItemParameterHeader();

            // コンポーネントID
            axisInfo.ComponentId = componentId;
            // サーボID
            uint parentId = _componentService.GetComponentParentID(componentId);
            axisInfo.ServoId = parentId;
            // サーボ名称
            string servoName = string.Empty;
            if (GetServoName(parentId, ref servoName))
            {
                // The servo name is only set when the lookup succeeds. Otherwise the header keeps
                // the value it was created with.
                axisInfo.ServoNm = servoName;
            }
            // 軸毎の名称
            string componentName = string.Empty;
            if (GetAxisName(componentId, ref componentName))
            {
                // GetAxisName always returns true, so this assignment always runs, even with an
                // empty name.
                axisInfo.AxisNm = componentName;
            }

            // The online state decides whether the access level and comments are read from the
            // device or from the file at filePath.
            axisInfo.OnFlg = _componentService.GetComponent(_componentService.GetComponentParentID(componentId)).GetIsOnline();
            // AccessLevel has to be set before CreateParamInfo runs, because that method keeps
            // only parameters whose access level shares a bit with it.
            axisInfo.AccessLevel = ReadAccessLevel(parentId, axisInfo.OnFlg, filePath);
            axisInfo.ProjectSaveFlg = false;
            axisInfo.AxisComments = ReadAxisComents(componentId, axisInfo.OnFlg, filePath);
            // The result is 1 when the axis options and Y setting pass GetUnSupportedState, and 0
            // otherwise.
            axisInfo.IsSupported = GetUnSupportedState(_componentService.GetComponent(_componentService.GetComponentParentID(componentId)).GetAxisInfo());
            axisInfo.IsPnlCommandFlag = _componentService.GetComponentIsPnlCommandFlag(componentId);

            // This runs last so the header is complete when the parameter filter reads it. The
            // header is returned whether loading succeeded or not.
            CreateParamInfo(ref axisInfo);

            return axisInfo;
        }

        /// <summary>
        /// アクセスレベルを切り替える
        /// </summary>
        /// <param name="componentId">コンポーネントのID</param>
        /// <param name="IsOnline">オンライン判定</param>
        /// <param name="filePath">読込ファイルのフルパス</param>
        /// <returns>アクセスレベル値</returns>
        private ushort ReadAccessLevel(uint componentId, bool IsOnline, string filePath)
        {
            // The level defaults to 1. Offline, it is read from the file when a path is given and
            // the file reads. Online, it is read from the device only when the connection status
            // is 0. Every failure keeps 1.
            ushort accessLevel = 1;
            List<UsrsFileData> readData;
            uint connectStatus = 0;

            if (!IsOnline)
            {
                // オフライン
                if (!string.IsNullOrEmpty(filePath) && _fileService.ReadFileData(filePath, out readData))
                {
                    // The "ACCESS-LEVEL" tag is tried first, and "AccessLevel" only if the first
                    // is missing. Only the first field of the tag's value is used.
                    string[] valCol = _fileService.GetValue("ACCESS-LEVEL", readData);
                    if (null == valCol)
                    {
                        // 上がダメなら下のタグはどうか
                        valCol = _fileService.GetValue("AccessLevel", readData);
                    }

                    if (null != valCol)
                    {
                        // 値が数値に変換できなきゃダメ
                        if (!ushort.TryParse(valCol[0], out accessLevel))
                        {
                            // TryParse sets its output to 0 on failure, so the default 1 has to be
                            // restored here.
                            accessLevel = 1;
                        }
                    }
                }
            }
            else
            {
                // オンライン
                _functionServo.YeGetServoConnectStatusIF(componentId, ref connectStatus);
                // The device is only asked for its level when the reported connection status is 0.
                // Any other status leaves the default.
                if (0 == connectStatus)
                {
                    // Begin and End bracket the status read. End is called even when the status
                    // call fails, because a failure only resets the value.
                    _functionServo.YePassBeginIF(componentId);
                    if (1 != _functionServo.YePassGetStatusIF(componentId, ref accessLevel))
                    {
                        accessLevel = 1;
                    }
                    _functionServo.YePassEndIF(componentId);
                }
            }

            return accessLevel;
        }

        #endregion

        #region デリート
        /// <summary>
        /// パラメータ情報の削除を行う
        /// </summary>
        /// <param name="list">コンポーネントIDのリスト</param>
        /// <returns>0</returns>
        public long DeleteServoList(List<uint> list)
        {
            // Removes everything held for the given component IDs. It always returns 0. An ID with
            // no entries is skipped without error.
            long ret = 0;

            foreach (uint key in list)
            {
                // The matches are copied with ToList before removal, because removing from a
                // dictionary while enumerating it throws.
                var editValues = AxisEditDict.Where(x => (x.Value == key)).ToList();
                if (editValues != null && editValues.Count() > 0)
                {
                    foreach (var editValue in editValues)
                    {
                        this.AxisEditDict.Remove(editValue.Key);
                        // The category cache is keyed by the same ID as the edit entries' value.
                        // It is only removed when the component had at least one edit entry, and
                        // only the first removal has any effect.
                        this._categoryList.Remove(editValue.Value);
                    }
                }

                // Display entries are removed both from the dictionary and from the shared display
                // list. List.Remove deletes the first equal element.
                var paraValues = AxisParaKeyDict.Where(x => x.Key.ComponentId == key).ToList();
                if (paraValues != null && paraValues.Count() > 0)
                {
                    foreach (var paraValue in paraValues)
                    {
                        this._paraFixelist.Remove(paraValue.Value);
                        this.AxisParaKeyDict.Remove(paraValue.Key);
                    }
                }
            }
            return ret;
        }
        #endregion

        #region 軸情報系

        /// <summary>
        /// サーボ毎の名称を取得する
        /// </summary>
        /// <param name="servoId">サーボのコンポーネントID</param>
        /// <param name="name">表示関数から取得した名称</param>
        /// <returns>取得状態</returns>
        private bool GetServoName(uint servoId, ref string name)
        {
            // Passes on the product info service's own success result.
            var rc = _productInfoService.GetDispServoName(servoId, ref name);
            return rc;
        }

        /// <summary>
        /// 軸毎の名称を取得する
        /// </summary>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <param name="name">表示関数から取得した名称</param>
        /// <returns>取得状態</returns>
        private bool GetAxisName(uint componentId, ref string name)
        {
            // The service's result is ignored, so callers always see success and use whatever name
            // was written.
            _productInfoService.GetDispExAddress(componentId, ref name);

            return true;
        }

        #endregion

        /// <summary>
        /// パラメータ編集Dictからパラメータ値をリストで取得する(コンポーネントIDのみでフィルタ)
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>パラメータ編集情報リスト</returns>
        private IList<ItemParameterEditValue> GetParameterList(uint componentId)
        {
            // Only entries with ClassNo 0, which are parent or plain parameters, are returned,
            // sorted by ParameterId. The result is null when the component has none, which callers
            // must check.
            List<ItemParameterEditValue> retParam = null;

            var editValues = AxisEditDict.Keys.Where(x => (x.ComponentId == componentId && 0 == x.ClassNo)).OrderBy(x => x.ParameterId);
            if (editValues != null && editValues.Count() > 0)
            {
                retParam = new List<ItemParameterEditValue>(editValues);
            }
            return retParam;
        }

        /// <summary>
        /// パラメータ編集Dictからパラメータ値を取得する（コンポーネントIDとパラメータIDでフィルタ）
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <returns>パラメータ編集情報</returns>
        public ItemParameterEditValue GetParameterInfo(uint componentId, uint paramId)
        {
            // Exactly one match is required. Both no match and more than one match give null.
            // SetAxisVal uses the result without a check, so it must only be called for IDs that
            // exist.
            List<ItemParameterEditValue> retParam = null;
            ItemParameterEditValue ret = null;

            var editValues = AxisEditDict.Keys.Where(x => (x.ComponentId == componentId && 0 == x.ClassNo && x.ParameterId == paramId));
            if (editValues != null)
            {
                retParam = new List<ItemParameterEditValue>(editValues);
                if (retParam.Count() == 1)
                {
                    ret = retParam[0];
                }
            }

            return ret;
        }

        /// <summary>
        /// パラメータ編集Dictからパラメータ値を取得する（コンポーネントIDとパラメータ名称でフィルタ）
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramName">パラメータ名称</param>
        /// <returns>パラメータ編集情報</returns>
        private ItemParameterEditValue GetParameterInfo2(uint componentId, string paramName)
        {
            List<ItemParameterEditValue> retParam = null;
            ItemParameterEditValue ret = null;

            // Matches on the parameter's UserConstant text by String.CompareTo, which compares
            // with the current culture. As in GetParameterInfo, only a single match is returned.
            var editValues = AxisEditDict.Keys.Where(x => (x.ComponentId == componentId && 0 == x.ClassNo && 0 == x.UserConstant.CompareTo(paramName)));
            if (editValues != null)
            {
                retParam = new List<ItemParameterEditValue>(editValues);
                if (1 == retParam.Count())
                {
                    ret = retParam[0];
                }
            }

            return ret;
        }

        /// <summary>
        /// ニブル詳細情報を取得する
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <returns>ニブル詳細情報リスト</returns>
        private IList<ItemParameterEditValue> GetNibbleInfoList(uint componentId, uint paramId)
        {
            List<ItemParameterEditValue> retParam = null;

            // Returns the nibble entries of one parameter (ClassFlg false and a non-zero nibble
            // data ID), sorted by position. The list is never null, but it is empty for parameters
            // without nibbles.
            var editValues = AxisEditDict.Keys.Where(x => (x.ComponentId == componentId && !x.ClassFlg && 0 != x.NibbleDataId && x.ParameterId == paramId)).OrderBy(x => x.ClassPos);
            if (editValues != null)
            {
                retParam = new List<ItemParameterEditValue>(editValues);
            }
            return retParam;
        }

        /// <summary>
        /// パラメータ編集Dictにパラメータ値をセットする（コンポーネントIDとパラメータIDでフィルタ）
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <param name="value">パラメータ値</param>
        /// <param name="bSetFlashWriteFlg">Flash全パラメータを同時設定する</param>
        /// <param name="bEditClearFlg">編集フラグクリアフラグ</param>
        private void SetAxisVal(uint componentId, uint paramId, uint value, bool bSetFlashWriteFlg, bool bEditClearFlg = false)
        {
            // Writes a value read from a device, file or defaults without marking it as edited.
            // The read error flag is always cleared, and the edit flag only when bEditClearFlg is
            // set.
            ItemParameterEditValue editParam = GetParameterInfo(componentId, paramId);
            editParam.ReadErrFlg = false;
            if (bEditClearFlg)
            {
                editParam.EditFlg = false;
            }

            // キャラノズル座標系の極性処理用に追加(編集値への書込み不要)
            if (paramId == 1 || paramId == 11)
            {
                // パラメータ取得用
                ItemParameterServoValue[] retArray = null;
                // 極性を取得するパラメータを設定しているコンポーネントID(初期値1は使用しない)
                uint selectComponentId = 1;
                // For parameter IDs 1 and 11 on an online parent whose servo ID is 182, some
                // nibbles of the value are replaced with values read live from a sibling axis
                // before the value is stored.
                uint parentId = _componentService.GetComponentParentID(componentId);
                var component = _componentService.GetComponent(parentId);
                // オンラインの場合のみ 
                if (component.GetIsOnline())
                {
                    // サーボIDを取得
                    uint servoId = 0;
                    _productInfoService.GetServoID(parentId, ref servoId);
                    // CHARACTOR NOZZLE
                    if (servoId == 182)
                    {
                        // 表示対象のコンポーネントを取得する
                        List<uint> compList = _componentService.GetComponentList(parentId);
                        // 軸数分取得する
                        for (int i = 0; i < compList.Count; i++)
                        {
                            var compInfo = _componentService.GetComponent(compList[i]).GetComponentInfo();
                            // Parameter 11 reads from the sibling axis with address 0 and
                            // parameter 1 from the one with address 1. If none matches,
                            // selectComponentId stays 1.
                            if ((paramId == 11 && compInfo.MDLConInfo.AxisInfo.exaddr == 0)
                                || (paramId == 1 && compInfo.MDLConInfo.AxisInfo.exaddr == 1))
                            {
                                selectComponentId = compList[i];
                                break;
                            }
                        }
                        // 編集情報リストを作成する
                        var itemparam = GetParameterList(selectComponentId);

                        // サーボからパラメータ情報をリストで取得する
                        uint[] plist = new uint[itemparam.Count()];
                        for (int i = 0; i < itemparam.Count(); i++)
                        {
                            plist[i] = (uint)itemparam[i].ParameterId;
                        }
                        // This is a blocking batch read that also drives the progress window.
                        // retArray receives only the entries read before the batch stopped.
                        ReadServoValue(selectComponentId, plist, ref retArray);

                        for (int i = 0; i < retArray.Length; i++)
                        {
                            // パラメータ値取得
                            if (retArray[i].ParamID == paramId)
                            {
                                // Maps nibble positions 0 to 3 to the bit masks 1, 2, 4 and 8.
                                // Position 4 maps to -1, whose bits are all set, so it matches any
                                // non-zero digit mask. A position above 4 throws
                                // IndexOutOfRangeException.
                                int[] bitNo = { 1, 2, 4, 8, -1 };
                                // ニブル情報リストを取得する
                                var nibbleList = GetNibbleInfoList(componentId, paramId);
                                if (nibbleList != null)
                                {
                                    // Only nibbles whose position bit is set in the digit mask
                                    // take the sibling's value. For example, a mask of 0b0101
                                    // copies positions 0 and 2 and keeps the incoming value at
                                    // positions 1 and 3.
                                    int inDigit = ParameterCommon.GET_Common_Digit(editParam.EditType);
                                    foreach (var nibble in nibbleList)
                                    {
                                        if ((inDigit & bitNo[nibble.ClassPos]) != 0)
                                        {
                                            var val = ParameterCommon.GET_nibbleValue(retArray[i].Value, nibble.Size, nibble.ClassPos);
                                            value = ParameterCommon.SET_nibbleValue(value, nibble.Size, nibble.ClassPos, val);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // ニブル表示
            if (editParam.DispType == 3)
            {
                // With display type 3 the parent stores the value, cut to its low byte for byte
                // types (0x1234 becomes 0x34), and each nibble entry gets its own slice of the
                // uncut value.
                if (ParameterCommon.CHECK_ByteType(editParam.EditType))
                {
                    editParam.AxisVal = value & 0xFF;
                }
                else
                {
                    editParam.AxisVal = value;
                }

                // ニブル情報リストを取得する
                var nibbleList = GetNibbleInfoList(componentId, paramId);
                // GetNibbleInfoList never returns null, so a parameter without nibbles skips this
                // loop.
                foreach (var nibble in nibbleList)
                {
                    if (ParameterCommon.CHECK_BitType(nibble.EditType))
                    {
                        // Bit-type nibbles take a bit field at the nibble's position and size.
                        // Each nibble also gets its read error flag cleared.
                        uint handleData = ParameterCommon.GET_bitValue(value, nibble.Size, nibble.ClassPos);
                        nibble.AxisVal = handleData;
                        nibble.ReadErrFlg = false;
                        if (bEditClearFlg)
                        {
                            nibble.EditFlg = false;
                        }
                    }
                    else if (ParameterCommon.CHECK_ByteType(nibble.EditType))
                    {
                        uint handleData;
                        // Byte-type nibbles take a byte-wise slice. The edit flag is only cleared
                        // when asked, as for the parent.
                        handleData = ParameterCommon.GET_byteValue(value, nibble.Size, nibble.ClassPos);
                        nibble.AxisVal = handleData;
                        nibble.ReadErrFlg = false;
                        if (bEditClearFlg)
                        {
                            nibble.EditFlg = false;
                        }
                    }
                    else
                    {
                        //ニブル変換処理
                        uint handleData = ParameterCommon.GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                        // Every other type uses nibble extraction with the same size and position.
                        nibble.AxisVal = handleData;
                        nibble.ReadErrFlg = false;
                        if (bEditClearFlg)
                        {
                            nibble.EditFlg = false;
                        }
                    }
                }
            }
            else
            {
                // For display types other than 3 only the parent entry is updated. Nibble entries
                // of such a parameter keep their old values.
                if (ParameterCommon.CHECK_ByteType(editParam.EditType))
                {
                    //上位バイトは捨てるので下位1バイトのみを変換する
                    editParam.AxisVal = value & 0xFF;
                    // Byte types keep only the low byte, so 0x1234 is stored as 0x34.
                    return;
                }
                else
                {
                    editParam.AxisVal = value;
                }
            }
        }

        /// <summary>
        /// パラメータ編集Dictからパラメータ値を書き換える
        /// </summary>
        /// <param name="componentId">コンポーネントId</param>
        /// <param name="paramId">パラメータID</param>
        /// <param name="value">パラメータ値</param>
        /// <param name="changeIdList">変更変更対象コンポーネントリスト</param>
        private void ChangeAxisVal(uint componentId, uint paramId, uint value, ref List<uint> changeIdList)
        {
            // パラメータ編集Dictからパラメータ情報を取得する
            ItemParameterEditValue editParam = GetParameterInfo(componentId, paramId);
            // Records a value as a user edit. Missing parameters are ignored. The edit flag and
            // the change list are only touched when the value differs or the last read failed.
            if (editParam != null)
            {
                //リターンやプロジェクト読込では、前の値が0の場合0が変換されないので　OR 条件追加
                if ((editParam.ReadErrFlg == true) || (editParam.AxisVal != value))
                {
                    // 値が書き換わる場合のみ編集フラグをセットする
                    editParam.AxisVal = value;
                    editParam.EditFlg = true;

                    // 書き換わる場合、軸のコンポーネントIDをリストに保持する
                    if (!changeIdList.Contains(componentId))
                    {
                        // The change list collects each changed axis once, so callers get one
                        // entry per axis however many of its parameters changed.
                        changeIdList.Add(componentId);
                    }

                    // For a parent with nibbles, each nibble slice is compared on its own. Only
                    // the nibbles whose slice changed, or whose last read failed, are marked as
                    // edited. For example, a change in one nibble marks one nibble entry.
                    if (editParam.ClassFlg)
                    {
                        // ニブル情報リストを取得する
                        var nibbleList = GetNibbleInfoList(componentId, paramId);
                        if (nibbleList != null)
                        {
                            foreach (var nibble in nibbleList)
                            {
                                if (ParameterCommon.CHECK_BitType(nibble.EditType))
                                {
                                    // Bit-type nibbles compare the bit field at their position and
                                    // size.
                                    uint handleData = ParameterCommon.GET_bitValue(value, nibble.Size, nibble.ClassPos);
                                    if ((nibble.ReadErrFlg == true) || (nibble.AxisVal != handleData))
                                    {
                                        nibble.AxisVal = handleData;
                                        nibble.EditFlg = true;
                                    }
                                }
                                else if (ParameterCommon.CHECK_ByteType(nibble.EditType))
                                {
                                    uint handleData;
                                    // Byte-type nibbles compare the byte-wise slice.
                                    handleData = ParameterCommon.GET_byteValue(value, nibble.Size, nibble.ClassPos);
                                    if ((nibble.ReadErrFlg == true) || (nibble.AxisVal != handleData))
                                    {
                                        nibble.AxisVal = handleData;
                                        nibble.EditFlg = true;
                                    }
                                }
                                else
                                {
                                    // Every other type compares the nibble slice.
                                    uint handleData = ParameterCommon.GET_nibbleValue(value, nibble.Size, nibble.ClassPos);
                                    if ((nibble.ReadErrFlg == true) || (nibble.AxisVal != handleData))
                                    {
                                        nibble.AxisVal = handleData;
                                        nibble.EditFlg = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// パラメータ編集Dictからパラメータ値をを取得する（コンポーネントIDとパラメータIDでフィルタ）
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="paramId">パラメータID</param>
        /// <returns>パラメータ値</returns>
        private uint GetAxisVal(uint componentId, uint paramId)
        {
            // A missing parameter gives 0, which callers cannot tell apart from a stored value of
            // 0.
            uint ret = 0;

            // パラメータ編集Dictからパラメータ情報を取得する
            ItemParameterEditValue editParam = GetParameterInfo(componentId, paramId);
            if (editParam != null)
            {
                ret = editParam.AxisVal;
            }

            return ret;
        }

        /// <summary>
        /// 分類番号取得処理
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="categoryName">分類番号の元となる文字列</param>
        /// <returns>分類番号</returns>
        private uint GetCategoryID(uint componentId, string categoryName)
        {
            // Returns the ID of the first cached category of the component whose name matches
            // exactly. It returns 0 when the component has no cache or no category has that name,
            // and CreateParamInfo treats 0 as excluded.
            uint retVal = 0;

            if (_categoryList.ContainsKey(componentId))
            {
                List<ItemParameterCategory> categorylist = _categoryList[componentId];
                if (categorylist != null)
                {
                    foreach (var item in categorylist.Where(x => x.CategoryName == categoryName))
                    {
                        if (item == null)
                        {
                            break;
                        }
                        retVal = item.CategoryId;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// サーボからパラメータ情報をリストで取得する
        /// </summary>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <param name="paramIDList">パラメータIDリスト</param>
        /// <param name="valueInfo">パラメータ値配列</param>
        /// <returns>処理結果</returns>
        private long ReadServoValue(uint componentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Reads parameter values from the device in one batch while updating the progress
            // window. It returns 1 on success, -1 on an error status, -2 on a failed completion
            // poll, or the start call's own result. An empty ID list returns 1 and leaves
            // valueInfo unchanged.
            long ret = 1;

            uint lastErr = 0;

            EvlavanServoMONITOR_STATUS excuteStatus;
            EvlavanServoPRMVALUEINFO[] retBuf;
            int paramCount = 0;
            int readCount = 0;
            ushort readSign = 1;
            ushort pasTimePrmIdPos = 0;

            IntPtr target = IntPtr.Zero;
            IntPtr targetSub = IntPtr.Zero;
            ItemParameterEditValue retParam = null;

            // The first ID must resolve through GetParameterInfo, because its name is shown before
            // the read starts.
            paramCount = paramIDList.Length;
            {
                if (paramCount < 1)
                { return ret; }
            }

            excuteStatus = new EvlavanServoMONITOR_STATUS();
            // Result slots are pre-filled because the copy call fills the array through ref.
            retBuf = new EvlavanServoPRMVALUEINFO[paramCount];
            for (int i = 0; i < paramCount; i++)
            {
                retBuf[i] = new EvlavanServoPRMVALUEINFO();
            }

            //パラメータ数設定
            _pwService.SetParamMaxCount(paramCount);
            //最初のハンドルNoの設定
            _pwService.StartAxisID(componentId);
            //最初のパラメータの名称を設定する
            retParam = GetParameterInfo(componentId, paramIDList[0]);
            // The progress label has the form "UserConstant:ParameterName".
            _pwService.StartParamName(string.Format("{0}:{1}", retParam.UserConstant, retParam.ParameterName));

            uint connectStatus = 0;
            // The batch is only started when the connection status is 0. Otherwise nothing is
            // read, and the result count below is worked out from an empty status object.
            _functionServo.YeGetServoConnectStatusIF(componentId, ref connectStatus);
            if (connectStatus == 0)
            {
                //バッチ処理(パラメータ読み込み)を行う関数
                ret = _functionServo.YeGetPrmValueBatchIF(componentId, 36151, 0, 0, (ushort)paramCount, ref paramIDList, ref target, ref targetSub);
                if (ret != 1)
                {
                    //処理失敗(安全パラメータでのキャンセルはエラーとしない)
                    if (ret != SAFETY_CANCEL)
                    {
                        //関数エラー
                        _functionServo.YeGetLastErrorIF(ref lastErr);
                        // A start result equal to SAFETY_CANCEL is not recorded as an error, but
                        // it still skips polling, and ret keeps that value.
                        _errorService.SetError(componentId, lastErr);
                    }
                }
                else
                {
                    //正常終了
                    while (true)
                    {
                        //バッチ処理の完了確認を行う関数
                        excuteStatus = null;
                        excuteStatus = new EvlavanServoMONITOR_STATUS();
                        // Polls without any delay until the status is completion, error or
                        // unknown, or until the poll itself fails. pasTimePrmIdPos reports how
                        // many parameters are done.
                        ret = _functionServo.YeGetPrmValueBatchCompleteIF(componentId, 36151, ref excuteStatus, ref pasTimePrmIdPos);
                        if (ret != 1)
                        {
                            readSign = 0;
                            ret = -2;
                            //上位システムへアラームをあげる
                            _functionServo.YeGetLastErrorIF(ref lastErr);
                            _errorService.SetError(componentId, lastErr);
                            break;
                        }
                        switch (excuteStatus.execute_status)
                        {
                            case (uint)ExcutiveStatus.WAIT:			//パラメータバッチアクセス処理終了待ち
                            case (uint)ExcutiveStatus.EXECUTION:			//パラメータバッチアクセス処理中
                                if (0 < pasTimePrmIdPos)
                                {
                                    // Progress moves to the reported index, and the next
                                    // parameter's name is shown while the index is still inside
                                    // the list. For example, 10 IDs at index 3 show a count of 3
                                    // and the label of paramIDList[3].
                                    _pwService.ParamCountValue(pasTimePrmIdPos);
                                    if (pasTimePrmIdPos < paramIDList.Length)
                                    {
                                        retParam = GetParameterInfo(componentId, paramIDList[pasTimePrmIdPos]);
                                        _pwService.StartParamName(string.Format("{0}:{1}", retParam.UserConstant, retParam.ParameterName));

                                    }
                                }
                                readSign = 1;
                                break;
                            case (uint)ExcutiveStatus.COMPLETION:			//処理完了
                                if (0 < pasTimePrmIdPos)
                                {
                                    // On completion the final count is shown and the loop ends
                                    // with ret still 1.
                                    _pwService.ParamCountValue(pasTimePrmIdPos);
                                }
                                readSign = 0;
                                break;
                            case (uint)ExcutiveStatus.ERROR:			//異常終了
                            default://正当性チェック用 
                                readSign = 0;
                                // Error and unknown statuses end the loop with -1 and report the
                                // status itself, not the last error code.
                                ret = -1;
                                // Any unrecognised status is treated like ERROR.
                                _errorService.SetCommStatusError(componentId, (ExcutiveStatus)excuteStatus.execute_status);
                                break;
                        }
                        if (readSign == 0)
                        {
                            break;
                        }
                    }
                }
                //読み込み結果をコピーする
                _functionServo.YeGetPrmValueBatchCopyIF(target, targetSub, ref retBuf);
            }

            //ポインタを補正
            readCount = 0;
            // After COMPLETION, every requested entry is returned. In all other cases the reported
            // data ID limits the result.
            if (excuteStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
            {
                //読出し不可能でキャンセルされた場合
                readCount = paramCount;
            }
            else
            {
                //読出し不可能なパラメータのパラメータIDが見つかるというかキャンセルされていいるケースの場合
                for (int i = 0; i < paramCount; i++)
                {
                    // If the batch did not complete, only the IDs before the one named in the
                    // status data are returned. For example, IDs {5, 7, 9} with data 7 return only
                    // ID 5. If no ID matches, all entries are returned.
                    if (paramIDList[i] == excuteStatus.data)
                    {
                        break;
                    }
                    readCount++;
                }
            }

            //結果を格納する
            valueInfo = new ItemParameterServoValue[readCount];

            for (int i = 0; i < readCount; i++)
            {
                // Each result pairs the requested ID at index i with buffer slot i, so the buffer
                // must come back in request order.
                valueInfo[i] = new ItemParameterServoValue(paramIDList[i], retBuf[i]);
            }

            if (retBuf != null)
            {
                retBuf = null;
            }

            return ret;
        }

        /// <summary>
        /// デフォルト情報をセットする
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>処理結果</returns>
        public long ReadDefaultValue(uint componentId)
        {
            // Writes each parent parameter's InitialValue through SetAxisVal, and that also sets
            // the nibble slices. It always returns 1. The cast to uint turns a negative initial
            // value such as -1 into 0xFFFFFFFF.
            long ret = 1;

            //初期化で読み込まれたデフォルト値を編集情報(Property)に書き込む
            var listData = GetParameterList(componentId);
            if (listData != null)
            {
                for (int i = 0; i < listData.Count(); i++)
                {
                    // SetAxisVal is called without clearing edit flags, so entries edited before
                    // keep their EditFlg.
                    SetAxisVal(componentId, (uint)listData[i].ParameterId, (uint)listData[i].InitialValue, false);
                }
            }

            return ret;
        }

        #region プロジェクト保存データ読込み

        /// <summary>
        /// プロジェクトフォルダに作成されたパラメータバックアップファイル名のフルパスを取得する
        /// </summary>
        /// <param name="fileNo">ファイル名末尾の番号</param>
        /// <returns>パラメータバックアップファイルのフルパス</returns>
        private string GetProjectSavePath(int fileNo)
        {
            var retValue = string.Empty;
            // The path is relative to the project folder. For example, fileNo 1 gives
            // "SafetyRelated\Backup01.usrs".
            retValue = PROJ_SAVEDATA_PATH + GetProjectSaveDataName(fileNo);
            return retValue;
        }

        /// <summary>
        /// プロジェクトフォルダに作成されたパラメータバックアップファイル名を取得する
        /// </summary>
        /// <param name="fileNo">ファイル名末尾の番号</param>
        /// <returns>パラメータバックアップファイル名</returns>
        private string GetProjectSaveDataName(int fileNo)
        {
            var retValue = string.Empty;
            // D2 pads the number to at least two digits: 3 gives "Backup03.usrs" and 10 gives
            // "Backup10.usrs".
            retValue = string.Format(PROJ_SAVEDATA_NAME, fileNo);
            return retValue;
        }

        /// <summary>
        /// プロジェクトフォルダに作成されたパラメータバックアップファイルを読込み
        /// パラメータ編集Dictにセットする
        /// </summary>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <param name="fileNo">ファイル名末尾の番号</param>
        /// <param name="editFlag">初期化編集フラグ</param>
        /// <returns>処理結果</returns>
        private long ReadProjectSaveDataValue(uint componentId, int fileNo, bool editFlag)
        {
            // Returns 1 on success, -1 after showing a read error, and -3 when the user declines
            // to open an incompatible file.
            long ret = 1;
            string fullPath = string.Empty;
            List<UsrsFileData> readData;

            // 軸のコンポーネントIDから親機のコンポーネントIDを取得する
            uint parentId = _componentService.GetComponentParentID(componentId);

            // プロジェクトフォルダに作成されたパラメータバックアップファイルのフルパスを取得する
            fullPath = GetProjectSavePath(fileNo);
            // USRSファイルを読込みUsrsFileDataリストを作成する
            if (!_fileService.ReadProjectData(parentId, fullPath, out readData))
            {
                // A file that cannot be read ends the method after the error message, with nothing
                // written.
                string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                ret = -1;
            }
            else
            {
                // 対象ファイルの互換性判定
                if (!CheckUnSupported(readData))
                {
                    // 互換性なしメッセージを表示し起動確認
                    string msg = _resourceService.GetResourceString(_resxName, "MB_WARN_UNSUPPORTED_OPEN_USRS_EXP");
                    // The default button is No, so confirming the warning without choosing leaves
                    // the file unread.
                    if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        ret = -3;
                    }
                }

                if (ret != -3)
                {
                    //軸位置順リストを取得する
                    List<uint> compList = _componentService.GetComponentList(parentId);
                    // File sections are keyed by the axis's position under the parent, so the axis
                    // is located in the parent's component list and its index is passed on.
                    for (ushort i = 0; i < compList.Count; ++i)
                    {
                        if (componentId == compList[i])
                        {
                            // A failed section read shows the error and stops, but values already
                            // written for this axis stay.
                            if (!ReadUsrsFileParamData(readData, i, compList[i], editFlag))
                            {
                                string msg = _resourceService.GetResourceString(_resxName, "MB_ERR_READPROJ_ERROR_EXP");
                                _msgboxService.ShowMsg(msg, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                                ret = -1;
                                break;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// プロジェクトフォルダにパラメータバックアップファイルが存在しているかを確認する(1Byte以上書き込まれているファイルが存在している)
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <returns>確認結果</returns>
        public bool CheckProjectSaveData(uint componentId)
        {
            var ret = false;
            // Only file 1 is checked. A non-zero size counts as present.
            string fullPath = GetProjectSavePath(1);

            if (0 != _functionProject.GetSizeTmpFile((int)componentId, fullPath))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// プロジェクトフォルダに作成されたプロジェクト保存データの数を取得する
        /// </summary>
        /// <param name="componentId">親機のコンポーネントID</param>
        /// <returns>プロジェクトフォルダに作成されたプロジェクト保存データの数</returns>
        public int GetProjectSaveDataCount(uint componentId)
        {
            int ret = 0;
            string fullPath = string.Empty;

            // Counts consecutive backup files from 1, stopping at the first empty one and at 10 at
            // most. For example, files 1 and 2 present, 3 empty and 4 present give 2.
            for (int i = 1; i <= 10; ++i)
            {
                fullPath = GetProjectSavePath(i);
                if (0 == _functionProject.GetSizeTmpFile((int)componentId, fullPath))
                {
                    break;
                }
                ret++;
            }
            return ret;
        }

        #endregion

        #region パラメータ軸コピー

        /// <summary>
        /// コピー処理
        /// </summary>
        /// <param name="iDataSizeSkipMode"> データサイズ違い時処理
        /// <para>0:停止</para>
        /// <para>1:スキップし、不整合結果を表示</para>
        /// <para>2:スキップ</para>
        /// </param>
        /// <param name="iOutofRangeSkipMode">  貼り付け値が設定範囲外の処理
        /// <para>0:停止</para>
        /// <para>1:スキップし、不整合結果を表示</para>
        /// <para>2:スキップ</para>
        /// <para>3:上下限値に置き換え</para>
        /// </param>
        /// <param name="iCompMode"> 互換性不整合時処理
        /// <para>0:停止</para>
        /// <para>1:スキップし、不整合結果を表示</para>
        /// <para>2:標準値で貼り付け</para>
        /// </param>
        /// <param name="listEditVal">ソース編集リスト</param>
        /// <param name="listTargetCompId">ターゲット軸の情報リスト</param>
        /// <param name="retListCheck">コピー結果を格納する</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報のUI表示設定</param>
        /// <param name="bReadOnlyChangedFlg">ReadOnlyパラメータ含め貼り付けるかのフラグ</param>
        /// <returns>常にtrue</returns>
        public bool CopyCompAxisData(
            int iDataSizeSkipMode,
            int iOutofRangeSkipMode,
            int iCompMode,
            List<ItemParameterEditValue> listEditVal,
            List<uint> listTargetCompId,
            ref List<ItemAxisCopyCheckInfo> retListCheck,
            bool bRefUnitSelectedFlg,
            bool bReadOnlyChangedFlg = false
            )
        {
            // Pastes each source entry onto each target axis. The check result rc decides whether
            // a value is written, skipped, clamped after asking, or the whole paste stops.
            // retListCheck is replaced by a new list, which collects the mismatches.
            bool ret = false;
            int rc = 0;
            retListCheck = new List<ItemAxisCopyCheckInfo>();

            //各軸に値セット
            foreach (var cmpId in listTargetCompId)
            {
                foreach (var data in listEditVal)
                {
                    //貼り付け軸と貼り付けIndexが一緒のもの(1件のはず)を抽出
                    var itemparam = AxisEditDict.Keys.Where(x => (x.ComponentId == cmpId && x.ParameterId == data.ParameterId && x.ClassFlg == data.ClassFlg && x.ClassPos == data.ClassPos));
                    if (itemparam != null)
                    {
                        // The target entry must match the source on parameter ID, class flag and
                        // class position. Anything but exactly one match is skipped.
                        List<ItemParameterEditValue> list = new List<ItemParameterEditValue>(itemparam);

                        if (list.Count() == 1)
                        {
                            //開始：選択状態になっているもののみ貼り付け
                            var itemparamGet = list[0];
                            if (itemparamGet != null)
                            {
                                //パラメータがUI表示できないものは　除外	
                                if (bReadOnlyChangedFlg || !ParameterCommon.CHECK_ReadOnlyType(itemparamGet.EditType))
                                {
                                    // Read-only edit types are pasted only when
                                    // bReadOnlyChangedFlg is set. The pasted value is the source's
                                    // current value.
                                    uint pasteId = (uint)data.ParameterId;
                                    uint pasteVal = data.AxisVal;
                                    //標準値で貼り付け
                                    if (iCompMode == 2)
                                    {
                                        // Mode 2 pastes the source's initial value instead. A
                                        // negative initial value fails uint.TryParse, sets rc to
                                        // -1 and stops the paste for all targets.
                                        if (!uint.TryParse(data.InitialValue.ToString(), out pasteVal))
                                        {
                                            rc = -1;
                                            break;
                                        }
                                    }
                                    //貼り付け判定
                                    rc = CheckCopyVal(iDataSizeSkipMode, iOutofRangeSkipMode, cmpId, itemparamGet, pasteVal, ref retListCheck, bRefUnitSelectedFlg);
                                    // CheckCopyVal returns 0 to paste, 1 or 2 to skip this value,
                                    // 3 to ask before clamping, and -1 to stop.
                                    if ((rc == 1) || (rc == 2))//貼り付け禁止はスキップ
                                    {
                                        continue;
                                    }
                                    else if (rc == 3)
                                    {
                                        //メッセージ
                                        uint parentId = _componentService.GetComponentParentID(cmpId);
                                        string servoName = string.Empty;
                                        string compName = string.Empty;
                                        GetServoName(parentId, ref servoName);
                                        GetAxisName(cmpId, ref compName);
                                        var info = GetParameterInfo(cmpId, (uint)itemparamGet.ParameterId);
                                        string userC = info.ParameterName;
                                        // The label is "Pn" followed by the ID in at least three
                                        // hex digits. For example, ID 26 gives "Pn01A".
                                        string userLavel = string.Format("Pn{0,0:X3}", (uint)info.ParameterId);
                                        string msg = string.Format(_resourceService.GetResourceString(_resxName, "MB_CONF_COPYWINDOW_COPY_MODE"), servoName, compName, userLavel, userC);
                                        // No skips this value. Yes clamps the value to the entry's
                                        // limits, but only for entries with ClassNo 0. Other
                                        // entries are pasted unchanged.
                                        if (_msgboxService.ShowMsg(msg, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            continue;
                                        }
                                        //上下限値に置き換え
                                        if (itemparamGet.ClassNo == 0)
                                        {
                                            // ClampCopyVal compares signed or unsigned depending
                                            // on the edit type, as CheckNumber does.
                                            pasteVal = ClampCopyVal(itemparamGet, pasteVal);
                                        }
                                    }
                                    else if (rc == -1)//貼り付け中止
                                    {
                                        break;
                                    }

                                    // A value is written only when both skip modes are non-zero.
                                    // With either mode 0, even values that passed the check are
                                    // not written.
                                    if (iDataSizeSkipMode != 0 && iOutofRangeSkipMode != 0)
                                    {
                                        // A source nibble entry is merged into the target parent's
                                        // current value at the nibble's position and size, after
                                        // passing through its display string. The merged value is
                                        // then written to the parent.
                                        if (!data.ClassFlg && data.ClassNo != 0)
                                        {
                                            //貼り付け値変換
                                            var SelectParameter = GetParameterInfo(cmpId, pasteId);
                                            string pasteStr = GetConvertPasteVal(itemparamGet, pasteVal, bRefUnitSelectedFlg);
                                            pasteVal = ParameterCommon.SET_nibbleValue(SelectParameter.AxisVal, data.Size, data.ClassPos, ParameterCommon.Convert_AxisVal(pasteStr, itemparamGet.DispType));
                                        }

                                        //値セット
                                        ChangeAxisCopyVal(cmpId, pasteId, pasteVal);
                                    }
                                }
                            }
                        }
                    }
                }

                //貼り付け中止
                if (rc == -1)
                {
                    // A stop ends the remaining targets as well. The method still returns true.
                    break;
                }
            }

            //貼り付け終了
            ret = true;
            return ret;
        }

        /// <summary>
        /// 貼り付け値を上下限値の範囲に収める
        /// </summary>
        /// <param name="info">貼り付け先のパラメータ編集情報</param>
        /// <param name="value">貼り付け値</param>
        /// <returns>上下限値の範囲に収めた値</returns>
        private uint ClampCopyVal(ItemParameterEditValue info, uint value)
        {
            // Edit types 1, 11 and common type 1 are clamped as signed. For example, with Min
            // -100, Max 100 and value 0xFFFFFF00 (-256), the result is (uint)-100. Other types are
            // clamped as unsigned: with Min 0 and Max 500, 600 gives 500.
            if (info.EditType == 1 || 11 == info.EditType ||
                    ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                if ((int)value < info.Min) { return (uint)info.Min; }
                if ((int)value > info.Max) { return (uint)info.Max; }
            }
            else
            {
                if (value < (uint)info.Min) { return (uint)info.Min; }
                if (value > (uint)info.Max) { return (uint)info.Max; }
            }
            return value;
        }

        /// <summary>
        /// データ種別変換
        /// </summary>
        /// <param name="target">変換するアイテム</param>
        /// <param name="uAxisVal">パラメータ変数</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報表示フラグ</param>
        /// <returns>変換した表示値</returns>
        public string GetConvertPasteVal(ItemParameterEditValue target, uint uAxisVal, bool bRefUnitSelectedFlg)
        {
            string ret = string.Empty;

            // Parent entries are formatted like the grid shows them. Nibble entries become a
            // binary string for bit types and a hex string otherwise, and other types give an
            // empty string.
            if (target.ClassNo == 0)
            {
                //パラメータ変換
                ret = CreateParamPasteVal(uAxisVal, target.EditType, target.DispType, target.Size, target.RefUnitFlg, target.Formula, bRefUnitSelectedFlg);
            }
            else
            {
                //ニブル情報変換
                if (ParameterCommon.CHECK_BitType(target.EditType))
                {
                    ret = CreateBitDispVal(uAxisVal, target.Size);
                }
                else
                {
                    ret = CreateNibblePasteVal(uAxisVal, target.EditType, target.Size);
                }
            }
            return ret;
        }

        /// <summary>
        /// パラメータ情報変換処理
        /// </summary>
        /// <param name="uAxisVal">パラメータの値</param>
        /// <param name="iEditType">パラメータ編集モード</param>
        /// <param name="iDispType">パラメータ表示モード</param>
        /// <param name="iSize">パラメータサイズ</param>
        /// <param name="bRefUnitFlg">ユニット情報の有無</param>
        /// <param name="fFormula">ユニット情報の変換式</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報の表示有無</param>
        /// <returns>変換した表示値</returns>
        private string CreateParamPasteVal(uint uAxisVal, int iEditType, int iDispType, int iSize, bool bRefUnitFlg, float fFormula, bool bRefUnitSelectedFlg)
        {
            string ret = string.Empty;

            switch (iDispType)
            {
                // Signed decimal display: size 2 is read as short, so 0xFFFF gives "-1", and other
                // sizes as int, so 0xFFFF gives "65535".
                case 1: // 符号付き10進
                    if (bRefUnitSelectedFlg && bRefUnitFlg)
                    {
                        if (iSize == 2)
                        {
                            // With units shown and available, the value is divided by the formula
                            // and rounded away from zero. For example, 250 with formula 100 gives
                            // 2.5, which becomes "3".
                            ret = Math.Round((short)uAxisVal / (Decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                        else
                        {
                            ret = Math.Round((int)uAxisVal / (Decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                    }
                    else
                    {
                        if (iSize == 2)
                        {
                            ret = ((short)uAxisVal).ToString().ToUpper();
                        }
                        else
                        {
                            ret = ((int)uAxisVal).ToString().ToUpper();
                        }
                    }
                    break;
                // Unsigned decimal display: size 2 keeps only the low 16 bits, so 0xFFFFFFFF gives
                // "65535".
                case 2: // 符号なし10進
                    if (bRefUnitSelectedFlg && bRefUnitFlg)
                    {
                        if (iSize == 2)
                        {
                            ret = Math.Round((ushort)uAxisVal / (Decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                        else
                        {
                            ret = Math.Round(uAxisVal / (Decimal)fFormula, 0, MidpointRounding.AwayFromZero).ToString().ToUpper();
                        }
                    }
                    else
                    {
                        if (iSize == 2)
                        {
                            ret = ((ushort)uAxisVal).ToString().ToUpper();
                        }
                        else
                        {
                            ret = uAxisVal.ToString().ToUpper();
                        }
                    }
                    break;
                case 3: // ニブル
                case 4: // 16進
                    // Hex width is two digits per byte of size. For example, size 2 formats 0x1A
                    // as "001A".
                    string cnt = (iSize * 2).ToString();
                    if (ParameterCommon.CHECK_NibbleExType(iEditType) || ParameterCommon.CHECK_NibbleType(iEditType))
                    {
                        // Nibble types format the full value, so digits above the width remain.
                        // Other types of size 2 keep only 16 bits: 0x12345 gives "2345".
                        ret = uAxisVal.ToString("X" + cnt).ToUpper();
                    }
                    else
                    {
                        if (iSize == 2)
                        {
                            ret = ((ushort)uAxisVal).ToString("X" + cnt).ToUpper();
                        }
                        else
                        {
                            ret = uAxisVal.ToString("X" + cnt).ToUpper();
                        }
                    }

                    if (ParameterCommon.CHECK_DeckType(iEditType))
                    {
                        // Selectable types get " H" appended. CheckDec removes it before parsing.
                        ret += " H"; // DEC表示.値のみ返すこと
                    }
                    break;
                default:
                    // An unknown display type gives an empty string, which CheckCopyVal turns into
                    // a stop.
                    ret = string.Empty;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// ニブル変換処理
        /// </summary>
        /// <param name="uAxisVal">パラメータの値</param>
        /// <param name="iEditType">パラメータ編集モード</param>
        /// <param name="iSize">パラメータサイズ</param>
        /// <returns>変換した表示値</returns>
        private string CreateNibblePasteVal(uint uAxisVal, int iEditType, int iSize)
        {
            // The width here is iSize digits, not twice the size as in CreateParamPasteVal.
            // Non-nibble types return an empty string.
            string ret = string.Empty;
            if (ParameterCommon.CHECK_NibbleType(iEditType) || ParameterCommon.CHECK_NibbleExType(iEditType))
            {
                string cnt = (iSize).ToString();
                ret = uAxisVal.ToString("X" + cnt).ToUpper();
            }
            return ret;
        }

        /// <summary>
        /// ビット表示変換
        /// </summary>
        /// <param name="uAxisVal">変換元の値</param>
        /// <param name="iSize">桁数</param>
        /// <returns>2進数表示値</returns>
        private string CreateBitDispVal(uint uAxisVal, int iSize)
        {
            string ret = string.Empty;
            // The value is written in binary and padded to iSize digits. For example, 5 with size
            // 4 gives "0101". Longer values are not cut.
            ret = Convert.ToString(uAxisVal, 2).PadLeft(iSize, '0');
            return ret;
        }

        /// <summary>
        /// 貼り付け判定
        /// </summary>
        /// <param name="iDataSizeSkipMode"> データサイズ違い時処理
        /// <para>0:停止</para>
        /// <para>1:スキップし、不整合結果を表示</para>
        /// <para>2:スキップ</para>
        /// </param>
        /// <param name="iOutofRangeSkipMode">  貼り付け値が設定範囲外の処理
        /// <para>0:停止</para>
        /// <para>1:スキップし、不整合結果を表示</para>
        /// <para>2:スキップ</para>
        /// <para>3:上下限値に置き換え</para>
        /// </param>
        /// <param name="targetCompId">貼り付け先コンポーネントID</param>
        /// <param name="targetInfo">貼り付け情報</param>
        /// <param name="copyVal">貼り付け値</param>
        /// <param name="retListCheck">貼り付け不可情報のリスト</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報表示フラグ</param>
        /// <returns>判定結果</returns>
        private int CheckCopyVal(
            int iDataSizeSkipMode,
            int iOutofRangeSkipMode,
            uint targetCompId,
            ItemParameterEditValue targetInfo,
            uint copyVal,
            ref List<ItemAxisCopyCheckInfo> retListCheck,
            bool bRefUnitSelectedFlg
        )
        {
            // -1 is the result when formatting gives an empty string, and for error codes that no
            // case handles, such as a format error (2). CopyCompAxisData then stops pasting.
            int ret = -1;
            string pasteValStr = GetConvertPasteVal(targetInfo, copyVal, bRefUnitSelectedFlg);
            if (!string.IsNullOrEmpty(pasteValStr))
            {
                int iErr = -1;
                //PC値として貼り付けを行う場合はPC値として扱い中身を確認
                CheckEditData(pasteValStr, targetInfo, bRefUnitSelectedFlg, out iErr);

                ItemAxisCopyCheckInfo retData = null;

                switch (iErr)
                {
                    case 0://正常
                        // A valid value gives 0, so it is pasted.
                        ret = 0;
                        break;
                    case 3://データ変換
                        retData = new ItemAxisCopyCheckInfo();
                        // Error 3 means the value could not be converted within the parameter's
                        // size. Mode 0 gives 1 and records it, mode 1 gives 2 and records it, mode
                        // 2 gives 2 without a record, and any other mode leaves -1.
                        retData.ErrType = AxisCopyErrType.Err_DataSize;
                        retData.ComponentId = targetCompId;
                        var info = GetParameterInfo(targetCompId, (uint)targetInfo.ParameterId);
                        retData.ParameterName = info.ParameterName;
                        retData.UserConstant = string.Format("Pn{0,0:X3}", (uint)info.ParameterId);

                        if (iDataSizeSkipMode == 0)      //停止
                        {
                            ret = 1;
                            retListCheck.Add(retData);
                        }
                        else if (iDataSizeSkipMode == 1) //スキップしてログへ
                        {
                            ret = 2;
                            retListCheck.Add(retData);
                        }
                        else if (iDataSizeSkipMode == 2) //スキップ
                        {
                            ret = 2;
                        }
                        break;
                    case 4://入力値
                    case 5://デコード情報
                        retData = new ItemAxisCopyCheckInfo();
                        // Errors 4 (out of range) and 5 (not an allowed choice) are recorded as
                        // out of range. The result depends on both modes.
                        retData.ErrType = AxisCopyErrType.Err_OutofRange;
                        retData.ComponentId = targetCompId;
                        var info2 = GetParameterInfo(targetCompId, (uint)targetInfo.ParameterId);
                        retData.ParameterName = info2.ParameterName;
                        retData.UserConstant = string.Format("Pn{0,0:X3}", (uint)info2.ParameterId);

                        // With size mode 0, range mode 0 gives 1 and records the value. Every
                        // other range mode gives 0, so the value is pasted.
                        if (iDataSizeSkipMode == 0)       //データサイズ変換停止
                        {
                            if (iOutofRangeSkipMode == 0)     //設定範囲外：停止
                            {
                                ret = 1;
                                retListCheck.Add(retData);
                            }
                            else
                            {
                                ret = 0;//貼り付け実行
                            }
                        }
                        // With a non-zero size mode, range mode 1 gives 0, mode 2 gives 2 with a
                        // record, and mode 3 gives 3, which asks before clamping. Range mode 0
                        // leaves -1, which stops the paste.
                        if (iDataSizeSkipMode != 0)    //データサイズ変換スキップ
                        {
                            if (iOutofRangeSkipMode == 1)     //設定範囲外：スキップして貼り付け
                            {
                                ret = 0;//貼り付け実行
                            }
                            else if (iOutofRangeSkipMode == 2)//設定範囲外：スキップしてログへ
                            {
                                ret = 2;
                                retListCheck.Add(retData);
                            }
                            else if (iOutofRangeSkipMode == 3)//設定範囲外：上下限に置き換えて貼り付け
                            {
                                //貼り付け確認を行う
                                ret = 3;
                            }
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 編集値リストの内容の妥当性確認
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報表示フラグ</param>
        /// <param name="iErr">結果
        /// <para>0:正常</para>
        /// <para>1:NULL</para>
        /// <para>2:形式不正</para>
        /// <para>3:範囲外</para>
        /// <para>4:値不正</para>
        /// <para>5:コンテンツNG</para>
        /// </param>
        public void CheckEditData(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, out int iErr)
        {
            bool ret = false;
            int iError = -1;
            // Number types with a display type other than 3 run CheckNumber. The else-if chain
            // below still runs for them, and any branch there that matches replaces ret and
            // iError.
            if (ParameterCommon.CHECK_NumberType(info.EditType) && info.DispType != 3)
            {
                ret = CheckNumber(sCheckVal, info, bRefUnitSelectedFlg, out iError);
            }

            if (ParameterCommon.CHECK_NumberType(info.EditType) && info.DispType == 3)
            {
                // Number types shown as nibbles are checked as a hex string within the size and
                // the limits.
                ret = CheckNumberDispNibble(sCheckVal, info, out iError);
            }
            else if (ParameterCommon.CHECK_DeckType(info.EditType))
            {
                // Selectable types must resolve to one of the values in ClassDecContent.
                ret = CheckDec(sCheckVal, info, out iError);
            }
            else if (info.DispType == 3)
            {
                if (info.ClassNo == 0)
                {
                    // A parent shown as nibbles is checked as a whole hex value, and each nibble
                    // slice must be one of its choices.
                    ret = CheckNibble(sCheckVal, info, out iError);
                }
                else
                {
                    // A single nibble entry is checked against its own choices only.
                    ret = CheckNibbleContent(sCheckVal, info, out iError);
                    //過去値対応
                    if (!ret && iError == 5)
                    {
                        // When the nibble choice check fails with 5, the nibble is put into the
                        // parent's current value, and the whole parent is checked instead. A value
                        // that passes this way is accepted.
                        var current = GetParameterInfo(info.ComponentId, (uint)info.ParameterId);
                        uint pasteVal = ParameterCommon.SET_nibbleValue(current.AxisVal, info.Size, info.ClassPos, ParameterCommon.Convert_AxisVal(sCheckVal, info.DispType));
                        string pasteStr = GetConvertPasteVal(current, pasteVal, bRefUnitSelectedFlg);
                        ret = CheckNibble(pasteStr, current, out iError);
                    }
                }
            }
            if (ret)
            {
                // Success gives 0. Otherwise the last error code is returned, and -1 means no
                // check ran.
                iErr = 0;
            }
            else
            {
                iErr = iError;
            }
        }

        /// <summary>
        /// 数値の検証
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="bRefUnitSelectedFlg">ユニット情報表示フラグ</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckNumber(string sCheckVal, ItemParameterEditValue info, bool bRefUnitSelectedFlg, out int iErr)
        {
            // The checks run in stages. Error 2 means a character other than a digit or a leading
            // sign, 3 means it cannot be converted for the size, and 4 means outside Min and Max.
            // For example, "+12" passes the first stage and "1-2" fails it.
            bool ret = false;
            char[] signred = { '+', '-' };
            char[] numCol = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            char[] numTmp = sCheckVal.ToCharArray();
            uint outVal = 0;

            //空はNG
            iErr = 2;
            for (int i = 0; i < numTmp.Length; i++)
            {
                if (i == 0 && signred.Contains(numTmp[i]))
                { continue; }
                else if (numCol.Contains(numTmp[i]))
                { continue; }
                else
                { return ret; }
            }

            iErr = 3;
            //変換できるか確認
            if (bRefUnitSelectedFlg && info.RefUnitFlg)
            {
                // With units shown and available, the entered number is multiplied by the formula
                // and rounded away from zero before the size check. For example, "3" with formula
                // 100 becomes "300". Decimal points were already rejected by the character check.
                string tmpVal = sCheckVal;
                decimal decCheckVal;
                if (!decimal.TryParse(sCheckVal, out decCheckVal))
                { return ret; }
                switch (info.DispType)
                {
                    case 1: // 符号付き10進
                        tmpVal = ((long)Math.Round(Convert.ToDecimal(sCheckVal) * (Decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                    default:
                        // Unsigned display types reject a leading minus sign before conversion.
                        if (numTmp[0].Equals('-'))
                        { return ret; }
                        tmpVal = ((ulong)Math.Round(Convert.ToDecimal(sCheckVal) * (Decimal)info.Formula, 0, MidpointRounding.AwayFromZero)).ToString();
                        break;
                }

                if (!ParameterCommon.TryParse_ParamVal(tmpVal, info.DispType, info.Size, out outVal))
                { return ret; }
            }
            else
            {
                // Without units, the text is converted directly for the display type and size.
                if (!ParameterCommon.TryParse_ParamVal(sCheckVal, info.DispType, info.Size, out outVal))
                { return ret; }
            }

            iErr = 4;
            // The limits are compared as signed for edit types 1, 11 and common type 1. For
            // example, with Min -10 and Max 10, 0xFFFFFFF5 (-11) fails with error 4. Other types
            // compare as unsigned.
            if (info.EditType == 1 || 11 == info.EditType ||
                    ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                //符号付きの判定
                if (info.Min > (int)outVal || (int)outVal > info.Max)
                {
                    return ret;
                }
            }
            else
            {
                //符号なし用の判定
                if ((uint)info.Min > outVal || outVal > (uint)info.Max)
                {
                    return ret;
                }
            }
            return true;
        }

        /// <summary>
        /// 数値(数値で入力されたけど、数値は表示属性がニブルである)の検証
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckNumberDispNibble(string sCheckVal, ItemParameterEditValue info, out int iErr)
        {
            // The text must be plain hex that fits the size, checked with the same codes 2 and 3.
            // It is then parsed as hex and compared with the limits, giving 4 on failure.
            bool ret = false;
            if (!CheckTypeHexStringAndSize(sCheckVal, info.Size, out iErr))
            { return ret; }

            iErr = 4;
            //符号無しの判定
            uint temp = UInt32.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
            if (info.EditType == 1 || 11 == info.EditType ||
                    ParameterCommon.CHECK_CommonEditType(info.EditType, 1))
            {
                //符号ありの判定
                if (info.Min > (int)temp || (int)temp > info.Max)
                {
                    return ret;
                }
            }
            else
            {
                //符号なし用の判定
                if ((uint)info.Min > temp || temp > (uint)info.Max)
                {
                    return ret;
                }
            }
            return true;
        }

        /// <summary>
        /// 16進数文字列とサイズの検証
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="iSize">パラメータサイズ</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckTypeHexStringAndSize(string sCheckVal, int iSize, out int iErr)
        {
            bool ret = false;
            // Only hex digits in either case are allowed, with no prefix or sign. Any other
            // character gives error 2.
            char[] numCol = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'a', 'B', 'b', 'C', 'c', 'D', 'd', 'E', 'e', 'F', 'f' };
            iErr = 2;
            char[] temp = sCheckVal.ToCharArray();
            //HEX(数値変換)を疑似化しているので、それが0-Fの間にあることを確認する
            for (int i = 0; i < temp.Length; i++)
            {
                if (!numCol.Contains(temp[i]))
                { return ret; }
            }

            iErr = 3;
            //変換が可能かを検証する(2Byteは12345678などの文字列は変換できないので変換できるか確認)
            if (iSize == 2)
            {
                ushort temp16;
                // Size 2 must fit in 16 bits, so "12345" fails with 3. Every other size must fit
                // in 32 bits.
                if (!UInt16.TryParse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out temp16))
                { return ret; }
            }
            else
            {
                uint temp32;
                if (!UInt32.TryParse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out temp32))
                { return ret; }
            }
            return true;
        }

        /// <summary>
        /// 分類が数値の場合の妥当性検査
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckDec(string sCheckVal, ItemParameterEditValue info, out int iErr)
        {
            // The input may have the form "value：text" with a full-width colon. Only the part
            // before it is checked, and a trailing " H" is removed. For example, "0001 H：text" is
            // checked as "0001".
            bool ret = false;
            //クリップを考慮し、一時的にチェック値を用意する
            char[] signred = { '+', '-' };
            char[] numCol = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            string[] checkCol = sCheckVal.Split('：');

            //空はNG
            iErr = 2;
            if (string.IsNullOrEmpty(checkCol[0]))
            { return ret; }

            //一時値
            string temp16 = checkCol[0].Replace(" H", String.Empty);

            uint outVal;
            //表示タイプ
            switch (info.DispType)
            {
                case 1: // 符号付き10進
                case 2: // 符号なし10進
                    char[] numTmp = temp16.ToCharArray();
                    //符号の確認
                    iErr = 2;
                    // Decimal display types allow one sign at position 0. A minus sign is rejected
                    // for the unsigned display type. Any later non-digit gives error 2.
                    for (int i = 0; i < numTmp.Length; i++)
                    {
                        if (i == 0 && signred.Contains(numTmp[i]))
                        {
                            if (numTmp[i] == '-') //符号なし10進表示の場合、負の値ははじく
                            {
                                if(info.DispType == 2)
                                { return ret; }
                            }
                        }
                        else if (numCol.Contains(numTmp[i]))
                        { continue; }
                        else
                        { return ret; }
                    }

                    //数値変換
                    iErr = 3;
                    // The text is converted for the size and then replaced by its plain decimal
                    // form, which the membership check below parses.
                    if (!ParameterCommon.TryParse_ParamVal(temp16, info.DispType, info.Size, out outVal))
                    { return ret; }

                    //数値から変換された値に書き換え
                    temp16 = outVal.ToString();
                    break;
                default:
                    //16進数の確認
                    iErr = 2;
                    // Other display types must be hex that fits the size.
                    if (!CheckTypeHexStringAndSize(temp16, info.Size, out iErr))
                    { return ret; }
                    break;
            }

            //登録確認
            iErr = 5;
            // The value, parsed as decimal or hex by display type, must be a key of
            // ClassDecContent, otherwise error 5. For example, "0A" with a hex display must have
            // the key 10.
            switch (info.DispType)
            {
                case 1: // 符号付き10進
                case 2: // 符号なし10進
                    outVal = UInt32.Parse(temp16);
                    if (!info.ClassDecContent.ContainsKey(outVal))
                    { return ret; }
                    break;
                default:
                    outVal = UInt32.Parse(temp16, System.Globalization.NumberStyles.AllowHexSpecifier);
                    if (!info.ClassDecContent.ContainsKey(outVal))
                    { return ret; }
                    break;
            }
            return true;
        }

        /// <summary>
        /// ニブル値の検証
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckNibble(string sCheckVal, ItemParameterEditValue info, out int iErr)
        {
            // After the whole value passes the hex and limit checks, each nibble's slice must be
            // one of that nibble's choices. A parameter without nibble entries passes.
            bool ret = false;
            //16進数の限界値や入力規則と同じで判定する
            if (!CheckNumberDispNibble(sCheckVal, info, out iErr))
            { return ret; }

            //各ニブルの値が選択肢に含まれているかを判定する
            iErr = 5;
            var listData = GetNibbleInfoList(info.ComponentId, (uint)info.ParameterId);
            if (listData != null)
            {
                foreach (var nibble in listData)
                {
                    uint outVal = 0;
                    // Whether bit or nibble extraction is used depends on the parent's edit type,
                    // not on each nibble's own type.
                    uint tempVal = UInt32.Parse(sCheckVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                    if (!ParameterCommon.CHECK_BitType(info.EditType))
                    {
                        outVal = ParameterCommon.GET_nibbleValue(tempVal, nibble.Size, nibble.ClassPos);
                    }
                    else
                    {
                        outVal = ParameterCommon.GET_bitValue(tempVal, nibble.Size, nibble.ClassPos);
                    }

                    // The slice is cast to UInt16 before the lookup, so only its low 16 bits are
                    // looked up.
                    if (!nibble.ClassNibbleContent.ContainsKey((UInt16)outVal))
                    { return ret; }
                }
            }

            return true;
        }

        /// <summary>
        /// ニブル単体の値が選択肢に含まれているかの判定
        /// </summary>
        /// <param name="sCheckVal">確認する値</param>
        /// <param name="info">パラメータ編集情報</param>
        /// <param name="iErr">エラー種別</param>
        /// <returns>検証結果</returns>
        private bool CheckNibbleContent(string sCheckVal, ItemParameterEditValue info, out int iErr)
        {
            // Checks one nibble's text: hex digits only (error 2), no longer than the nibble's
            // size in digits (error 3), and a listed choice (error 5). For example, with size 1,
            // "03" fails with 3, while "3：text" passes if 3 is a choice.
            bool ret = false;
            char[] numCol = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'a', 'B', 'b', 'C', 'c', 'D', 'd', 'E', 'e', 'F', 'f' };

            string[] checkCol = sCheckVal.Split('：');
            iErr = 2;
            // An empty text, or one starting with the colon, fails with 2.
            if (string.IsNullOrEmpty(checkCol[0]))
            { return ret; }

            //16進数として演算できるかを確認
            char[] numTmp = checkCol[0].ToCharArray();
            for (int i = 0; i < numTmp.Length; i++)
            {
                if (!numCol.Contains(numTmp[i]))
                { return ret; }
            }

            //サイズ判定
            iErr = 3;
            if (info.Size < checkCol[0].Length)
            { return ret; }

            //選択肢の判定
            iErr = 5;
            uint tmpVal = uint.Parse(checkCol[0], System.Globalization.NumberStyles.AllowHexSpecifier);
            if (!info.ClassNibbleContent.ContainsKey((UInt16)tmpVal))
            { return ret; }

            return true;
        }

        /// <summary>
        /// 全パラメータに対する値(Value)のみを変換する
        /// </summary>
        /// <param name="targetCompId"> 更新対象のComponentID</param>
        /// <param name="paramId">更新対象のParameterID
        /// <para>UI側の構成上UniqueなのでParameterIDのみを使用</para>
        /// </param>
        /// <param name="copyVal">Value値</param>
        private void ChangeAxisCopyVal(uint targetCompId, uint paramId, uint copyVal)
        {
            // パラメータ編集Dictからパラメータ情報を取得する
            ItemParameterEditValue editParam = GetParameterInfo(targetCompId, paramId);
            // Like ChangeAxisVal, a value is only written and flagged as edited when it differs or
            // the last read failed. Unlike it, no change list is kept.
            if (editParam != null)
            {
                if ((editParam.ReadErrFlg == true) || (editParam.AxisVal != copyVal))
                {
                    // 値が書き換わる場合のみ編集フラグをセットする
                    editParam.AxisVal = copyVal;
                    editParam.EditFlg = true;

                    if (editParam.ClassFlg)
                    {
                        // ニブル情報リストを取得する
                        var nibbleList = GetNibbleInfoList(targetCompId, paramId);
                        if (nibbleList != null)
                        {
                            foreach (var nibble in nibbleList)
                            {
                                // Nibbles are split into two groups here. Bit types use bit
                                // extraction and every other type uses nibble extraction, byte
                                // types included.
                                if (!ParameterCommon.CHECK_BitType(nibble.EditType))
                                {
                                    uint handleData = ParameterCommon.GET_nibbleValue(copyVal, nibble.Size, nibble.ClassPos);
                                    if ((nibble.ReadErrFlg == true) || (nibble.AxisVal != handleData))
                                    {
                                        nibble.AxisVal = handleData;
                                        nibble.EditFlg = true;
                                    }
                                }
                                else
                                {
                                    uint handleData = ParameterCommon.GET_bitValue(copyVal, nibble.Size, nibble.ClassPos);
                                    if ((nibble.ReadErrFlg == true) || (nibble.AxisVal != handleData))
                                    {
                                        nibble.AxisVal = handleData;
                                        nibble.EditFlg = true;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region パラメータ系

        #region USRSファイル読込み

        /// <summary>
        /// USRSファイル読込み処理
        /// </summary>
        /// <param name="readData">USRSファイルの読込みデータ</param>
        /// <param name="axisIndex">軸位置順</param>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <param name="editFlag">編集フラグ</param>
        /// <returns>読込み結果(true:成功)</returns>
        private bool ReadUsrsFileParamData(List<UsrsFileData> readData, ushort axisIndex, uint componentId, bool editFlag)
        {
            // Reads without keeping the list of changed axes.
            var changeIdList = new List<uint>();
            return ReadUsrsFileParamData(readData, axisIndex, componentId, editFlag, ref changeIdList);
        }

        /// <summary>
        /// USRSファイル読込み処理
        /// </summary>
        /// <param name="readData">USRSファイルの読込みデータ</param>
        /// <param name="axisIndex">軸位置順</param>
        /// <param name="componentId">軸のコンポーネントID</param>
        /// <param name="editFlag">編集フラグ</param>
        /// <param name="changeIdList">変更対象コンポーネントリスト</param>
        /// <returns>読込み結果(true:成功)</returns>
        private bool ReadUsrsFileParamData(List<UsrsFileData> readData, ushort axisIndex, uint componentId, bool editFlag, ref List<uint> changeIdList)
        {
            // Returns false when the axis's "UserPrm" section or its "UserPrmCnt" count is missing
            // or the count does not parse. Parameters not found are skipped, and a value that does
            // not parse is written as 0.
            bool rc = true;
            string strWork;
            uint paramId = 0;
            uint value = 0;
            string sectionStr = String.Empty;
            uint totalCnt = 0;
            uint readCnt = 0;

            strWork = _fileService.GetAxisKey(axisIndex, "UserPrm");
            // Both keys are built from the axis position, so the position must match how the file
            // numbered the axes.
            var dataList = _fileService.GetValueList(strWork, readData);

            if (dataList == null)
            {
                rc = false;
            }
            else
            {
                // 件数チェック
                // 合計
                sectionStr = _fileService.GetAxisKey(axisIndex, "UserPrmCnt");
                // The total limits how many items are read, even when the section holds more
                // lines.
                var valCol = _fileService.GetValue(sectionStr, readData);
                if (valCol == null)
                {
                    rc = false;
                }
                else if (!uint.TryParse(valCol[0], out totalCnt))
                {
                    rc = false;
                }
                else
                {
                    foreach (var item in dataList)
                    {
                        readCnt++;

                        ItemParameterEditValue editParam = new ItemParameterEditValue();

                        // The first field is the parameter ID, optionally followed by "(" and more
                        // text. The part before "(" is parsed as hex: "1A2(...)" gives ID 0x1A2.
                        // Text that is not hex is looked up by its full UserConstant text instead.
                        int len = item.Value[0].IndexOf("(") == -1 ? item.Value[0].Length : item.Value[0].IndexOf("(");
                        //16進数のため変換実施。PxxxにならないようにParameterチェック追加
                        if (uint.TryParse(item.Value[0].Substring(0, len), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out paramId))
                        {
                            editParam = GetParameterInfo(componentId, paramId);
                        }
                        else
                        {
                            editParam = GetParameterInfo2(componentId, item.Value[0]);
                            if (editParam != null)
                            {
                                paramId = (uint)editParam.ParameterId;
                            }
                        }
                        if (editParam != null)
                        {
                            // 値(10進数値や16進数値、デコード値など)
                            if (!ParameterCommon.TryParse_ParamVal_Round(item.Value[1], editParam.DispType, editParam.Size, out value))
                            {
                                // A value that cannot be parsed for the parameter's display type
                                // and size is written as 0, not skipped.
                                value = 0;
                            }

                            //編集,プロジェクト読込み右だとTrue
                            if (editFlag)
                            {
                                // editFlag true records the value as a user edit and collects the
                                // axis in changeIdList. false writes it as a read value through
                                // SetAxisVal.
                                ChangeAxisVal(componentId, paramId, value, ref changeIdList);
                            }
                            else
                            {
                                SetAxisVal(componentId, paramId, value, false);
                            }
                            // readCnt counts every item, also the ones not found, but the limit is
                            // only checked after a found one. For example, with a total of 3 and
                            // four items, reading stops after the third item if it is found.
                            if (readCnt >= totalCnt)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return rc;
        }
        #endregion

        #region PIBファイル読込み

        /// <summary>
        /// パラメータ情報の設定を行う
        /// </summary>
        /// <param name="parameterData">パラメータ情報を格納しているリスト</param>
        /// <param name="axisIndex">軸位置順</param>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="editFlag">プロジェクト読み込み時のみtrueを設定しないと判定に失敗する</param>
        /// <param name="changeIdList">変更変更対象コンポーネントリスト</param>
        /// <returns>設定結果(true:成功)</returns>
        public bool SetParameterData(List<ParameterInfomationDataItem> parameterData, ushort axisIndex, uint componentId, bool editFlag, ref List<uint> changeIdList)
        {
            // Each item is matched only by its Pc text against UserConstant. An item without a
            // match is skipped, so item.ID does not select a parameter on its own. The result is
            // false only for a null list.
            bool rc = true;
            uint paramId = 0;
            uint value = 0;
            uint totalCnt = 0;
            uint readCnt = 0;
            ItemParameterEditValue editParam = new ItemParameterEditValue();

            if (parameterData == null)
            {
                rc = false;
            }
            else
            {
                // 件数チェック
                totalCnt = (uint)parameterData.Count();
                foreach (var item in parameterData)
                {
                    readCnt++;

                    paramId = item.ID;

                    //パラメータ名称で検索する
                    editParam = GetParameterInfo2(componentId, item.Pc);
                    if (editParam != null)
                    {
                        paramId = (uint)editParam.ParameterId;
                    }

                    if (editParam != null)
                    {
                        value = item.Value;

                        //編集,プロジェクト読込み右だとTrue
                        if (editFlag)
                        {
                            // The write goes through ChangeAxisVal or SetAxisVal, chosen by
                            // editFlag as in ReadUsrsFileParamData.
                            ChangeAxisVal(componentId, paramId, value, ref changeIdList);
                        }
                        else
                        {
                            SetAxisVal(componentId, paramId, value, false);
                        }

                        // totalCnt is the list's own length, so this only ends the loop at the
                        // last item, when the loop would end anyway.
                        if (readCnt >= totalCnt)
                        {
                            break;
                        }
                    }
                }
            }
            return rc;
        }


        #endregion

        #endregion
        #region "互換性判定"

        /// <summary>
        /// 軸のコメントを取得する。
        /// </summary>
        /// <param name="componentId">コンポーネントID</param>
        /// <param name="IsOnline">オンライン判定</param>
        /// <param name="filePath">読込ファイルのフルパス</param>
        /// <returns>軸のコメント</returns>
        private string ReadAxisComents(uint componentId, bool IsOnline, string filePath)
        {
            // Offline, the comment is the first field of "ServoNameComment" in the file. Online
            // with connection status 0, it is read from the device. Every failure returns an empty
            // string.
            string ret = string.Empty;
            bool name_lost_flg = false;
            List<UsrsFileData> readData;
            uint connectStatus = 0;

            if (!IsOnline)
            {
                // オフライン
                if (!string.IsNullOrEmpty(filePath) && _fileService.ReadFileData(filePath, out readData))
                {
                    string[] valCol = _fileService.GetValue("ServoNameComment", readData);
                    if (null != valCol)
                    {
                        ret = valCol[0];
                    }
                }
            }
            else
            {
                // オンライン
                _functionServo.YeGetServoConnectStatusIF(componentId, ref connectStatus);
                if (0 == connectStatus)
                {
                    if (1 != _functionServo.YeGetAxisNameIF(componentId, ref ret, ref name_lost_flg))
                    {
                        // A failed device read clears anything the call may have written into ret.
                        ret = string.Empty;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 互換性判定を行う
        /// </summary>
        /// <param name="axisInfo">軸情報</param>
        /// <returns>互換性 0：互換性NG、１：互換性OK</returns>
        private ushort GetUnSupportedState(EvlavanServoAXIS_INFO axisInfo)
        {
            // 基本オプション
            ushort select = 1;
            // Each of the first three option entries must report op_support 0 or 1. Any other
            // value marks the axis as unsupported.
            for (int i = 0; i < 3; i++)
            {
                if ((axisInfo.clsOption[i].op_support != 0) && (axisInfo.clsOption[i].op_support != 1))
                {
                    select = 0;
                    break;
                }
            }

            // Y仕様が設定されている場合のみ照合する
            if (1 == select && 0 != axisInfo.y_mod)
            {
                // The Y setting is checked only when the options passed and y_mod is non-zero.
                // These two calls are treated as successful when they return non-zero, unlike the
                // calls compared with 1 elsewhere.
                var ymodNum = (ushort)0; // Y-Mod数
                var y_mod_Flag = false;  // Y-Mod設定判定フラグ

                if (0 != _functionServo.YeGetYmodNumberIF(axisInfo.servo, axisInfo.option, ref ymodNum))
                {
                    if (0 < ymodNum)
                    {
                        var YModSetting = new EvlavanServoYMOF_INFO[ymodNum];   // Y-Mod Get Setting情報
                        for (var i = 0; i < ymodNum; i++)							// Y-Mod Get Setting情報初期化
                        {
                            YModSetting[i] = new EvlavanServoYMOF_INFO();
                        }

                        if (0 != _functionServo.YeGetYmodListIF(axisInfo.servo, axisInfo.option, 0, ref YModSetting))
                        {
                            foreach (var y_modSetting in YModSetting)
                            {
                                // The axis is supported only if the device lists an entry with
                                // both the same ID and the same type. A count of 0 or a failed
                                // call leaves the flag false, so the result is 0.
                                if (y_modSetting.lYmodID == axisInfo.y_mod && y_modSetting.lYmofType == axisInfo.y_mod_type)
                                {
                                    y_mod_Flag = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (!y_mod_Flag)
                {
                    select = 0;
                }
            }

            return select;
        }


        /// <summary>
        /// 読み込んだファイルの互換性確認
        /// </summary>
        /// <param name="readData">USRSファイルの読込みデータ</param>
        /// <returns>互換性あり:true</returns>
        private bool CheckUnSupported(List<UsrsFileData> readData)
        {
            // Files without "File-Spec", or with a value below 2, count as compatible. From 2 on,
            // "IS-SUPPORTED" set to 0 makes the file incompatible. uint.Parse throws
            // FormatException on a non-numeric value.
            bool ret = true;

            string[] valCol = _fileService.GetValue("File-Spec", readData);
            if (null != valCol && 2 <= uint.Parse(valCol[0]))
            {
                // 本番照合
                valCol = _fileService.GetValue("IS-SUPPORTED", readData);
                if (null != valCol && 0 == uint.Parse(valCol[0]))
                {
                    ret = false;
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        ///    キャラノズルからのユニット情報変更通知により、各パラメータで持っている情報を更新する
        /// </summary>
        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
        {
            short nCirNo = e.nCirNo;
            short nStationNo = e.nStationNo;
            short nDecimalPos = e.nDecimalPos;
            float fltFormula = e.fltFormula;
            string strUnit = e.strUnit;

            // 65535:コンポーネントなし
            uint unAxisCompId = 65535;
            bool bRefUnitForCN2XYZFlg = false;

            // The axis component is found from the circuit and station numbers, and nothing
            // changes when none is found.
            unAxisCompId = _interprocComService.GetAxisCompId(nCirNo, nStationNo);
            if (unAxisCompId != 65535)
            {
                // A formula of 0 is replaced by 1 so that later divisions work. In that case only
                // Formula is set on each entry, and the unit texts are left as they were.
                if (fltFormula == 0.0f)
                {
                    // メモリ初期化時は係数が0;ただ変換の分母を0除算するとエラーが発生するので一応追加
                    fltFormula = 1.0f;

                    // 装置単位採用時
                    bRefUnitForCN2XYZFlg = true;
                }

                if (AxisEditDict != null)
                {
                    // ContainsValue scans all values, and the component must own at least one edit
                    // entry.
                    if (AxisEditDict.ContainsValue(unAxisCompId))
                    {
                        // Only entries marked RefUnitFlg get the new formula and unit texts.
                        var retParam = AxisEditDict.Keys.Where(x => x.ComponentId == unAxisCompId && x.RefUnitFlg);
                        if (retParam != null)
                        {
                            if (retParam.Count() > 0)
                            {
                                if (nDecimalPos < 0)
                                {
                                    // A negative decimal position is used as its absolute value:
                                    // -2 acts like 2.
                                    nDecimalPos *= -1;
                                }
                                foreach (var paramItem in retParam)
                                {
                                    // The previous base unit name is the part of UnitName that is
                                    // replaced by the new unit.
                                    string strPreRefUnitName = paramItem.RefUnitBaseName; // 更新前のユニット名を保持

                                    paramItem.Formula = fltFormula;

                                    if (!bRefUnitForCN2XYZFlg)
                                    {
                                        // Both conversion fields are rebuilt from the unconverted
                                        // UnitName and UnitMultiplier each time, so repeated
                                        // notifications do not build on each other.
                                        paramItem.UnitName_Conversion = paramItem.UnitName.Replace(strPreRefUnitName, strUnit);
                                        paramItem.UnitMultiplier_Conversion = (float)(paramItem.UnitMultiplier * (nDecimalPos == 0 ? 1 : Math.Pow(0.1, nDecimalPos)));
                                        // For example, multiplier 1 with position 2 gives 0.01,
                                        // and the display becomes "0.01" followed by the new unit
                                        // name. A whole value such as 10 keeps its zeros, because
                                        // only text with a decimal separator is trimmed.
                                        string strMultiplier = ((Decimal)paramItem.UnitMultiplier_Conversion).ToString();
                                        // The separator comes from the current culture, matching
                                        // what Decimal.ToString() produced.
                                        if (strMultiplier.Contains(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator))
                                        {
                                            strMultiplier = strMultiplier.TrimEnd('0');
                                        }
                                        paramItem.Unit_Conversion = strMultiplier + paramItem.UnitName_Conversion;
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サーボ接続確認
        /// </summary>
        /// <param name="servoCmpId">Servo component ID</param>
        /// <returns>エラーコード
        /// <para>0:OK</para>
        /// <para>0以上:システムエラーコード</para>
        /// </returns>
        public uint CheckConnectServo(uint servoCmpId)
        {
            // Returns 0 when the servo is offline or its device type is the PC interface, and also
            // when the connection check succeeds. Otherwise it returns the last error code.
            uint ret = 0;
            int DevType = 0;
            DevType = (int)_componentService.GetComponentDeviceType(servoCmpId);

            //オンラインかつPCIF以外：サーボからエラーコードを取得し返却する
            if (_componentService.GetComponent(servoCmpId).GetIsOnline() && DevType != (int)DeviceType.PcIF)
            {
                if (_functionServo.YeCheckConnectServoIF(servoCmpId) != 1)
                {
                    _functionServo.YeGetLastErrorIF(ref ret);
                }
            }
            return ret;
        }

        /// <summary>
        /// サーボ接続確認リストの記録開始
        /// </summary>
        /// <param name="axisCmpId">軸componentID</param>
        /// <param name="errorCode">システムエラーコード</param>
        public void SetConnectServoBegin(uint axisCmpId, uint errorCode)
        {
            // Begin and End bracket the recording of connection check results. Both pass their
            // arguments straight to the servo interface.
            _functionServo.YeCheckConnectServoBeginIF(axisCmpId, errorCode);
        }

        /// <summary>
        /// サーボ接続確認リストの記録終了
        /// </summary>
        /// <param name="axisCmpId">親機のcomponentID</param>
        public void SetConnectServoEnd(uint axisCmpId)
        {
            _functionServo.YeCheckConnectServoEndIF(axisCmpId);
        }

        #region <<IDisposable>>

        protected virtual void Dispose(bool disposing)
        {
            // Running Dispose a second time does nothing. The finalizer path only sets the flag.
            if (_disposed)
                return;

            _disposed = true;
            if (disposing)
            {
                // 終了処理

                // パラメータ表示情報(軸単位)
                if (AxisParaKeyDict != null)
                {
                    // After disposal the public dictionaries and the caches are null, and any
                    // later lookup on this model throws NullReferenceException.
                    AxisParaKeyDict.Clear();
                    AxisParaKeyDict = null;
                }

                // パラメータ編集情報(軸単位)
                if (AxisEditDict != null)
                {
                    AxisEditDict.Clear();
                    AxisEditDict = null;
                }

                // パラメータ編集をする軸情報(親機単位)を格納するディクショナリ
                if (AxisInfoDict != null)
                {
                    AxisInfoDict.Clear();
                    AxisInfoDict = null;
                }

                // パラメータ表示情報
                if (_paraFixelist != null)
                {
                    _paraFixelist.Clear();
                    _paraFixelist = null;
                }

                //ニブル情報
                if (_nibbleList != null)
                {
                    _nibbleList.Clear();
                    _nibbleList = null;
                }

                //分類名リスト(親機単位)
                if (_categoryList != null)
                {
                    _categoryList.Clear();
                    _categoryList = null;
                }
                               
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~ParameterDataModel()
        {
            // Called with false from the finalizer, so the collections are not touched on the
            // finalizer thread.
            Dispose(false);
        }

        /// <summary>
        /// 忘れ物破棄用
        /// </summary>
        public void Dispose()
        {
            // Releases the collections and stops the finalizer from running, since nothing is left
            // for it to do.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }

}

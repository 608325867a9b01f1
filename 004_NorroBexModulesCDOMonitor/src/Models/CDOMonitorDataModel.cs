/*
 * Holds the per-axis parameter catalogue for the CDO monitor and fills it with values. Group names
 * come from the servo function service and are cached per component. Each visible parameter
 * becomes an ItemParameterEditValue stored in AxisEditDict, plus a display row in AxisParaKeyDict,
 * and a bit parameter also gets one child entry per sub-field. Values are filled later, either
 * from an online batch read that drives the progress window or from the parameters' initial values
 * offline. GetCategorylist must run for a component before GetParameterHeader, because parameters
 * whose group name is not in that cache are skipped. Removal is done with DeleteServoList, and
 * Dispose empties every collection.
 */
#region Using Directive

using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using NorroBex.Modules.CDOMonitor.Interface;
using NorroBex.Modules.CDOMonitor.Properties;
using NorroBex.Modules.CDOMonitor.DataItem;
using NorroBex.Modules.CDOMonitor.DataObject;

#endregion Using Directives

namespace NorroBex.Modules.CDOMonitor.Models
{
    /// <summary>
    /// データ保持
    /// データ参照処理
    /// </summary>
    public class CDOMonitorDataModel : ICDOMonitorDataModel, IDisposable
    {
        #region フィールド
        private const string PROJ_SAVEDATA_PATH = @"CDOMonitor\";
        private const string PROJ_SAVEDATA_NAME = @"Backup{0:D2}.usrs";
        private const uint SVUSER_SERVO_BTO_VERSION = 9;
        private const uint DEF_OPTIONID = 0xFFFD;
        private const uint DEF_OPTIONCARD_NONE = 0xFFFF;
        private const uint PROFIDRIVE_NOT_S1S2 = 0xFFFFFFFC;
        private const uint PROFIDRIVE_NOT_S1S2S3 = 0xFFFFFFFB;
        private const uint PROFIDRIVE_ERROR = 0xFFFFFFFA;
        private const uint PRM_EDIT_TYPE_READONLY = 1000;
        private const string PRM_UNIT_NAME_VEL_UNIT = "Vel.unit";
        private const string PRM_UNIT_NAME_ACC_UNIT = "Acc.unit";

        private readonly IEventAggregator _eventAggregator;

        private readonly IFunctionServo _functionServo;
        private readonly IComponentService _componentService;
        private readonly IResourceService _resourceService;

        private readonly IUsrsFileService _fileService; // Ver.2.0.0.0 ファイル保存機能追加
        private readonly IApplicationInfoService _appService; // Ver.2.0.0.0 ファイル保存機能追加
        private readonly IFunctionProject _functionProject; // Ver.2.0.0.0 ファイル保存機能追加
        private readonly IProductInfoService _productInfoService; // Ver.2.0.0.0 ファイル保存機能追加
        private readonly IProgressWindowService _pwService; // Ver.2.0.0.0 ファイル保存機能追加
        private readonly IMessageBoxService _msgboxService; // Ver.2.0.0.2 通信コマンド未対応をメッセージで表示
        private readonly IErrorService _errorService; // Ver.2.0.0.2 エラー情報
        private readonly IInterprocessComService _interprocComService; // Ver.2.0.0.3 外部入力フラグ取得
        private readonly IFunctionConnect _functionConnect; // Ver.2.0.0.4 軸リスト取得

        /// <summary>
        /// Guard for the dispose pattern, so a second Dispose or the finalizer after Dispose does
        /// nothing.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 軸パラメータ情報
        /// </summary>
        public Dictionary<ItemParameterKey, ItemParameterDispFixed> AxisParaKeyDict { get; private set; }

        /// <summary>
        /// 軸番編集情報
        /// </summary>
        public Dictionary<ItemParameterEditValue, uint> AxisEditDict { get; private set; }

        /// <summary>
        /// 軸番情報
        /// </summary>
        public Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }
      
        /// <summary>
        /// Accumulates every display row handed out by GetParameterDispFixedlist across calls.
        /// DeleteServoList removes rows from it so that removed axes can be listed again when they
        /// are re-read.
        /// </summary>
        private List<ItemParameterDispFixed> _paraFixelist = new List<ItemParameterDispFixed>(); //Ver 2.0.0.2 ロジック見直しのため変数を保持しておく。

        /// <summary>
        /// ビットパラメータ情報
        /// </summary>
        private List<ItemParameterNibble> _nibbleList = new List<ItemParameterNibble>();

        /// <summary>
        /// ビットパラメータ文字列情報
        /// </summary>
        private List<ItemParameterNibbleContent> _nibbleContentList = new List<ItemParameterNibbleContent>();

        /// <summary>
        /// 選択肢パラメータ文字列情報
        /// </summary>
        private List<ItemParameterDec> _decList = new List<ItemParameterDec>();

        // CDOグループ情報(Ver.2.0.0.2で追加)
        private Dictionary<uint, List<ItemParameterCategory>> _categoryList = new Dictionary<uint, List<ItemParameterCategory>>();
        #endregion フィールド

        #region コンストラクタ

        /// <summary>
        /// Resolves every collaborator from the Unity container, then creates the two public
        /// dictionaries. A service that is not registered makes Resolve throw, so the model cannot
        /// be built without all of them.
        /// </summary>
        public CDOMonitorDataModel(IUnityContainer container)
        {
            // サービスの参照取得
            _eventAggregator = container.Resolve<IEventAggregator>();

            _functionServo = container.Resolve<IFunctionServo>();
            _componentService = container.Resolve<IComponentService>();
            _resourceService = container.Resolve<IResourceService>();
            _fileService = container.Resolve<IUsrsFileService>(); // Ver.2.0.0.0 ファイル保存機能追加
            _appService = container.Resolve<IApplicationInfoService>(); // Ver.2.0.0.0 ファイル保存機能追加
            _functionProject = container.Resolve<IFunctionProject>(); // Ver.2.0.0.0 ファイル保存機能追加
            _productInfoService = container.Resolve<IProductInfoService>(); // Ver.2.0.0.0 ファイル保存機能追加
            _pwService = container.Resolve<IProgressWindowService>(); // Ver.2.0.0.0 ファイル保存機能追加
            _msgboxService = container.Resolve<IMessageBoxService>(); // Ver.2.0.0.2 通信コマンド未対応をメッセージで表示
            _errorService = container.Resolve<IErrorService>(); // Ver.2.0.0.2 エラー情報
            _interprocComService = container.Resolve<IInterprocessComService>(); // Ver.2.0.0.3 外部入力フラグ取得
            _functionConnect = container.Resolve<IFunctionConnect>(); // Ver.2.0.0.4 軸リスト取得

            // After this call AxisParaKeyDict and AxisEditDict are empty but not null.
            // AxisInfoDict is left unset here.
            SetInit();
        }

        #endregion コンストラクタ

        #region 初期処理

        /// <summary>
        /// 初期化
        /// </summary>
        private void SetInit()
        {
            // Keyed by component, parameter, class flag, class number and unit, so a parameter and
            // its sub-field rows can coexist as separate entries.
            AxisParaKeyDict = new Dictionary<ItemParameterKey, ItemParameterDispFixed>();
            // The key is the editable parameter object itself and the value is its component ID,
            // which lets DeleteServoList find all entries of one axis by value.
            AxisEditDict = new Dictionary<ItemParameterEditValue, uint>();
        }

        #endregion 初期処理

        #region CDO参照メソッド

        /// <summary>
        /// ビットパラメータ情報取得
        /// </summary>
        /// <param name="parameterId"></param>
        /// <returns></returns>
        public IList<ItemParameterNibble> GetParameterNibblelist(long parameterId)
        {
            // Filters the sub-field list by parameter ID only, without a component filter, and
            // orders the result by bit position within the parent value.
            return _nibbleList.Where(x => x.ParameterId == parameterId).OrderBy(x => x.Pos).ToList();
        }

        /// <summary>
        /// CDOグループ情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public IList<ItemParameterCategory> GetCategorylist(uint compornentId)
        {
            // errorCode is filled by YeGetLastErrorIF only when a servo call does not return 1,
            // and is then recorded against this component.
            uint errorCode = 0;
            ushort nums = 0; // 0 ～ 65535
            ItemParameterCategory itemCategory;
            EvlavanServoUSER_PRM_GPINFO addGroupInfo = null;
            EvlavanServoUSER_PRM_GPINFO[] GroupInfo;
            var itemCategoryList = new List<ItemParameterCategory>();

            // 追加グループ情報を取得
            addGroupInfo = new EvlavanServoUSER_PRM_GPINFO();
            // Step one of three: the additional group, requested with argument 2, always becomes
            // the first entry when the call succeeds. A failure here returns an empty list and
            // nothing is cached.
            if (_functionServo.YeUserPrmGetAddGroupInfoIF(compornentId, 2, ref addGroupInfo) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode);
                return itemCategoryList;
            }
            // The additional group is added without the ID filter that is applied to the regular
            // groups below.
            itemCategoryList.Add(new ItemParameterCategory(System.Convert.ToUInt16(addGroupInfo.lID), addGroupInfo.cName));

            // Step two gets the group count. Each failure path returns the entries collected so
            // far without caching them in _categoryList.
            if (_functionServo.YeUserPrmGetGroupNumIF(compornentId, ref nums) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode);
                return itemCategoryList;
            }

            // The array is sized from the count and every element is allocated before the fill
            // call, because the interface writes into existing objects.
            GroupInfo = new EvlavanServoUSER_PRM_GPINFO[nums];
            for (int i = 0; i < nums; i++)
            {
                GroupInfo[i] = new EvlavanServoUSER_PRM_GPINFO();
            }

            // Step three fills all groups at once through the preallocated array.
            if (_functionServo.YeUserPrmGetGroupInfoIF(compornentId, ref GroupInfo) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode);
                return itemCategoryList;
            }

            for (int i = 0; i < nums; i++)
            {
                // Keeps only groups whose ID is 0xFFFF (DEF_OPTIONCARD_NONE) or lies between 3000
                // and 3500 inclusive. For example, IDs 3001 and 0xFFFF are kept, while 100 and
                // 3600 are dropped.
                if (GroupInfo[i].lID == DEF_OPTIONCARD_NONE || GroupInfo[i].lID >= 3000 && GroupInfo[i].lID <= 3500)
                { 
                    itemCategory = new ItemParameterCategory(System.Convert.ToUInt16(GroupInfo[i].lID), GroupInfo[i].cName);
                    itemCategoryList.Add(itemCategory);
                }

            }

            // Only the first successful result per component is cached. Later calls still return a
            // freshly built list but leave the cached one unchanged until DeleteServoList removes
            // it.
            if (!_categoryList.ContainsKey(compornentId))
                _categoryList.Add(compornentId, itemCategoryList);

            return itemCategoryList;
        }

        /// <summary>
        /// CDOグループ情報取得(Ver.2.0.0.2で追加)
        /// </summary>
        /// <returns></returns>
        public List<ItemParameterCategory> GetCategoryList()
        {
            // Merges the cached groups of every component into one list with no repeats. Whether
            // two groups count as equal depends on how ItemParameterCategory defines equality.
            var itemCategoryList = new List<ItemParameterCategory>();

            foreach (var keyValuePair in _categoryList)
            {
                foreach (var item in keyValuePair.Value)
                {
                    // Contains is a linear scan, so the merge costs O(n²) in the total number of
                    // groups, which is acceptable for small group sets.
                    if (!itemCategoryList.Contains(item))
                    {
                        itemCategoryList.Add(item);
                    }
                }
            }

            return itemCategoryList;
        }

        /// <summary>
        /// 固定表示情報
        /// </summary>
        /// <returns></returns>
        public IList<ItemParameterDispFixed> GetParameterDispFixedlist()
        {
            // Adds any display rows that are new in AxisParaKeyDict to the accumulated list and
            // remembers the count first, so the call can tell whether anything was added.
            var before_cnt = _paraFixelist.Count();
            foreach (KeyValuePair<ItemParameterKey, ItemParameterDispFixed> keyValuePair in AxisParaKeyDict)
            {
                if (!_paraFixelist.Contains(keyValuePair.Value))
                    _paraFixelist.Add(keyValuePair.Value);
            }

            // Returns the whole accumulated list, which is the field instance itself, only when
            // this call added rows. Otherwise it returns a new empty list. For example, a first
            // call with 5 rows returns 5, a repeat call returns 0, and after another axis with 3
            // rows is added the next call returns all 8.
            if(before_cnt != _paraFixelist.Count())
            {
                return _paraFixelist;
            }
            else
            {
                return new List<ItemParameterDispFixed>();
            }
        }

        /// <summary>
        /// 軸番ごとの編集用情報
        /// </summary>
        /// <returns></returns>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader, bool projectReadFlag)
        {
            // Only the two offline branches assign bret. In the online branch it stays
            // CANCEL_SUCCESS, so the list is still returned after a cancelled or failed read.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;
            IList<ItemParameterEditValue> editValueList = null;

            // Online axes are read from the servo. ReadServoValue expects the progress window to
            // be open, so it is shown here before the read.
            if (itemHeader.OnFlg)
            {
                // プログレスバー起動
                _pwService.ShowProgressWindow(); // Ver.2.0.0.0 ファイル保存機能追加
                ReadServoAllParam(itemHeader.CompornentId);
            }
            else if (projectReadFlag)
            {
                // The parent ID returned here is not used. This branch then loads the same initial
                // values as the plain offline branch.
                _componentService.GetComponentParentID(itemHeader.CompornentId);

                bret = ReadDefaultValue(itemHeader.CompornentId);
            }
            else
            {
                // オフライン
                bret = ReadDefaultValue(itemHeader.CompornentId);
            }

            // In the offline branches ReadDefaultValue always returns CANCEL_SUCCESS, so this
            // check only matters if that changes.
            if (bret == (int)ReadCancelState.CANCEL_SUCCESS)
            {
                // Takes every entry of this component, both parent parameters and their sub-field
                // rows, ordered by parameter ID. Where never yields null, so the list is at worst
                // empty.
                var edits = AxisEditDict.Keys.Where(x => x.CompornentId == itemHeader.CompornentId).OrderBy(x => x.ParameterId);
                if (edits != null)
                {
                    editValueList = new List<ItemParameterEditValue>(edits);
                }
            }

            return editValueList;
        }

        /// <summary>
        /// 軸情報作成
        /// </summary>
        /// <param name="axisInfo"></param>
        /// <returns></returns>
        private bool CreateParamInfo(ref ItemParameterHeader axisInfo)
        {
            EvlavanServoPRMINFO paraminfo;
            bool bret = false;
            uint errorCode = 0;
            ItemParameterKey itemKey;
            ItemParameterEditValue itemVal;
            ItemParameterDispFixed itemFix;
            uint compornentId;
            ushort nums = 0; // 0 ～ 65535
            uint[] paraIdList;

            string unit1Name = string.Empty;
            bool bFlashParaFlg = false;
            EvlavanServoPRMINFO[] MotorRef = null;

            // Reads the parameter ID count, then the ID list, then each parameter's details. A
            // failure in either of the first two steps records the error and adds nothing.
            compornentId = axisInfo.CompornentId;
            // CO情報を取得
            if (_functionServo.YeGetPrmCDONumberIF(compornentId, ref nums) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                return bret;
            }

            // The ID array is sized from the reported count before the fill call writes into it.
            paraIdList = new uint[nums];
            if (_functionServo.YeGetPrmCDOIdListIF(compornentId, ref paraIdList) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                return bret;
            }

            foreach (var paraid in paraIdList)
            {
                paraminfo = null;
                paraminfo = new EvlavanServoPRMINFO();
                // A failure on one parameter's details records the error and ends the whole loop
                // with break, so later IDs are not processed. The flash-flag step after the loop
                // still runs.
                if (_functionServo.YeGetPrmCDOInfoIF(compornentId, paraid, ref paraminfo) != 1)
                {
                    // エラーを取得
                    _functionServo.YeGetLastErrorIF(ref errorCode);
                    _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                    break;
                }

                // システム共通パラメータは表示しない
                if (paraminfo.edit_type == (uint)EditType.EDIT_HIDDEN)
                    continue;

                // 対象外のアクセスレベルは表示しない
                if ((paraminfo.access_level & axisInfo.AccessLevel) == (uint)AccessLevel.ACCESSLEVEL_DISABLE)
                    continue;

                // A parameter whose group name has no cached ID, which GetCategoryID reports as 0,
                // is skipped. This is why GetCategorylist must have filled _categoryList for this
                // component first.
                if (GetCategoryID(compornentId, paraminfo.category) == 0)
                {
                    continue;
                }

                itemVal = new ItemParameterEditValue();
                itemVal.CompornentId = compornentId;
                itemVal.ParameterId = paraminfo.id;
                itemVal.UserConstant = paraminfo.prm_number;
                itemVal.CategoryNameId = GetCategoryID(compornentId, paraminfo.category);
                itemVal.CategoryName = paraminfo.category;
                itemVal.ParameterName = paraminfo.prm_name;

                itemVal.NibbleDataId = paraminfo.nibble_id;
                itemVal.DecDataId = paraminfo.decdata_id;
                itemVal.DecdataNum = paraminfo.decdata_num;

                // The typed addresses are the raw addresses OR-ed with the custom-parameter flags
                // of the nonvolatile-write and volatile-read address spaces.
                itemVal.NonvolatileAddress = paraminfo.nonvolatile_addr | (uint)NvSetPrm_typ.SET_YENV_CSTM_PRM; //CDO パラメータからパラメータ情報を取得するのは通常Typeなので
                itemVal.VolatileAddress = paraminfo.volatile_addr | (uint)ReadServoPrm_typ.READ_YENV_CSTM_PRM_COM_ADR;

                // Groups 3000 to 3100 keep the raw addresses without the type flags. Other groups
                // that pass the filter, such as 3101 to 3500 or 0xFFFF, get the flagged form.
                if (itemVal.CategoryNameId >= 3000 && itemVal.CategoryNameId <= 3100)
                {
                    itemVal.NonvolatileAddress = paraminfo.nonvolatile_addr;
                    itemVal.VolatileAddress = paraminfo.volatile_addr;
                }
          
                itemVal.Size = paraminfo.size;
                itemVal.Max = paraminfo.max;
                itemVal.Min = paraminfo.min;
                itemVal.MaxCheck = paraminfo.max_check;
                itemVal.MinCheck = paraminfo.min_check;
                itemVal.InitialValue = paraminfo.initial_value;
                itemVal.Unit = paraminfo.unit;
                itemVal.UnitMultiplier = paraminfo.unit_multiplier;
                itemVal.UnitName = paraminfo.unit_name;

                itemVal.EditType = paraminfo.edit_type;
                itemVal.DispType = paraminfo.disp_type;
                itemVal.UserLevel = paraminfo.user_level;
                itemVal.AccessLevel = paraminfo.access_level;
                itemVal.SvControlType = paraminfo.sv_control_type;
                itemVal.ControlMode = paraminfo.control_mode;
                itemVal.EffectiveTiming = paraminfo.effective_timing;
                itemVal.ParameterHelp = paraminfo.help_id;
                //不揮発パラメータ Ver1.4.1
                if (itemVal.EditType >= (uint)EditType.EDIT_IDX_NP_0 && itemVal.EditType <= (uint)EditType.EDIT_IDX_NP_5)
                {
                    // Edit types from EDIT_IDX_NP_0 to EDIT_IDX_NP_5 mark the parameter as
                    // nonvolatile. One such parameter is enough to set the header's
                    // IsFlashWriteFlg after the loop.
                    itemVal.Flash = 1;
                    if (!bFlashParaFlg)
                    {
                        bFlashParaFlg = true;
                    }
                }

                itemVal.RefUnitFlg = false;
                // MotorRef is declared null in this method and is only compared here.
                if (_interprocComService.AppExecMode == AppExecMode.NorroBex_RTModule_Online) // Ver.2.0.0.3 外部入力パラメータ基底参照表示対応
                {
                    // RTモジュールの場合
                    if (MotorRef != null)
                    {
                        if (MotorRef.FirstOrDefault(x => x.id == paraminfo.id) != null)
                        {
                            itemVal.RefUnitFlg = true;
                            itemVal.RefUnitBaseName = unit1Name;
                        }
                    }
                }
                // The conversion fields start equal to the raw unit data, so display code has a
                // value even when no unit conversion applies.
                itemVal.Unit_Conversion = paraminfo.unit;
                itemVal.UnitMultiplier_Conversion = paraminfo.unit_multiplier;
                itemVal.UnitName_Conversion = paraminfo.unit_name;

                // 選択肢パラメータ情報を選択肢用Dictionaryに追加
                if (CDOMonitorCommon.CHECK_DeckType(itemVal.EditType) == true)
                {
                    // The choice array is sized by DecdataNum, and every element is allocated
                    // before the fill call.
                    EvlavanServoSELECTPRMINFO[] selectInfo = new EvlavanServoSELECTPRMINFO[itemVal.DecdataNum];
                    for (int i = 0; i < itemVal.DecdataNum; i++)
                    {
                        selectInfo[i] = new EvlavanServoSELECTPRMINFO();
                    }
                    // If the choices cannot be read, continue skips the rest of this iteration, so
                    // the parameter is left out of both dictionaries rather than added without
                    // choices.
                    if (_functionServo.YeGetSelectPrmInfoIF(compornentId, (uint)itemVal.DecdataNum, (uint)itemVal.DecDataId, ref selectInfo) != 1)
                    {
                        // エラーを取得
                        _functionServo.YeGetLastErrorIF(ref errorCode);
                        _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                        continue;
                    }

                    for (int i = 0; i < selectInfo.Length; i++)
                    {
                        var sInfo = selectInfo[i];
                        // The first choice with an empty description ends the list. For example,
                        // with DecdataNum 8 and only 3 descriptions filled, 3 choices are kept.
                        if (string.IsNullOrEmpty(sInfo.description))
                        {
                            break;
                        }

                        // A repeated choice value keeps the first description found.
                        if (itemVal.ClassDecContent.ContainsKey(sInfo.value) == false)
                        {
                            itemVal.ClassDecContent.Add(sInfo.value, sInfo.description);
                        }
                    }
                }

                // A parameter with a sub-field table becomes a parent, with ClassFlg true and
                // ClassNo 0. Plain parameters also get ClassNo 0, so ClassFlg is what tells them
                // apart.
                if (itemVal.NibbleDataId > 0)
                {
                    itemVal.ClassFlg = true;
                    itemVal.ClassNo = 0;
                }
                else
                {
                    itemVal.ClassFlg = false;
                    itemVal.ClassNo = 0;
                }

                itemVal.EditFlg = false;

                // 固定軸番情報
                itemFix = new ItemParameterDispFixed();
                itemFix.ParameterId = itemVal.ParameterId;
                itemFix.UserConstant = itemVal.UserConstant;
                itemFix.ClassFlg = itemVal.ClassFlg;
                itemFix.ClassNo = itemVal.ClassNo;
                itemFix.CategoryNameId = itemVal.CategoryNameId;
                itemFix.CategoryName = itemVal.CategoryName;
                itemFix.ParameterName = itemVal.ParameterName;
                itemFix.NibbleDataId = itemVal.NibbleDataId;
                itemFix.DecDataId = itemVal.DecDataId;
                itemFix.DecdataNum = itemVal.DecdataNum;

                itemFix.Size = itemVal.Size;
                itemFix.Unit = itemVal.Unit;
                itemFix.EditType = itemVal.EditType;
                itemFix.DispType = itemVal.DispType;

                // キー作成
                itemKey = new ItemParameterKey();
                itemKey.CompornentId = itemVal.CompornentId;
                itemKey.ParameterId = itemVal.ParameterId;
                itemKey.ClassFlg = itemVal.ClassFlg;
                itemKey.ClassNo = itemVal.ClassNo;
                itemKey.Unit = itemVal.Unit;

                // Adds the display row, or replaces the one already stored under an equal key, so
                // re-reading an axis keeps a single row per key with the latest data.
                if (!AxisParaKeyDict.ContainsKey(itemKey))
                {
                    // コンテナに入っているかどうか
                    AxisParaKeyDict.Add(itemKey, itemFix);
                }
                else
                {
                    AxisParaKeyDict[itemKey] = itemFix;
                }

                // パラメータ情報
                if (!AxisEditDict.ContainsKey(itemVal))
                    AxisEditDict.Add(itemVal, itemVal.CompornentId);
                else
                {
                    AxisEditDict[itemVal] = itemVal.CompornentId;
                }

                // ビットパラメータ
                if (itemVal.ClassFlg)
                {
                    CreateNibbleInfo(compornentId, itemVal);
                }
            }
            // Copies the nonvolatile flag into the caller's header through the ref parameter. The
            // method itself returns the initial bret value in every path.
            if (bFlashParaFlg)
                axisInfo.IsFlashWriteFlg = true;

            return bret;
        }

        /// <summary>
        /// ビットパラメータ作成
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramInfo"></param>
        /// <returns>
        /// </returns>
        private bool CreateNibbleInfo(UInt32 compornentId, ItemParameterEditValue paramInfo)
        {
            // The method returns the initial bret value in every path. It reports failures through
            // the error service instead of the return value.
            bool bret = false;
            uint errorCode = 0;
            ushort nibble_num = 0;   //通信バッファでのビットパラメータ個数
            ItemParameterEditValue nibbleVal;
            ItemParameterNibble nibbleinfo;
            Dictionary<uint, string> nibbleContentDic;

            if (paramInfo == null)
                return bret;

            // Parameters without a sub-field table have nothing to expand.
            if (paramInfo.NibbleDataId <= 0)
                return bret;

            // ビットパラメータ情報
            if (_functionServo.YeGetPrmNibbleInfoNumIF(compornentId, (uint)paramInfo.NibbleDataId, ref nibble_num) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                return bret;
            }

            // Step two fetches the base record of each sub-field, whose num tells how many value
            // names it has. The array is preallocated because the call fills existing elements.
            EvlavanServoNIBBLE_EX_INFO[] nibble_info = new EvlavanServoNIBBLE_EX_INFO[nibble_num];
            for (int i = 0; i < nibble_num; i++)
            {
                nibble_info[i] = new EvlavanServoNIBBLE_EX_INFO();
            }

            if (_functionServo.YeGetPrmNibbleInfoBaseIF(compornentId, (uint)paramInfo.NibbleDataId, ref nibble_info) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                return bret;
            }

            // Step three needs each element array sized from the num value read in step two. That
            // is why the two fetches cannot be merged into one.
            for (int j = 0; j < nibble_num; j++)
            {
                nibble_info[j].nibble = new EvlavanServoNIBBLE_ELEM[nibble_info[j].num];
                for (int i = 0; i < nibble_info[j].num; i++)
                {
                    nibble_info[j].nibble[i] = new EvlavanServoNIBBLE_ELEM();
                }
            }

            // The full fetch fills the value-name elements allocated above, for the same
            // NibbleDataId.
            if (_functionServo.YeGetPrmNibbleInfoIF(compornentId, (uint)paramInfo.NibbleDataId, ref nibble_info) != 1)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                return bret;
            }

            // Each sub-field yields a catalogue row in _nibbleList and an editable child in
            // AxisEditDict.
            for (int j = 0; j < nibble_num; j++)
            {
                var nInfo = nibble_info[j];
                if (nInfo == null)
                    continue;

                //ビットパラメータ情報クラス
                nibbleinfo = new ItemParameterNibble(paramInfo.ParameterId, paramInfo.NibbleDataId, nInfo.pos, nInfo.size, nInfo.initial_value, nInfo.nibble_name);

                //ビットパラメータ情報リスト
                if (!_nibbleList.Contains(nibbleinfo))
                    _nibbleList.Add(nibbleinfo);

                //親パラメータ情報編集用クラス
                nibbleVal = new ItemParameterEditValue();
                // Children are marked by ClassFlg false, a ClassNo equal to the parent's
                // NibbleDataId and a ClassPos equal to the bit position. GetNibbleInfoList uses
                // these fields to find them.
                nibbleVal.CompornentId = compornentId;
                nibbleVal.ClassFlg = false;
                nibbleVal.ClassNo = paramInfo.NibbleDataId;
                nibbleVal.ClassPos = nInfo.pos;
                nibbleVal.ClassPosNm = nInfo.nibble_name;

                nibbleVal.ParameterId = paramInfo.ParameterId;
                nibbleVal.Unit = paramInfo.Unit;
                nibbleVal.NibbleDataId = paramInfo.NibbleDataId;
                nibbleVal.DecDataId = paramInfo.DecDataId;
                nibbleVal.DecdataNum = paramInfo.DecdataNum;
                nibbleVal.Size = nInfo.size;
                nibbleVal.Max = paramInfo.Max;
                nibbleVal.Min = paramInfo.Min;
                nibbleVal.MaxCheck = paramInfo.MaxCheck;
                nibbleVal.MinCheck = paramInfo.MinCheck;
                // The child's default is cut out of the parent's default. Bit types use
                // GET_bitValue, byte types use GET_byteValue, and all other types use
                // GET_nibbleValue, each with the child's size and position.
                if (CDOMonitorCommon.CHECK_BitType(paramInfo.EditType))
                {
                    nibbleVal.InitialValue = (int)CDOMonitorCommon.GET_bitValue((uint)paramInfo.InitialValue, nInfo.size, nInfo.pos);
                }
                else if (CDOMonitorCommon.CHECK_ByteType(paramInfo.EditType))
                {
                    nibbleVal.InitialValue = (int)CDOMonitorCommon.GET_byteValue((uint)paramInfo.InitialValue, nInfo.size, nInfo.pos);
                }
                else
                {
                    nibbleVal.InitialValue = (int)CDOMonitorCommon.GET_nibbleValue((uint)paramInfo.InitialValue, nInfo.size, nInfo.pos);
                }

                nibbleVal.EditType = paramInfo.EditType;
                nibbleVal.DispType = paramInfo.DispType;
                nibbleVal.UserLevel = paramInfo.UserLevel;
                nibbleVal.AccessLevel = nInfo.access_level;
                nibbleVal.SvControlType = paramInfo.SvControlType;
                nibbleVal.ControlMode = paramInfo.ControlMode;
                nibbleVal.EffectiveTiming = paramInfo.EffectiveTiming;
                nibbleVal.ParameterHelp = paramInfo.ParameterHelp;
                nibbleVal.EditFlg = false;

                // The child inherits the parent's IsImportData. The parent is built in
                // CreateParamInfo, which does not set this field.
                nibbleVal.IsImportData = paramInfo.IsImportData;

                // 不揮発パラメータ Ver1.4.1
                if (nibbleVal.EditType >= (uint)EditType.EDIT_IDX_NP_0 && nibbleVal.EditType <= (uint)EditType.EDIT_IDX_NP_5)
                {
                    nibbleVal.Flash = 1;
                }

                //選択肢Text情報
                nibbleContentDic = new Dictionary<uint, string>();
                // Maps each raw sub-field value to its display name. Dictionary.Add throws
                // ArgumentException if the servo reports the same value twice.
                for (int k = 0; k < nInfo.num; k++)
                {
                    nibbleContentDic.Add(nInfo.nibble[k].value, nInfo.nibble[k].nibble_val_name);
                }
                nibbleVal.ClassNibbleContent = nibbleContentDic;

                // コンテナに入っているかどうか
                if (!AxisEditDict.ContainsKey(nibbleVal))
                    AxisEditDict.Add(nibbleVal, compornentId);
            }

            return bret;
        }

        /// <summary>
        /// パラメータ情報ヘッダー作成
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public ItemParameterHeader GetParameterHeader(uint compornentId, string filePath)
        {
            // Builds the header in a fixed order: names, online state, access level, comment,
            // support state and panel-command flag. The last step, CreateParamInfo, uses the
            // access level to filter parameters and sets IsFlashWriteFlg.
            var axisInfo = new ItemParameterHeader();

            axisInfo.CompornentId = compornentId;
            // The parent component of an axis is its servo. The servo ID drives the servo name and
            // the access level, and the axis ID drives the axis name and the comment.
            var servoId = _componentService.GetComponentParentID(compornentId);
            axisInfo.ServoId = servoId;

            // ドライバ名
            string name = string.Empty;
            if (GetServoName(servoId, ref name))
            {
                axisInfo.ServoNm = name;
            }

            // 軸名
            string axisName = string.Empty;
            // In the RTModule_Online mode the axis name is the motor type name from the product
            // info service instead of the display address.
            if (_interprocComService.AppExecMode == AppExecMode.NorroBex_RTModule_Online)
            {
                // RTモジュールの場合
                axisInfo.AxisNm = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
            }
            else if (GetAxisName(compornentId, ref axisName))
            {
                axisInfo.AxisNm = axisName;
            }

            // Online state is taken from the parent servo component. A null component returned
            // here would make the next line throw.
            var comp = _componentService.GetComponent(_componentService.GetComponentParentID(compornentId));
            axisInfo.OnFlg = comp.GetIsOnline();
            
            // アクセスレベル取得
            axisInfo.AccessLevel = ReadAccessLevel(servoId, axisInfo.OnFlg, filePath);

            // プロジェクトファイル自動バックアップ Ver.2.0.0.0
            axisInfo.ProjectSaveFlg = false;

            // コメント取得
            axisInfo.AxisComments = ReadAxisComents(compornentId, axisInfo.OnFlg, filePath);

            //通信未サポート判定
            axisInfo.IsSupported = GetUnSupportedState(comp.GetAxisInfo());

            // 通信サポート状態を取得
            axisInfo.IsPnlCommandFlag = _componentService.GetComponentIsPnlCommandFlag(compornentId);


            // パラメータ作成
            CreateParamInfo(ref axisInfo);

            // The header is returned even when CreateParamInfo added no parameters. Its failures
            // appear only through the error service.
            return axisInfo;
        }

        /// <summary>
        /// アクセスレベル取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <returns></returns>
        private ushort ReadAccessLevel(uint compornentId, Boolean IsOnline, string filePath)
        {
            // The default level is 1. It is returned when offline with no file path, when the file
            // cannot be read, or when neither key is present.
            ushort accessLevel = 1;
            if (!IsOnline)
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    List<UsrsFileData> Datas;
                    // Offline, the level is read from the saved file. The key "ACCESS-LEVEL" is
                    // tried first, then "AccessLevel".
                    if (_fileService.ReadFileData(filePath, out Datas))
                    {
                        var values = _fileService.GetValue("ACCESS-LEVEL", Datas);
                        if (values == null)
                        {
                            // 旧バージョンのキーを参照
                            values = _fileService.GetValue("AccessLevel", Datas);
                            if(values == null)
                            {
                                return accessLevel;
                            }
                        }
                        // 数値でない場合は1
                        if (!ushort.TryParse(values[0], out accessLevel))
                        {
                            // TryParse sets the out value to 0 on failure, so the level is set
                            // back to 1 here. For example, a stored value of "abc" gives level 1.
                            accessLevel = 1;
                        }
                    }
                }
            }
            else
            {
                // Online, the status query is bracketed by the begin and end calls. The end call
                // runs even when the status query fails and the level falls back to 1.
                _functionServo.YePassBeginIF(compornentId);

                if (_functionServo.YePassGetStatusIF(compornentId, ref accessLevel) != 1)
                {
                    accessLevel = 1;
                }

                _functionServo.YePassEndIF(compornentId);
            }

            return accessLevel;
        }

        /// <summary>
        /// リスト削除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public long DeleteServoList(List<uint> list)
        {
            // axisError is never changed, so the method always returns 0.
            long axisError = 0;

            foreach (var id in list)
            {
                // Collects the entries whose stored value, the owning component ID, equals the
                // axis being removed. ToList takes a snapshot, so removing from AxisEditDict
                // inside the loop is allowed.
                List<KeyValuePair<ItemParameterEditValue, uint>> axisEdits = AxisEditDict.Where((x) => x.Value == id).ToList();
                if (axisEdits != null)
                {
                    if (axisEdits.Count() > 0)
                    {
                        foreach (var keyValuePair in axisEdits)
                        {
                            AxisEditDict.Remove(keyValuePair.Key);

                            // keyValuePair.Value is the component ID, so this drops the cached
                            // groups of the removed axis. Repeat removals are harmless, and an
                            // axis with no edit entries keeps its cache.
                            _categoryList.Remove(keyValuePair.Value); // Ver.2.0.0.2 categoryリスト削除処理
                        }
                    }
                }

                //固定情報表示リストがある場合のみ実行
                if (AxisParaKeyDict.Count() > 0)
                {
                    //編集情報保持リストから該当情報削除
                    List<KeyValuePair<ItemParameterKey, ItemParameterDispFixed>> axisKeys = AxisParaKeyDict.Where((x) => x.Key.CompornentId == id).ToList();
                    if (axisKeys != null)
                    {
                        if (axisKeys.Count() > 0)
                        {
                            foreach (var keyValuePair in axisKeys)
                            {
                                // The row is removed from the accumulated list as well, so
                                // GetParameterDispFixedlist will hand it out again if the axis is
                                // read back in.
                                _paraFixelist.Remove(keyValuePair.Value);  //Ver 2.0.0.2 ロジック見直しのため再読み込み対応(12/17)

                                AxisParaKeyDict.Remove(keyValuePair.Key);
                            }
                        }
                    }
                }
            }
            // The result does not report whether any ID was found.
            return axisError;
        }
        
        /// <summary>
        /// ドライバ名取得
        /// </summary>
        /// <param name="servoId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool GetServoName(UInt32 servoId, ref string name)
        {

            bool bret = false;

            // Outside the RTModule_Online mode the display name of the servo is used. In that mode
            // the plain servo name is used. The bool comes from the product info service.
            if (_interprocComService.AppExecMode != AppExecMode.NorroBex_RTModule_Online)
            {
                // オフラインモードの場合
                bret = _productInfoService.GetDispServoName(servoId, ref name);
            }
            else
            {
                bret = _productInfoService.GetServoName(servoId, ref name);
            }

            return bret;
        }

        /// <summary>
        /// 軸名取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private  bool GetAxisName(UInt32 compornentId, ref string name)
        {
            // Always returns true and ignores the outcome of the address lookup, so name keeps
            // whatever that call leaves in it.
            _productInfoService.GetDispExAddress(compornentId, ref name);

            return true;
        }

        /// <summary>
        /// パラメータIDのみ取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        private IList<ItemParameterEditValue> GetParameterList(uint compornentId)
        {
            // Returns null rather than an empty list when the component has no parameter-class
            // entries. Callers check for null.
            List<ItemParameterEditValue> paraEditList = null;

            // Only entries whose ClassNo equals BitClass.Parameter are selected, and the result is
            // ordered by parameter ID. This order fixes the order of IDs sent in a batch read.
            var edits = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ClassNo == (uint)NvStorageData.BitClass.Parameter).OrderBy(x => x.ParameterId);
            if (edits != null)
            {
                if (edits.Count() > 0)
                {
                    paraEditList = new List<ItemParameterEditValue>(edits);
                }
            }
            // A non-null result always has at least one element.
            return paraEditList;
        }

        /// <summary>
        /// 編集済み表示パラメータ情報
        /// </summary>
        /// <param name="compornentId"></param>
        /// <returns></returns>
        public IList<ItemParameterEditValue> GetEditParameterList(uint compornentId)
        {
            // Only entries whose EditFlg is set are selected. Unlike GetParameterList, this
            // returns an empty list, not null, when none match.
            List<ItemParameterEditValue> paraEditList = null;

            var edits = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ClassNo == (uint)NvStorageData.BitClass.Parameter && x.EditFlg == true).OrderBy(x => x.ParameterId);
            if (edits != null)
            {
                paraEditList = new List<ItemParameterEditValue>(edits);
            }
            return paraEditList;
        }

        /// <summary>
        /// 編集情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramId"></param>
        /// <returns></returns>
        public ItemParameterEditValue GetParameterInfo(uint compornentId, uint paramId)
        {
            // Looks up one parameter of one component within the parameter class.
            List<ItemParameterEditValue> paraEditList = null;
            ItemParameterEditValue axisVal = null;

            var edits = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ClassNo == (uint)NvStorageData.BitClass.Parameter && x.ParameterId == paramId);
            if (edits != null)
            {
                paraEditList = new List<ItemParameterEditValue>(edits);
                // Returns null both when nothing matches and when more than one entry matches, so
                // callers get a result only for a unique hit.
                if (paraEditList.Count() == 1)
                {
                    axisVal = paraEditList[0];
                }
            }
            return axisVal;
        }


        /// <summary>
        /// ビットパラメータ情報取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramId"></param>
        /// <returns></returns>
        private IList<ItemParameterEditValue> GetNibbleInfoList(uint compornentId, uint paramId)
        {
            // Finds the children of a parent parameter: entries of the same component and
            // parameter with ClassFlg false and a non-zero NibbleDataId, ordered by bit position.
            // The result is never null.
            List<ItemParameterEditValue> nibbleInfoList = null;

            var nibbleInfos = AxisEditDict.Keys.Where(
                                                                                x => x.CompornentId == compornentId  && !x.ClassFlg
                                                                                         && x.NibbleDataId != 0 && x.ParameterId == paramId)
                                                       .OrderBy(x => x.ClassPos);
            if (nibbleInfos != null)
            {
                nibbleInfoList = new List<ItemParameterEditValue>(nibbleInfos);
            }

            return nibbleInfoList;
        }

        /// <summary>
        /// 軸情報 値設定
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramId"></param>
        /// <param name="value"></param>
        private void SetAxisVal(uint compornentId, uint paramId, uint value, bool bSetFlashWriteFlg, bool bEditClearFlg = false)
        {
            // Expects the parameter to exist once in AxisEditDict. A null result from
            // GetParameterInfo would throw on the next line.
            ItemParameterEditValue item = GetParameterInfo(compornentId, paramId);
            // A successful value clears any earlier read error. The edit flag is cleared only when
            // the caller asks, as the servo reads do and ReadDefaultValue does not.
            item.ReadErrFlg = false;

            if (bEditClearFlg)
                item.EditFlg = false;   // 編集中フラグクリア

            // Only nonvolatile parameters carry the need-flash flag. Both callers in this class
            // pass false.
            if (1 == item.Flash)
            {
                item.NeedFlashFlg = bSetFlashWriteFlg;   // Ver.2.0.0.4 無効値書込状態時OFFに書き換え処理対応
            }
            // Bit display types also split the value into their children. Every other display type
            // only stores the parent value.
            switch (item.DispType)
            {
                // ビットタイプ
                case (int)DispType.Bit:
                    if (CDOMonitorCommon.CHECK_ByteType(item.EditType))
                    {
                        // Byte edit types keep only the low 8 bits. For example, 0x1234 is stored
                        // as 0x34.
                        item.AxisVal = value & 0xFF;
                    }
                    else
                    {
                        item.AxisVal = value;
                    }

                    // ビットパターン処理
                    var nibbleInfo = GetNibbleInfoList(compornentId, paramId);
                    // Each child's field is cut from the full value, not the masked one, using the
                    // bit, byte or nibble extractor that matches the child's edit type. Its read
                    // error is cleared each time.
                    foreach (var nit in nibbleInfo)
                    {
                        if (CDOMonitorCommon.CHECK_BitType(nit.EditType))
                        {
                            // For example, for a 1-bit child at position 3, a value of 0x08 gives
                            // 1.
                            uint bitresult = CDOMonitorCommon.GET_bitValue(value, nit.Size, nit.ClassPos);
                            nit.AxisVal = bitresult;
                            nit.ReadErrFlg = false;
                            if (bEditClearFlg)
                                nit.EditFlg = false;   // 編集中フラグクリア
                        }
                        else if (CDOMonitorCommon.CHECK_ByteType(nit.EditType))
                        {
                            uint byteresult = CDOMonitorCommon.GET_byteValue(value, nit.Size, nit.ClassPos);
                            nit.AxisVal = byteresult;
                            nit.ReadErrFlg = false;
                            if (bEditClearFlg)
                                nit.EditFlg = false;   // 編集中フラグクリア
                        }
                        else
                        {
                            uint result = CDOMonitorCommon.GET_nibbleValue(value, nit.Size, nit.ClassPos);
                            nit.AxisVal = result;
                            nit.ReadErrFlg = false;
                            if (bEditClearFlg)
                                nit.EditFlg = false;   // 編集中フラグクリア
                        }
                        if (1 == nit.Flash)
                        {
                            nit.NeedFlashFlg = bSetFlashWriteFlg;   // Ver.2.0.0.4 無効値書込状態時OFFに書き換え処理対応
                        }
                    }
                    break;

                default:
                    // Non-bit display types store the value without touching any children.
                    if (CDOMonitorCommon.CHECK_ByteType(item.EditType))
                    {
                        item.AxisVal = value & 0xFF;
                    }
                    else
                    {
                        item.AxisVal = value;
                    }

                    break;

            }

            // コモンパラメータ
            if (CDOMonitorCommon.CHECK_Common(item.EditType) == true)
            {
                // Common parameters are also copied into the same parameter of the other axes on
                // this servo.
                SetAxisValCommonParameter(compornentId, paramId, value, bEditClearFlg);
            }
        }

        /// <summary>
        /// 軸情報 値設定
        /// コモンパラメータか（他の軸の値も書き換える）
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="paramId"></param>
        /// <param name="value"></param>
        /// <param name="bEditClearFlg"></param>
        private void SetAxisValCommonParameter(uint compornentId, uint paramId, uint value, bool bEditClearFlg)
        {
            // The sibling axes are the child components of this axis's parent servo.
            uint servoId = _componentService.GetComponentParentID(compornentId);

            List<uint> axisIDs = _componentService.GetComponentList(servoId);
            // With a single axis there is nothing to propagate.
            if (axisIDs.Count > 1)
            {
                // The common digit mask comes from the edit type. A value of 0 means the whole
                // value is shared, and a non-zero value selects which sub-field positions are
                // shared.
                int commonType = CDOMonitorCommon.GET_Common_Digit(GetParameterInfo(compornentId, paramId).EditType);
                foreach (var id in axisIDs)
                {
                    if (id != compornentId)
                    {
                        var otherParameterInfo = GetParameterInfo(id, paramId);
                        // Siblings that lack the parameter or are in a read-error state are left
                        // unchanged.
                        if (otherParameterInfo == null || otherParameterInfo.ReadErrFlg == true)
                        {
                            continue;
                        }

                        // Whole-value sharing copies the value as is and refreshes every child of
                        // a parent parameter with GET_nibbleValue, whatever the child's edit type.
                        if (commonType == 0)
                        {
                            otherParameterInfo.ReadErrFlg = false;
                            otherParameterInfo.AxisVal = value;
                            if (bEditClearFlg)
                                otherParameterInfo.EditFlg = false;   // 編集中フラグクリア

                            if (otherParameterInfo.ClassFlg)
                            {
                                var nibbleInfoList = GetNibbleInfoList(id, paramId);
                                if (nibbleInfoList != null)
                                {
                                    foreach (var nibbleInfo in nibbleInfoList)
                                    {
                                        nibbleInfo.ReadErrFlg = false;
                                        if (bEditClearFlg)
                                            nibbleInfo.EditFlg = false;   // 編集中フラグクリア

                                        nibbleInfo.AxisVal = CDOMonitorCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Maps positions 0 to 3 to mask bits 1, 2, 4 and 8. Position 4 maps to
                            // -1, which matches any non-zero mask. For example, mask 0b0101 copies
                            // positions 0 and 2 and keeps the sibling's own positions 1 and 3.
                            int[] iDigit = { 0x00000001, 0x00000002, 0x00000004, 0x00000008, -1 };
                            var old_Val = otherParameterInfo.AxisVal;
                            var nibbleInfoList = GetNibbleInfoList(id, paramId);
                            if (nibbleInfoList != null)
                            {
                                foreach (var nibbleInfo in nibbleInfoList)
                                {
                                    // ClassPos indexes the table directly, so this assumes child
                                    // positions from 0 to 4.
                                    if ((commonType & iDigit[nibbleInfo.ClassPos]) != 0)
                                    {
                                        nibbleInfo.ReadErrFlg = false;
                                        if (bEditClearFlg)
                                            nibbleInfo.EditFlg = false;   // 編集中フラグクリア

                                        var new_val = CDOMonitorCommon.GET_nibbleValue(value, nibbleInfo.Size, nibbleInfo.ClassPos);
                                        nibbleInfo.AxisVal = new_val;
                                        // The sibling's parent value is rebuilt from its old
                                        // value, with each shared field overwritten in place.
                                        old_Val = CDOMonitorCommon.SET_nibbleValue(old_Val, nibbleInfo.Size, nibbleInfo.ClassPos, new_val);
                                    }
                                }
                                // The rebuilt value and the cleared read error are written only
                                // when the sibling has a child list, which GetNibbleInfoList
                                // always returns.
                                otherParameterInfo.AxisVal = old_Val;
                                otherParameterInfo.ReadErrFlg = false;
                                if (bEditClearFlg)
                                {
                                    // The sibling's own edit flag is cleared only when none of its
                                    // children is still marked as edited.
                                    bool bEditFlg = false;
                                    foreach (var nibbleInfo in nibbleInfoList)
                                    {
                                        if (nibbleInfo.EditFlg == true)
                                        {
                                            bEditFlg = true;
                                            break;
                                        }
                                    }
                                    if (bEditFlg == false)
                                    {
                                        // 編集中フラグクリア
                                        otherParameterInfo.EditFlg = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 読み込みエラー設定
        /// </summary>
        /// <param name="compornentId"></param>
        private void SetReadErrAxisVal(uint compornentId, uint paramId)
        {
            // Like SetAxisVal, this expects the parameter to exist. A missing entry throws on the
            // next line.
            ItemParameterEditValue item = GetParameterInfo(compornentId, paramId);
            item.ReadErrFlg = true;
            item.EditFlg = false;   // 編集中フラグクリア

            // A failed read marks the parent and all its children as in error and not being
            // edited, so stale child values are not shown as valid.
            if (item.ClassFlg)
            {
                IList<ItemParameterEditValue> nibbleInfoList = GetNibbleInfoList(compornentId, paramId);
                foreach (var nibbleInfo in nibbleInfoList)
                {
                    nibbleInfo.ReadErrFlg = true;
                    nibbleInfo.EditFlg = false;   // 編集中フラグクリア
                }
            }
        }

        /// <summary>
        /// グループ名からグループIDを取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        private uint GetCategoryID(uint compornentId, string categoryName)
        {
            // Returns 0 when the component has no cached groups or no group has this name.
            // CreateParamInfo treats 0 as "skip this parameter".
            uint id = 0;

            if (_categoryList.ContainsKey(compornentId))
            {
                var category = _categoryList[compornentId];
                if (category != null)
                {
                    // Name matching takes the first group with this name. The null check breaks
                    // out without taking an ID.
                    foreach (var cate in category.Where(x => x.CategoryName == categoryName))
                    {
                        if (cate == null)
                        {
                            break;
                        }

                        id = cate.CategoryId;
                        break;
                    }
                }
            }

            return id;
        }
        #endregion  CDO参照メソッド

        #region CDO読込処理

        /// <summary>
        /// パラメータ値すべて読み込み
        /// </summary>
        /// <param name="compornentId"></param>
        public long ReadServoAllParam(uint compornentId)
        {
            // Reads every parameter-class entry of the component in one batch. Entries that fail
            // are marked as read errors instead of keeping old values.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;

            // 読み込み処理 
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;
            // With no parameter list the method returns CANCEL_SUCCESS without any servo call.
            IList<ItemParameterEditValue> editParaList = GetParameterList(compornentId);
            if (editParaList != null && editParaList.Count() > 0)
            {

                // The ID array has the same length and order as the parameter list, which lets
                // indexes in the reply be matched back to IDs.
                paramIDList = new uint[editParaList.Count()]; // Ver 2.0.0.2 変数サイズ修正(12/17)
                for (int i = 0; i < editParaList.Count(); i++)
                {
                    paramIDList[i] = (uint)editParaList[i].ParameterId;
                }

                // サーボからパラメータ値を取得
                bret = ReadServoValue(compornentId, paramIDList, ref valueInfo);
                // ReadServoValue always assigns valueInfo once the list is non-empty. Its length
                // is the number of parameters reached, counted from the start.
                for (int i = 0; i < valueInfo.Length; i++)
                {
                    // Successful entries go through SetAxisVal, which also clears edit flags and
                    // splits children. Failed entries are marked with SetReadErrAxisVal.
                    if ((int)NvStorageData.CommandExeState.COMMAND_SUCCESS == valueInfo[i].Success)
                        SetAxisVal(compornentId, valueInfo[i].ParamID, valueInfo[i].Value, false, true);
                    else
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                }
                // Parameters beyond the returned length were never reached. For example, 10 IDs
                // with 4 results mark the last 6 as read errors.
                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int i = valueInfo.Length; i < paramIDList.Length; i++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                    }
                }
            }

            return bret;
        }

        /// <summary>
        /// 編集中パラメータ値すべて読み込み
        /// </summary>
        /// <param name="compornentId"></param>
        public long ReadServoEditParam(uint compornentId)
        {
            // Same steps as ReadServoAllParam, applied only to entries whose edit flag is set. A
            // successful read clears those flags.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;

            // 読み込み処理 
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;
            // GetEditParameterList returns an empty list rather than null, so the count check is
            // what skips the read.
            IList<ItemParameterEditValue> editParaList = GetEditParameterList(compornentId);
            if (editParaList != null && editParaList.Count() > 0)
            {

                paramIDList = new uint[editParaList.Count()];
                for (int i = 0; i < editParaList.Count(); i++)
                {
                    paramIDList[i] = (uint)editParaList[i].ParameterId;
                }

                // サーボからパラメータ値を取得
                bret = ReadServoValue(compornentId, paramIDList, ref valueInfo);
                for (int i = 0; i < valueInfo.Length; i++)
                {
                    if ((int)NvStorageData.CommandExeState.COMMAND_SUCCESS == valueInfo[i].Success)
                        SetAxisVal(compornentId, valueInfo[i].ParamID, valueInfo[i].Value, false, true);
                    else
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                }
                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int i = valueInfo.Length; i < paramIDList.Length; i++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                    }
                }
            }

            return bret;
        }

        /// <summary>
        /// サーボからパラメータ値取得
        /// プログレスバー表示があるのでプログレスバーを出す設定を有効にしていることが前提です。
        ///                 処理回数
        ///     1回目
        ///     cancel==1             　　取得した分だけの数で停止
        ///     cancel!=1 complete==1   パラメータ数全て
        ///     cancel!=1 complete!=1   続けて処理を実行
        ///------------------------------------
        ///処理回数
        ///      N 回目
        /// cancel == 1   　　取得した分だけの数で停止
        /// cancel != 1 complete == 1    パラメータ数全て
        /// cancel != 1 complete != 1    N+1回目を実行する
        /// </summary>
        /// <param name="compornentId">軸ID</param>
        /// <param name="paramIDList">取得クラス</param>
        /// <param name="valueInfo">設定クラス</param>
        private long ReadServoValue(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Starts one batch read, polls its state until it stops, then copies out the values
            // and works out how many leading parameters are valid.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;
            uint errorCode = 0;
            EvlavanServoMONITOR_STATUS status;
            EvlavanServoPRMLONGVALUEINFO[] ParamGetPRM;
            int i = 0;
            int readFlg = (int)NvStorageData.CancelState.CANCEL_RESET;
            int batchMaxCnt = 0;

            IntPtr pParamGetPRM;
            pParamGetPRM = IntPtr.Zero;
            IntPtr pParamPartInfo;
            pParamPartInfo = IntPtr.Zero;
            ushort cnt = 0;

            // パラメータ数カウント
            batchMaxCnt = paramIDList.Length;
            // An empty ID list returns at once without touching the progress window.
            if (batchMaxCnt < 1)
            {
                return bret;
            }

            // パラメータ値すべて編集
            status = new EvlavanServoMONITOR_STATUS();

            // The managed result array is preallocated to the full batch size, because the copy
            // call fills existing elements.
            ParamGetPRM = new EvlavanServoPRMLONGVALUEINFO[batchMaxCnt];
            for (i = 0; i < batchMaxCnt; i++)
            {
                ParamGetPRM[i] = new EvlavanServoPRMLONGVALUEINFO();
            }

            // プログレスバー起動
            _pwService.SetParamMaxCount(batchMaxCnt); // Ver.2.0.0.0 ファイル保存機能追加
            // Prepares the progress window with the total count, the axis ID and the first
            // parameter's "number:name" label. The first ID must exist in AxisEditDict.
            _pwService.StartAxisID(compornentId);
            var curParam = GetParameterInfo(compornentId, paramIDList[0]);
            _pwService.StartParamName(string.Format("{0}:{1}", curParam.UserConstant, curParam.ParameterName));

            // リアルタイム読み込み処理開始
            //初回処理  paramIDList指定あり
            bret = _functionServo.YeGetPrmValueBatch_CDOIF(compornentId,                      // 軸番
                                                            (ushort)NvStorageData.ConfType.CONF_PARAMVALINFO,               //  取得データタイプ
                                                            0,                                     //オフセット指定なし
                                                            0,                                     //予備
                                                            (ushort)batchMaxCnt,                           // 取得数
                                                            ref paramIDList,                                         //取得Value Param
                                                             ref pParamGetPRM,
                                                             ref pParamPartInfo
                                                            );
            // If the batch cannot be started, polling is skipped. status stays the freshly created
            // object, and the copy and result steps below still run.
            if (bret != (int)NvStorageData.CancelState.RESULT_TRUE)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                // エラーだったらそのまま終了
            }
            else
            {
                // Polls the completion call in a loop. The loop ends on a failed poll, on cancel,
                // on completion or on any unknown state.
                while (true)
                {
                    status = new EvlavanServoMONITOR_STATUS();
                    // リアルタイム読み込み処理結果状態取得
                    bret = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, (ushort)NvStorageData.ConfType.CONF_PARAMVALINFO, ref status, ref cnt);
                    // A failed poll ends the read with bret -2 and records the service error.
                    if (bret != (int)NvStorageData.CancelState.RESULT_TRUE)
                    {
                        readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                        bret = -2;

                        // エラーを取得
                        _functionServo.YeGetLastErrorIF(ref errorCode);
                        _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報

                        break;
                    }

                    var cb = status.execute_status;
                    switch (cb)
                    {
                        case (uint)MonitorBatchState.BATCH_START:    //開始
                        case (uint)MonitorBatchState.BATCH_EXECUTING:    //実行中
                            // cnt is the number of parameters done so far, so paramIDList[cnt] is
                            // the one being read next. For example, with cnt 3 of 10 the window
                            // shows the fourth parameter.
                            if (0 < cnt)
                            {
                                _pwService.ParamCountValue(cnt);
                                // Once cnt reaches the list length there is no next name to show.
                                if (cnt < paramIDList.Length)
                                {
                                    var param = GetParameterInfo(compornentId, paramIDList[cnt]);
                                    _pwService.StartParamName(string.Format("{0}:{1}", param.UserConstant, param.ParameterName));
                                }
                            }
                            readFlg = (int)NvStorageData.CancelState.CANCEL_RESET;
                            break;

                        // Cancel ends the loop after updating the count. The result keeps the bret
                        // value from the last poll.
                        case (uint)MonitorBatchState.BATCH_CANCEL:    //停止
                            if (0 < cnt)
                            {
                                _pwService.ParamCountValue(cnt);
                            }

                            readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                            break;


                        // Completion and every unknown state end the loop with bret -1, and the
                        // execute status is passed to SetCommStatusError.
                        case (uint)MonitorBatchState.BATCH_COMP:    //終了
                        default:
                            readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                            bret = -1;
                            // エラーを取得
                            _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)status.execute_status);
                            break;

                    }

                    // 処理続行が無い場合、
                    if (readFlg == (int)NvStorageData.CancelState.CANCEL_SUCCESS)
                    {
                        break;
                    }
                }
            }


            // The native buffers returned by the start call are copied into the managed array on
            // every path, including a failed start.
            _functionServo.YeGetPrmValueBatchCopy_CDOIF(pParamGetPRM, pParamPartInfo, ref ParamGetPRM);
            // On cancel every slot is treated as present. Otherwise status.data is searched for in
            // the ID list, and the first index that matches is the cut-off.
            if (status.execute_status == (uint)MonitorBatchState.BATCH_CANCEL)
            {
                i = batchMaxCnt;
            }
            else
            {
                // If status.data matches no ID, i ends at batchMaxCnt and all slots are kept. For
                // example, IDs {10,20,30} with data 20 give i = 1, so only ID 10 is returned.
                for (i = 0; i < batchMaxCnt; i++)
                {
                    if (paramIDList[i] == status.data)
                    {
                        break;
                    }
                }
            }
            // エラーの場合は、取得できなかった場所までの情報配列を用意する
            // 取得結果反映
            valueInfo = new ItemParameterServoValue[i];
            // Builds one result per kept slot, pairing the requested ID with its copied value.
            for (int j = 0; j < i; j++)
            {
                valueInfo[j] = new ItemParameterServoValue(paramIDList[j], ParamGetPRM[j]);
            }


            if (ParamGetPRM != null)
            {
                ParamGetPRM = null;
            }

            return bret;
        }

        /// <summary>
        /// デフォルト値読込処理
        /// </summary>
        /// <param name="compornentId"></param>
        public long ReadDefaultValue(uint compornentId)
        {
            // Offline load: every parameter-class entry gets its initial value through SetAxisVal,
            // with the flash flag false and edit flags left as they are. The result is always
            // CANCEL_SUCCESS.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;

            // GetParameterList returns null when there are no entries, and the null check then
            // skips the loop.
            IList<ItemParameterEditValue> editParaList = GetParameterList(compornentId);
            if (editParaList != null)
            {
                for (int i = 0; i < editParaList.Count(); i++)
                {
                    // Children and common siblings are updated by SetAxisVal just as for a servo
                    // read.
                    SetAxisVal(compornentId, (uint)editParaList[i].ParameterId, (uint)editParaList[i].InitialValue, false);   // Ver.2.0.0.4 無効値書込状態時OFFに書き換え処理対応
                }
            }

            return bret;
        }


        /// <summary>
        /// 軸名称コメント取得
        /// </summary>
        /// <param name="compornentId"></param>
        /// <param name="IsOnline"></param>
        /// <returns></returns>
        private string ReadAxisComents(uint compornentId, Boolean IsOnline, string filePath)
        {
            // The comment is empty when offline without a file, when the file cannot be read, when
            // the key is missing, or when the online call fails.
            string comment = string.Empty;
            bool dispEx = false;
            if (!IsOnline)
            {
                if (!string.IsNullOrEmpty(filePath))
                {
                    // Ver.2.0.0.0 ファイル保存機能追加
                    List<UsrsFileData> Datas;
                    if (_fileService.ReadFileData(filePath, out Datas))
                    {
                        // The comment is the first value stored under "ServoNameComment".
                        var values = _fileService.GetValue("ServoNameComment", Datas);
                        if (values != null)
                        {
                            comment = values[0];
                        }
                    }
                }
            }
            else
            {
                // Online, the name comes from the servo. On failure the comment is cleared, so a
                // partly written value is not kept.
                if (_functionServo.YeGetAxisNameIF(compornentId, ref comment, ref dispEx) != 1)
                {
                    comment = string.Empty;
                }
            }

            return comment;
        }

        // 軸単位の未サポート判定処理
        private ushort GetUnSupportedState(EvlavanServoAXIS_INFO axisInfo)
        {
            // Returns SUCCESS only when every option slot reports a known support state and, if a
            // y_mod is set, the servo lists that y_mod with the same type.
            ushort bret = (ushort)ProccessResult.SUCCESS;

            // ビットパラのサポート状態
            for (var option = 0; option < YEDEF_AXIS_INFO.YEDEF_AXIS_OPTION_MAX; ++option)
            {
                // Any option whose op_support is neither ES_USE nor ES_NO_USE marks the axis as
                // unsupported and ends the scan.
                if((axisInfo.clsOption[option].op_support != (uint)SupportState.ES_USE ) && 
                    (axisInfo.clsOption[option].op_support != (uint)SupportState.ES_NO_USE ))
                {
                    bret = (ushort)ProccessResult.FAIL;
                    break;
                }
            }

            if (bret == (ushort)ProccessResult.SUCCESS)
            {
                // Axes without a y_mod (YM_NONE) need no list check.
                if (axisInfo.y_mod != (uint)ModelInfoCode.YEDRV_DEFINE.YM_NONE)
                {
                    ushort nums = 0; 
                    bool checkFlg = false;
                    // Any return value other than FAIL counts as success. A count of zero leaves
                    // checkFlg false, so the axis is unsupported.
                    if ((_functionServo.YeGetYmodNumberIF(axisInfo.servo, axisInfo.option, ref nums) != (uint)ProccessResult.FAIL) && (nums > 0))
                    {
                        var YmofInfo = new EvlavanServoYMOF_INFO[nums];
                        for (int i = 0; i < nums; i++)
                        {
                            YmofInfo[i] = new EvlavanServoYMOF_INFO();
                        }

                        // The list array is preallocated to the reported count before the fill
                        // call.
                        if (_functionServo.YeGetYmodListIF(axisInfo.servo, axisInfo.option, 0, ref YmofInfo) != (uint)ProccessResult.FAIL)
                        {
                            foreach (var ymof in YmofInfo)
                            {
                                // Both the y_mod ID and its type must match the same list entry.
                                if ((ymof.lYmodID == axisInfo.y_mod) && (ymof.lYmofType == axisInfo.y_mod_type))
                                {
                                    checkFlg = true;
                                    break;
                                }
                            }
                        }
                    }

                    // If the list could not be read, or had no matching entry, the axis is marked
                    // unsupported.
                    if (checkFlg == false)
                    {
                        // ジャームコードない場合
                        bret = (ushort)ProccessResult.FAIL;
                    }
                }
            }

            return bret;
        }


        /// <summary>
        /// すべて読込処理(ALLAXIS用)
        /// </summary>
        /// <param name="compornentId"></param>
        public long ReadServoAllParam_ALLAXIS(uint compornentId)
        {
            // Same steps as ReadServoAllParam, reading through ReadServoValue_ALLAXIS.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;

            // 読み込み処理 
            uint[] paramIDList;
            ItemParameterServoValue[] valueInfo = null;
            // A null or empty parameter list returns CANCEL_SUCCESS with no servo call.
            IList<ItemParameterEditValue> editParaList = GetParameterList(compornentId);
            if (editParaList != null && editParaList.Count() > 0)
            {

                paramIDList = new uint[editParaList.Count()]; // Ver 2.0.0.2 変数サイズ修正(12/17)
                for (int i = 0; i < editParaList.Count(); i++)
                {
                    paramIDList[i] = (uint)editParaList[i].ParameterId;
                }

                // サーボからパラメータ値を取得
                bret = ReadServoValue_ALLAXIS(compornentId, paramIDList, ref valueInfo);
                // Results are applied and missing tail entries are marked as read errors in the
                // same way as ReadServoAllParam.
                for (int i = 0; i < valueInfo.Length; i++)
                {
                    if ((int)NvStorageData.CommandExeState.COMMAND_SUCCESS == valueInfo[i].Success)
                        SetAxisVal(compornentId, valueInfo[i].ParamID, valueInfo[i].Value, false, true);
                    else
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                }
                if (paramIDList.Length != valueInfo.Length)
                {
                    for (int i = valueInfo.Length; i < paramIDList.Length; i++)
                    {
                        SetReadErrAxisVal(compornentId, paramIDList[i]);
                    }
                }
            }

            return bret;
        }

        /// <summary>
        /// サーボからパラメータ値取得(ALLAXIS)
        /// プログレスバー表示があるのでプログレスバーを出す設定を有効にしていることが前提です。
        ///                 処理回数
        ///     1回目
        ///     cancel==1             　　取得した分だけの数で停止
        ///     cancel!=1 complete==1   パラメータ数全て
        ///     cancel!=1 complete!=1   続けて処理を実行
        ///------------------------------------
        ///処理回数
        ///      N 回目
        /// cancel == 1   　　取得した分だけの数で停止
        /// cancel != 1 complete == 1    パラメータ数全て
        /// cancel != 1 complete != 1    N+1回目を実行する
        /// </summary>
        /// <param name="compornentId">軸ID</param>
        /// <param name="paramIDList">取得クラス</param>
        /// <param name="valueInfo">設定クラス</param>
        private long ReadServoValue_ALLAXIS(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
        {
            // Follows the same start, poll, copy and cut-off sequence as ReadServoValue, with the
            // same progress-window precondition and the same bret codes of -2 for a failed poll
            // and -1 for completion or an unknown state.
            long bret = (int)ReadCancelState.CANCEL_SUCCESS;
            uint errorCode = 0;
            EvlavanServoMONITOR_STATUS status;
            EvlavanServoPRMLONGVALUEINFO[] ParamGetPRM;
            int i = 0;
            int readFlg = (int)NvStorageData.CancelState.CANCEL_RESET;
            int batchMaxCnt = 0;

            IntPtr pParamGetPRM;
            pParamGetPRM = IntPtr.Zero;
            IntPtr pParamPartInfo;
            pParamPartInfo = IntPtr.Zero;
            ushort cnt = 0;

            // パラメータ数カウント
            batchMaxCnt = paramIDList.Length;
            if (batchMaxCnt < 1)
            {
                return bret;
            }

            // パラメータ値すべて編集
            status = new EvlavanServoMONITOR_STATUS();

            ParamGetPRM = new EvlavanServoPRMLONGVALUEINFO[batchMaxCnt];
            for (i = 0; i < batchMaxCnt; i++)
            {
                ParamGetPRM[i] = new EvlavanServoPRMLONGVALUEINFO();
            }

            // プログレスバー起動
            _pwService.SetParamMaxCount(batchMaxCnt); // Ver.2.0.0.0 ファイル保存機能追加
            _pwService.StartAxisID(compornentId);
            var curParam = GetParameterInfo(compornentId, paramIDList[0]);
            _pwService.StartParamName(string.Format("{0}:{1}", curParam.UserConstant, curParam.ParameterName));

            // リアルタイム読み込み処理開始
            //初回処理  paramIDList指定あり
            bret = _functionServo.YeGetPrmValueBatch_CDOIF(compornentId,                      // 軸番
                                                            (ushort)NvStorageData.ConfType.CONF_PARAMVALINFO,               //  取得データタイプ
                                                            0,                                     //オフセット指定なし
                                                            0,                                     //予備
                                                            (ushort)batchMaxCnt,                           // 取得数
                                                            ref paramIDList,                                         //取得Value Param
                                                             ref pParamGetPRM,
                                                             ref pParamPartInfo
                                                            );
            if (bret != (int)NvStorageData.CancelState.RESULT_TRUE)
            {
                // エラーを取得
                _functionServo.YeGetLastErrorIF(ref errorCode);
                _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報
                // エラーだったらそのまま終了
            }
            else
            {
                while (true)
                {
                    status = new EvlavanServoMONITOR_STATUS();
                    // リアルタイム読み込み処理結果状態取得
                    bret = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, (ushort)NvStorageData.ConfType.CONF_PARAMVALINFO, ref status, ref cnt);
                    if (bret != (int)NvStorageData.CancelState.RESULT_TRUE)
                    {
                        readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                        bret = -2;

                        // エラーを取得
                        _functionServo.YeGetLastErrorIF(ref errorCode);
                        _errorService.SetError(compornentId, errorCode); // Ver.2.0.0.2 エラー情報

                        break;
                    }

                    var cb = status.execute_status;
                    switch (cb)
                    {
                        case (uint)MonitorBatchState.BATCH_START:    //開始
                        case (uint)MonitorBatchState.BATCH_EXECUTING:    //実行中
                            if (0 < cnt)
                            {
                                _pwService.ParamCountValue(cnt);
                                if (cnt < paramIDList.Length)
                                {
                                    var param = GetParameterInfo(compornentId, paramIDList[cnt]);
                                    _pwService.StartParamName(string.Format("{0}:{1}", param.UserConstant, param.ParameterName));
                                }
                            }
                            readFlg = (int)NvStorageData.CancelState.CANCEL_RESET;
                            break;

                        case (uint)MonitorBatchState.BATCH_CANCEL:    //停止
                            if (0 < cnt)
                            {
                                _pwService.ParamCountValue(cnt);
                            }

                            readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                            break;


                        case (uint)MonitorBatchState.BATCH_COMP:    //終了
                        default:
                            readFlg = (int)NvStorageData.CancelState.CANCEL_SUCCESS;
                            bret = -1;
                            // エラーを取得
                            _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)status.execute_status);
                            break;

                    }

                    // 処理続行が無い場合、
                    if (readFlg == (int)NvStorageData.CancelState.CANCEL_SUCCESS)
                    {
                        break;
                    }
                }
            }


            // The native buffers are copied on every path, as in ReadServoValue.
            _functionServo.YeGetPrmValueBatchCopy_CDOIF(pParamGetPRM, pParamPartInfo, ref ParamGetPRM);
            // On cancel all slots are kept. Otherwise the cut-off is the first ID equal to
            // status.data, or the full length if none matches.
            if (status.execute_status == (uint)MonitorBatchState.BATCH_CANCEL)
            {
                i = batchMaxCnt;
            }
            else
            {
                for (i = 0; i < batchMaxCnt; i++)
                {
                    if (paramIDList[i] == status.data)
                    {
                        break;
                    }
                }
            }
            // エラーの場合は、取得できなかった場所までの情報配列を用意する
            // 取得結果反映
            valueInfo = new ItemParameterServoValue[i];
            for (int j = 0; j < i; j++)
            {
                valueInfo[j] = new ItemParameterServoValue(paramIDList[j], ParamGetPRM[j]);
            }

            if (ParamGetPRM != null)
            {
                ParamGetPRM = null;
            }

            return bret;
        }
        #endregion CDO読込処理

        #region Dispose
        /// <summary>
        /// Empties and drops every collection only when called from Dispose. After that, any other
        /// member that touches them throws NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before any work, so a second call returns at once.
            if (_disposed) return;
            _disposed = true;

            // The finalizer passes false, so managed collections are left to the garbage
            // collector.
            if (disposing)
            {
                if (AxisParaKeyDict != null)
                {
                    AxisParaKeyDict.Clear();
                    AxisParaKeyDict = null;
                }

                if (AxisEditDict != null)
                {
                    AxisEditDict.Clear();
                    AxisEditDict = null;
                }

                if (AxisInfoDict != null)
                {
                    AxisInfoDict.Clear();
                    AxisInfoDict = null;
                }

                if (_paraFixelist != null)
                {
                    _paraFixelist.Clear();
                    _paraFixelist = null;
                }

                if (_nibbleList != null)
                {
                    _nibbleList.Clear();
                    _nibbleList = null;
                }

                if (_nibbleContentList != null)
                {
                    _nibbleContentList.Clear();
                    _nibbleContentList = null;
                }

                if (_decList != null)
                {
                    _decList.Clear();
                    _decList = null;
                }

                if (_categoryList != null)
                {
                    _categoryList.Clear();
                    _categoryList = null;
                }

            }
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~CDOMonitorDataModel()
        {
            Dispose(disposing: false);
        }

        public void Dispose()
        {
            // Finalization is suppressed after the cleanup so the object is not queued for the
            // finalizer again.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        #endregion Dispose
    }
}

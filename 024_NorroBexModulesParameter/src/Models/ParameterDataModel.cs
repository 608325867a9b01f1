/*
 * Keeps servo parameter state in dictionaries keyed by parameter items, and builds the category
 * and edit-value lists that a parameter screen shows. The constructor resolves every service from
 * the Unity container and then creates the empty dictionaries, so they exist before any other
 * call. Category lists come from a chain of servo function calls, and each component's first
 * successful list is cached for later merging. Edit values are loaded from the device, a project
 * backup, defaults or a usrs file, and then the Kind 1 entries of AxisEditDict are returned. File
 * read failures on YMW7 paths are only counted, and a separate call reports them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using System.IO;

// IEditableObjectを実装すると、StackOverflowExceptionが発生する。
namespace NorroBex.Modules.Parameter.Models
{
    /// <summary>ParameterDataModel Class</summary>
    public partial class ParameterDataModel : IParameterDataModel, IDisposable
    {
        #region 定数フィールド

        /// <summary>プロジェクトの更新パス </summary>
        private const string PROJ_SAVEDATA_PATH = "Parameter\\";

        /// <summary>プロジェクトのファイル名の固定部分</summary>
        private const string PROJ_SAVEDATA_NAME = "Backup{0:D2}.usrs";

        /// <summary>数値が不正 </summary>
        private const uint SVUSER_SERVO_BTO_VERSION = 9;

        /// <summary>ﾌｨｰﾙﾄﾞﾊﾞｽｵﾌﾟｼｮﾝIDが不正 </summary>
        private const uint DEF_OPTIONID = 0xfffd;

        /// <summary>ﾌｨｰﾙﾄﾞﾊﾞｽｵﾌﾟｼｮﾝｶｰﾄﾞ無し </summary>
        private const uint DEF_OPTIONCARD_NONE = 0xffff;

        /// <summary>(リニア用)PROFIDrive非対応(S1,S2機能更新) </summary>
        private const uint PROFIDRIVE_NOT_S1S2 = 0xFFFFFFFC;

        /// <summary>(リニア用)PROFIDrive非対応(S1,S2,S3機能更新) </summary>
        private const uint PROFIDRIVE_NOT_S1S2S3 = 0xFFFFFFFB;

        /// <summary>(リニア用)PROFIDrive対象外　</summary>
        private const uint PROFIDRIVE_ERROR = 0xFFFFFFFA;

        /// <summary>参照 </summary>
        private const uint PRM_EDIT_TYPE_READONLY = 1000;

        /// <summary>単位名</summary>
        private const string PRM_UNIT_NAME_VEL_UNIT = "Vel.unit";

        /// <summary>単位名</summary>
        private const string PRM_UNIT_NAME_ACC_UNIT = "Acc.unit";

        /// <summary>ファイルの読み書きのパラメータ番号(書き込みを続ける)</summary>
        private const UInt16 PRM_WRITEMODE_CONTINUE = 2;

        /// <summary>ファイルの読み書きのパラメータ番号(書き込みを続けない)</summary>
        private const UInt16 PRM_WRITEMODE_NOCONTINUE = 0;

        #endregion 定数フィールド

        #region 変数

        /// <summary>軸ごとのパラメータ</summary>
        public Dictionary<ItemParameterKey, ItemParameterDispFixed> AxisParaKeyDict { get; private set; }

        /// <summary>軸ごとのパラメータ編集値</summary>
        public Dictionary<ItemParameterEditValue, uint> AxisEditDict { get; private set; }

        /// <summary>パラメータ情報のヘッダー情報Dict</summary>
        public Dictionary<uint, ItemParameterHeader> AxisInfoDict { get; set; }

        /// <summary>パラメータ情報の範囲情報Dict</summary>
        public Dictionary<ItemParameterRange, uint> AxisPrmRangeDict { get; private set; }

        /// <summary>パラメータ情報の範囲情報Dict</summary>
        public Dictionary<ItemParameterLimit, uint> AxisPrmLimitDict { get; private set; }
        public uint UserUnitValue { get; set; }
        public bool IsErrorWriteUserUnit { get; set; }
        public bool IsWriteTeleMapNoTelegram { get; set; }
        public bool IsWriteTeleMapFreeTeleConf { get; set; }
        public bool IsWriteTeleMapStandardGeneralTelegramRequest { get; set; }
        public bool IsWriteTeleMapStandardGeneralTelegram { get; set; }
        public bool IsWriteUserUnitPosition { get; set; }
        public bool IsWriteUserUnitVelocity { get; set; }
        public bool IsWriteUserUnitAcceleration { get; set; }

        /// <summary>
        /// Raised by the file-path overload of GetAxisParameterEditlist when reading a path that
        /// contains "YMW7" fails. ShowReadUsrsFileErrorMsg_YMW7 uses the count to choose between
        /// the single-file and multi-file message.
        /// </summary>
        public int IsYMW7CoopErrorCount { get; set; }

        private int SAFETY_PARAMETERID_FIRST = 7000;
        private int SAFETY_PARAMETERID_END = 7999;
        private uint SAFETY_CANCEL = 0xFFFFFFFD;
        #endregion 変数

        #region フィールド
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionServo _functionServo;
        private readonly IComponentService _componentService;
        private readonly IResourceService _resourceService;

        /// <summary>usrsファイルの入出力を扱うサービスインタフェース</summary>
        private readonly IUsrsFileService _fileService;
        private readonly IUcs7FileService _ucs7FileService;

        private readonly IApplicationInfoService _appService;
        private readonly IFunctionProject _functionProject;
        private readonly IProductInfoService _productInfoService;
        private readonly IProgressWindowService _pwService;
        private readonly IMessageBoxService _msgboxService;
        private readonly IErrorService _errorService;
        private readonly IInterprocessComService _interprocComService;
        /// <summary>通信先と認証種別を管理するサービスインタフェース</summary>
        private readonly IFunctionConnect _functionConnect;
        private readonly IAsmxComponentService _AsmxComponentService;

        /// <summary>
        /// Grows across calls to GetParameterDispFixedlist, which adds only values it does not
        /// already hold; nothing in this class removes entries.
        /// </summary>
        private List<ItemParameterDispFixed> _paraFixelist = new List<ItemParameterDispFixed>();

        private List<ItemParameterNibble> _nibbleList = new List<ItemParameterNibble>();

        private List<ItemParameterNibbleContent> _nibbleContentList = new List<ItemParameterNibbleContent>();
        private List<ItemParameterDec> _decList = new List<ItemParameterDec>();
        /// <summary>
        /// Maps a component ID to its category list. GetCategorylist stores only the first complete
        /// list for each component, and GetCategoryList merges all of them.
        /// </summary>
        private Dictionary<uint, List<ItemParameterCategory>> _categoryList = new Dictionary<uint, List<ItemParameterCategory>>();

        private Ucs7FileDataInfo _ucs7FileDataInfo;

        private readonly string _resxName = "NorroBex.Modules.Parameter.Properties.Resources";

        #endregion フィールド

        private bool _disposed = false;

        /// <summary>コンストラクタ</summary>
        public ParameterDataModel(IUnityContainer container)
        {
            // Resolve throws if a service is not registered, so the model cannot be built with a
            // partial set of services.
            this._eventAggregator = container.Resolve<IEventAggregator>();
            this._functionServo = container.Resolve<IFunctionServo>();
            this._componentService = container.Resolve<IComponentService>();
            this._resourceService = container.Resolve<IResourceService>();

            this._fileService = container.Resolve<IUsrsFileService>();
            this._ucs7FileService = container.Resolve<IUcs7FileService>();

            this._appService = container.Resolve<IApplicationInfoService>();
            this._functionProject = container.Resolve<IFunctionProject>();

            this._productInfoService = container.Resolve<IProductInfoService>();
            this._pwService = container.Resolve<IProgressWindowService>();
            this._msgboxService = container.Resolve<IMessageBoxService>();
            this._errorService = container.Resolve<IErrorService>();
            this._interprocComService = container.Resolve<IInterprocessComService>();
            this._functionConnect = container.Resolve<IFunctionConnect>();
            this._AsmxComponentService = container.Resolve<IAsmxComponentService>();

            // Runs last so that the dictionaries are in place before any caller can use the model.
            this.SetInit();
        }

        /// <summary>
        /// Replaces the four edit, key, range and limit dictionaries and the ucs7 data with fresh
        /// empty instances. AxisInfoDict is not created here.
        /// </summary>
        private void SetInit()
        {
            this.AxisParaKeyDict = new Dictionary<ItemParameterKey, ItemParameterDispFixed>();
            this.AxisEditDict = new Dictionary<ItemParameterEditValue, uint>();
            this.AxisPrmRangeDict = new Dictionary<ItemParameterRange, uint>();
            this.AxisPrmLimitDict = new Dictionary<ItemParameterLimit, uint>();
            this._ucs7FileDataInfo = new Ucs7FileDataInfo();
        }

        /// <summary>サーボパラメータのNibbleListを取得する</summary>
        /// <param name="parameterId">パラメータID</param>
        public IList<ItemParameterNibble> GetParameterNibblelist(long parameterId)
        {
            // Returns a new list filtered by parameter ID and ordered by Pos, so callers can
            // reorder it without touching _nibbleList. The result is empty when no nibble matches.
            return this._nibbleList.Where(x => x.ParameterId == parameterId).OrderBy(x => x.Pos).ToList();
        }

        /// <summary>サーボパラメータのカテゴリのリストを取得する</summary>
        /// <param name="compornentId">コンポーネントID</param>
        public IList<ItemParameterCategory> GetCategorylist(uint compornentId)
        {
            // Each servo call returns 1 on success. On any other value the last error code is
            // fetched, recorded for the component, and the categories gathered so far are
            // returned. For example, a failure in the group-count call returns a list holding only
            // the Kind 2 entry.
            uint svErrorCode = 0;
            var container = new { compornentId };
            ItemParameterCategory cate;
            // Kind= 2: グループ名称が格納されている
            EvlavanServoUSER_PRM_GPINFO grouppara = null;
            EvlavanServoUSER_PRM_GPINFO[] group;
            ushort groupCnt = 0;

            var result = new List<ItemParameterCategory>();

            grouppara = new EvlavanServoUSER_PRM_GPINFO();
            if (this._functionServo.YeUserPrmGetAddGroupInfoIF(container.compornentId, 2, ref grouppara) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref svErrorCode);
                this._errorService.SetError(container.compornentId, svErrorCode);
                return result;
            }
            // The Kind 2 group is always the first entry. Convert.ToUInt16 throws
            // OverflowException when lID is above 65535.
            result.Add(new ItemParameterCategory(Convert.ToUInt16(grouppara.lID), grouppara.cName));
            if (this._functionServo.YeUserPrmGetGroupNumIF(container.compornentId, ref groupCnt) != 1)
            {
                this._functionServo.YeGetLastErrorIF(ref svErrorCode);
                this._errorService.SetError(container.compornentId, svErrorCode);
                return result;
            }
            else
            {
                // Each slot gets its own instance before the array is passed by ref, so the
                // group-info call has objects to fill.
                group = new EvlavanServoUSER_PRM_GPINFO[groupCnt];
                for (int i = 0; i < groupCnt; i++)
                {
                    group[i] = new EvlavanServoUSER_PRM_GPINFO();
                }

                if (this._functionServo.YeUserPrmGetGroupInfoIF(container.compornentId, ref group) != 1)
                {
                    this._functionServo.YeGetLastErrorIF(ref svErrorCode);
                    this._errorService.SetError(container.compornentId, svErrorCode);
                    return result;
                }
                else
                {
                    var comp = this._componentService.GetComponent(container.compornentId);

                    //機能安全データの表示判定、機能安全対象以外項目再構築処理
                    if (this._AsmxComponentService.GetServoAxisOptionIsAsmx(comp.GetAxisInfo()))
                    {
                        // For Asmx axes the filter returns the safety category IDs, and those
                        // groups are removed from the array.
                        var categoryIdSet = new HashSet<uint>(this._AsmxComponentService.FilterContainerSafetyPrmCategoryID(group.Select(info => info.lID).ToList()));
                        // カテゴリを再構築
                        group = group.Where(info => !categoryIdSet.Contains(info.lID)).ToArray();
                        // Keeps the loop bound equal to the shortened array. Without this, the
                        // loop below would index past the end after filtering.
                        groupCnt = (ushort)group.Length;
                    }

                    for (int i = 0; i < groupCnt; i++)
                    {
                        // Drops IDs from 3000 to 3500 inclusive. For example, 2999 and 3501 are
                        // kept, while 3000, 3250 and 3500 are skipped.
                        if (group[i].lID < 3000 || group[i].lID > 3500)
                        {
                            cate = new ItemParameterCategory(Convert.ToUInt16(group[i].lID), group[i].cName);
                            result.Add(cate);
                        }
                    }
                    // Only reached when all three servo calls succeed, so partial results from an
                    // early return are never cached. A later call for the same component returns a
                    // fresh list but leaves the cached one in place.
                    if (!this._categoryList.ContainsKey(container.compornentId))
                    {
                        this._categoryList.Add(container.compornentId, result);
                    }
                }
            }
            return result;
        }

        /// <summary>サーボパラメータのカテゴリのリストを取得する（重複は除く）</summary>
        public List<ItemParameterCategory> GetCategoryList()
        {
            // Merges every component's cached categories in dictionary order and drops duplicates
            // with List.Contains. Duplicate detection therefore depends on how
            // ItemParameterCategory defines Equals.
            var lst = new List<ItemParameterCategory>();
            foreach (var comp in this._categoryList)
            {
                foreach (var cate in comp.Value)
                {
                    if (!lst.Contains(cate))
                    {
                        lst.Add(cate);
                    }
                }
            }
            return lst;
        }

        /// <summary>サーボパラメータのDispFixedのリストを取得する</summary>
        public IList<ItemParameterDispFixed> GetParameterDispFixedlist()
        {
            // Adds each value of AxisParaKeyDict that is not yet present. The whole accumulated
            // list is returned only if something was added; otherwise an empty list is returned.
            // For example, a first call over 3 entries returns 3, a repeat call returns empty, and
            // one new entry returns all 4. The returned list is the internal instance itself.
            var beforeCount = this._paraFixelist.Count();
            foreach (var item in this.AxisParaKeyDict)
            {
                if (!this._paraFixelist.Contains(item.Value))
                {
                    this._paraFixelist.Add(item.Value);
                }
            }

            if (beforeCount != this._paraFixelist.Count)
            {
                return this._paraFixelist;
            }
            else
            {
                return new List<ItemParameterDispFixed>();
            }
        }

        /// <summary>サーボパラメータ用の変数に値を設定し、そこから編集値と情報を取り出す</summary>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader,
                                                                      bool projectReadFlag)
        {
            var container = new { itemHeader };
            long ret = 1;
            IList<ItemParameterEditValue> _editlist = null;
            IOrderedEnumerable<ItemParameterEditValue> editValueListOnDisp;

            // Source priority: an item that is being edited is read from the servo after the
            // progress window is shown, and ret stays 1. Otherwise, with projectReadFlag set, the
            // project backup is used if the parent has any saved data. In every other case
            // defaults are read.
            if (container.itemHeader.OnFlg == true)
            {
                //パラメータエディット中のサーバパラメータはデフォルト値で取り込む
                this._pwService.ShowProgressWindow();
                this.ReadServoAllParam(container.itemHeader.CompornentId);
            }
            else if (projectReadFlag)
            {
                uint parentId = this._componentService.GetComponentParentID(container.itemHeader.CompornentId);

                if (0 < this.GetProjectSaveDataCount(parentId))
                {
                    ret = this.ReadProjectSaveDataValue(container.itemHeader.CompornentId,
                                                        1, false);
                    // A result of -3 from the backup read falls back to defaults, followed by the
                    // same paramInfo refresh as the other default paths.
                    if (ret == -3)
                    {
                        ret = this.ReadDefaultValue(container.itemHeader.CompornentId);
                        //機能安全キャンセル対応 デフォルト値読込後のparamInfoを改めて読み込む
                        this.ParamInfoDefaultValueUpdate(container.itemHeader.CompornentId);
                    }
                }
                else
                {
                    ret = this.ReadDefaultValue(container.itemHeader.CompornentId);
                    //機能安全キャンセル対応 デフォルト値読込後のparamInfoを改めて読み込む
                    this.ParamInfoDefaultValueUpdate(container.itemHeader.CompornentId);
                }
            }
            else
            {
                ret = this.ReadDefaultValue(container.itemHeader.CompornentId);
                //機能安全キャンセル対応 デフォルト値読込後のparamInfoを改めて読み込む
                this.ParamInfoDefaultValueUpdate(container.itemHeader.CompornentId);
            }

            
            // Any result other than 1 leaves _editlist null, so callers must check for null
            // instead of an empty list.
            if (ret == 1)
            {
                // Only Kind 1 keys are for display, and they are ordered by ParameterId.
                editValueListOnDisp = this.AxisEditDict.Keys.Where(x => x.Kind == 1).OrderBy(x => x.ParameterId);
                if (editValueListOnDisp != null)
                {
                    _editlist = new List<ItemParameterEditValue>(editValueListOnDisp);
                }
            }

            return _editlist;
        }

        /// <summary>サーボパラメータ用の変数に値を設定し、そこから編集値と情報を取り出す</summary>
        public IList<ItemParameterEditValue> GetAxisParameterEditlist(ItemParameterHeader itemHeader,
                                                                                    string filePath)
        {
            IList<ItemParameterEditValue> _editlist = null;

            var container = new { itemHeader };
            List<UsrsFileData> usrsFileData;

            // The axis number passed to the usrs reader is this component's position among its
            // parent's components. FindIndex gives -1 when the component is absent, which becomes
            // 65535 after the ushort cast.
            uint parentId = this._componentService.GetComponentParentID(container.itemHeader.CompornentId);

            List<uint> axisList = this._componentService.GetComponentList(parentId);
            // Defaults are loaded first, so the file data is applied on top of a complete default
            // set.
            var ret = this.ReadDefaultValue(container.itemHeader.CompornentId);
            //機能安全キャンセル対応 デフォルト値読込後のparamInfoを改めて読み込む
            this.ParamInfoDefaultValueUpdate(container.itemHeader.CompornentId);
            int axisNo = axisList.FindIndex(x => x == container.itemHeader.CompornentId);

            this._fileService.ReadFileData(filePath, out usrsFileData);
            if (!this.ReadUsrsFileParamData(usrsFileData, (ushort)axisNo, container.itemHeader.CompornentId, false))
            {
                //メッセージ格納
                var fileName = Path.GetFileName(filePath);
                // YMW7 failures only increment the counter, so many files can be reported later in
                // one message. Other failures show a message with the file name right away.
                if (filePath.Contains("YMW7"))
                {
                    this.IsYMW7CoopErrorCount++;
                }
                else
                {
                    var errMsg = this._resourceService.GetResourceString(this._resxName, "MB_WARN_FILE_NOTOPEN");

                    var msg = string.Format(errMsg, fileName);
                    this._msgboxService.ShowMsg(msg,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.None,
                                                MessageBoxDefaultButton.Button1);
                }
            }
            else
            {
                // Unlike the other overload, this result is not sorted and follows the enumeration
                // order of AxisEditDict. On failure the method returns null.
                var editValueListOnDisp = this.AxisEditDict.Keys.Where(x => x.Kind == 1);
                if (editValueListOnDisp != null)
                {
                    _editlist = new List<ItemParameterEditValue>(editValueListOnDisp);
                }
            }

            return _editlist;
        }

        /// <summary>YMW7連携ファイルの読み込みエラーメッセージを表示する</summary>
        public void ShowReadUsrsFileErrorMsg_YMW7()
        {
            string errorMsg;
            // A count of exactly 1 gives the single-file message. Any other count, including 0,
            // gives the multi-file message.
            if (this.IsYMW7CoopErrorCount == 1)
            {
                errorMsg = this._resourceService.GetResourceString(this._resxName, "MB_WARN_FILE_NOTOPEN_YMW7");
            }
            else
            {
                errorMsg =
                    this._resourceService.GetResourceString(this._resxName, "MB_WARN_FILE_NOTOPEN_YMW7_MULTI");
            }

            this._msgboxService.ShowMsg(errorMsg,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.None,
                                        MessageBoxDefaultButton.Button1);
        }

        /// <summary>サーボパラメータを取得する</summary>
        /// <param name="compornentId">コンポーネントID</param>
        public IList<ItemParameterEditValue> GetAxisEditDict(uint compornentId)
        {
            var container = new { compornentId };
            IList<ItemParameterEditValue> editlist = null;

            // 表示用のサーボパラメータを選別し、順序を決める
            IOrderedEnumerable<ItemParameterEditValue> editValueListOnDisp =
                                        this.AxisEditDict.Keys.Where(x => x.Kind == 1).OrderBy(x => x.ParameterId);

            // Returns null rather than an empty list when no Kind 1 entries exist, so callers can
            // test for null to detect that nothing is loaded.
            if ((editValueListOnDisp != null) && (editValueListOnDisp.Count() > 0))
            {
                editlist = new List<ItemParameterEditValue>(editValueListOnDisp);
            }

            return editlist;
        }
    }
}

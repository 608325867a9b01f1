/*
 * Builds, for each servo axis and monitor category, the set of monitor items read from the servo
 * function library, turns their raw readings into display strings and republishes them to the
 * grid. GetMonitorHeader gives each axis a slot in a 16-entry binding table. SetAxisInfoList then
 * fills _axisData[slot, category - 1] and, through SetBaseAxisData, the shared dictionaries
 * _monAxisDataList and _monAxisInfoList. CreateMonPopulateItemKey merges those definitions into
 * grid rows, and StartMonitor or AllStartMonitor register the selected ids. On each
 * MonitorGridGetDataEvent, UpdateMonitor reads the values, converts them with ConvDataValue and
 * publishes a snapshot, while the reference-unit methods rewrite units in place.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Consts;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.DataItem;
using NorroBex.Modules.Monitor.Events;
using NorroBex.Modules.Monitor.Interface;
using NorroBex.Modules.Monitor.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorroBex.Modules.Monitor.Models
{
    /// <summary>
    /// モニタデータモデル
    /// </summary>
    public class MonitorDataModel : IMonitorDataModel, IDisposable
    {
        /// <summary>
        /// アラーム情報書式
        /// </summary>
        public static readonly string ALARM_FORMAT = "{0} : {1}";

        /// <summary>
        /// データ無し表示記号
        /// </summary>
        private const string MARK_NODATA = "－";

        /// <summary>
        /// 軸が存在しない項目のバインド軸名接頭語
        /// </summary>
        private const string AXIS_BINDNAME = "Axis";

        /// <summary>
        /// 最大表示軸数
        /// </summary>
        private const int DISP_AXIS_MAX = 16;

        /// <summary>
        /// 制御種類の既定値（位置／速度／トルク）
        /// </summary>
        private const int CONTROLKIND_DEFAULT = 7;

        /// <summary>
        /// インタフェース種類の既定値（共通）
        /// </summary>
        private const int IFKIND_DEFAULT = 0;

        /// <summary>
        /// 取得モニタカテゴリID
        /// </summary>
        public ushort CategryId { get; set; }

        /// <summary>
        /// 関数データインタフェースクラス
        /// </summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>
        /// サーボ情報文字列取得インタフェースクラス
        /// </summary>
        private readonly IProductInfoService _productInfoService;

        /// <summary>
        /// モニタモデルイベント集約のインスタンスを保持するための変数
        /// </summary>
        private readonly IEventAggregator _monitorModelEventAggregator;

        /// <summary>
        /// リソース取得のインスタンスを保持するための変数
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// 軸構成情報取得のインスタンスを保持するための変数
        /// </summary>
        private readonly IComponentService _componentService;

        /// <summary>
        /// コンポーネントの種類による設定切替情報取得のインスタンスを保持するための変数
        /// </summary>
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// プロセス間通信情報取得のインスタンスを保持するための変数
        /// </summary>
        private readonly IInterprocessComService _interprocComService;

        /// <summary>
        /// 各軸対応のモニタ情報（毎周期更新される数値データを保持）
        /// </summary>
        private Dictionary<Tuple<uint, ushort, int>, ItemAxisValue> _monAxisDataList = new Dictionary<Tuple<uint, ushort, int>, ItemAxisValue>();

        /// <summary>
        /// 各軸対応のモニタ情報リスト（変更有無を判断する情報を取得格納する）
        /// </summary>
        private Dictionary<Tuple<uint, ulong, string, string>, ItemMonDispFixed> _monAxisInfoList = new Dictionary<Tuple<uint, ulong, string, string>, ItemMonDispFixed>();

        /// <summary>
        /// 全軸共通のモニタ情報（変更有無を判断する情報を取得格納する）
        /// </summary>
        private Dictionary<Tuple<ulong, string, string>, ItemMonDispFixed> _monFixedInfoList = new Dictionary<Tuple<ulong, string, string>, ItemMonDispFixed>();

        /// <summary>
        /// モニタ追加情報（モニタID、BitPosition、表示の有無）
        /// </summary>
        private Dictionary<Tuple<uint, ushort>, Tuple<ushort, ushort, ushort>> _monAddInfoList = new Dictionary<Tuple<uint, ushort>, Tuple<ushort, ushort, ushort>>();

        /// <summary>
        /// 軸とバインド情報のディクショナリ。Key=軸のバインド情報 Value=軸の構成情報
        /// </summary>
        private Dictionary<short, uint> _dictAxisBindingKey = new Dictionary<short, uint>();

        /// <summary>
        /// 軸のデータ情報管理用
        /// </summary>
        private AxisData[,] _axisData = new AxisData[DISP_AXIS_MAX, 4];

        /// <summary>
        /// 編集で使用しているアイテムリスト
        /// </summary>
        private List<ItemAxisInfo> _ItemAxisInfoList = new List<ItemAxisInfo>();

        /// <summary>
        /// 軸情報項目を取得格納する操作を行うクラスへの参照
        /// </summary>
        public List<ItemAxisInfo> ItemAxisInfoList
        {
            // Returns the live list, not a copy; SetAxisInfoList appends to it and SetDispAxis
            // edits its items' RunFlg, so callers see those changes directly.
            get
            {
                return _ItemAxisInfoList;
            }
            // Replacing the list swaps the reference that SetAxisInfoList and SetDispAxis go
            // through from then on; entries already added to the old list stay there.
            set
            {
                _ItemAxisInfoList = value;
            }
        }

        /// <summary>
        /// 単位情報が参照用に指定されているかのフラグ
        /// </summary>
        private bool _RefUnitSelectedFlg = false;

        /// <summary>
        /// モニタ値表示区切り記号
        /// </summary>
        private string _SPLIT;

        /// <summary>
        /// 軸定義種類「速度」
        /// </summary>
        private string _SPEED_NM;

        /// <summary>
        /// 軸定義種類「位置」
        /// </summary>
        private string _POSITION_NM;

        /// <summary>
        /// 軸定義種類「トルク」
        /// </summary>
        private string _TORQUE_NM;

        /// <summary>
        /// 各種インタフェース名（共通）
        /// </summary>
        private string _IF0;

        /// <summary>
        /// 各種インタフェース名（アナログ／パルス）
        /// </summary>
        private string _IF1;

        /// <summary>
        /// 各種インタフェース名（MECHATROLINK）
        /// </summary>
        private string _IF2;

        /// <summary>
        /// 各種インタフェース名（INDEXER）
        /// </summary>
        private string _IF3;

        /// <summary>
        /// 各種インタフェース名（EtherCAT）
        /// </summary>
        private string _IF4;

        /// <summary>
        /// 各種インタフェース名（DeviceNet）
        /// </summary>
        private string _IF5;

        /// <summary>
        /// 軸定義に対するモニタ表示項目書式
        /// </summary>
        private string _FORMAT_AXIS_NM;

        /// <summary>
        /// INDEXER監視ステップID情報
        /// </summary>
        private EvlavanServoINDEXVALUETOITEM _pindexerItemInfo;

        /// <summary>
        /// INDEXER監視ステップ用定数
        /// </summary>
        private const int INDEXER_STEP_MONITOR = 5;

        /// <summary>
        /// モニタデータモデル
        /// </summary>
        /// <param name="eventAggregator">イベント集約</param>
        /// <param name="unityContainer">Unityコンテナ</param>
        public MonitorDataModel(IEventAggregator eventAggregator, IUnityContainer unityContainer)
        {
            // The aggregator is kept for subscribing here, unsubscribing in Dispose and publishing
            // MonitorGridUpdatedEvent; every other dependency is resolved once from the container
            // and held for the object's lifetime.
            _monitorModelEventAggregator = eventAggregator;
            _resourceService = unityContainer.Resolve<IResourceService>();
            _functionServo = unityContainer.Resolve<IFunctionServo>();
            _productInfoService = unityContainer.Resolve<IProductInfoService>();
            _componentService = unityContainer.Resolve<IComponentService>();
            _applicationInfoService = unityContainer.Resolve<IApplicationInfoService>();
            _interprocComService = unityContainer.Resolve<IInterprocessComService>();

            // Display names for the control-kind bits are read once here from the module's
            // resources and later concatenated by GetControlKindNm, so a resource change only
            // shows up in a new instance.
            _SPEED_NM = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.CONTROL_FILTER_SPEED));
            _POSITION_NM = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.CONTROL_FILTER_POSITION));
            _TORQUE_NM = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.CONTROL_FILTER_TORQUE));
            // Separator placed between names when GetControlKindNm or GetIfKindNm joins more than
            // one flag, giving text of the form "name A / name B".
            _SPLIT = " / ";
            // Interface names in flag order: GetIfKindNm uses _IF0 only for a value of zero, and
            // _IF1 through _IF5 for bits 0x1 through 0x10.
            _IF0 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_COMMON));
            _IF1 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_ANALOG_PULSE));
            _IF2 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_MECHATROLINK));
            _IF3 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_INDEXER));
            _IF4 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_ETHERCAT));
            _IF5 = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.IF_FILTER_DEVICENET));
            _FORMAT_AXIS_NM = _resourceService.GetResourceString("NorroBex.Modules.Monitor.Properties.Resources", nameof(Resources.FORMAT_AXISNAME));

            // The extra-info table maps (monitor id, bit position) to (control kind, interface
            // kind, visible flag); SetBaseAxisData reads it to hide and label items, and it
            // replaces the empty dictionary from the field initializer.
            var monitor = new MonAddedInfoModel(_applicationInfoService);
            _monAddInfoList = monitor.MonAddInfoList;

            // Subscribing with ThreadOption.UIThread means UpdateMonitor's reads and writes of
            // _monAxisDataList and _axisData run on the UI thread; Dispose removes this
            // subscription.
            _monitorModelEventAggregator.GetEvent<MonitorGridGetDataEvent>().Subscribe(UpdateMonitor, ThreadOption.UIThread);
        }

        /// <summary>
        /// モニタ情報更新完了処理
        /// </summary>
        private void OnMonitorUpdated()
        {
            // A copy of the dictionary is published so subscribers iterate a snapshot whose keys
            // do not change when StopMonitor or SetBaseAxisData later remove or add entries; the
            // ItemAxisValue objects themselves are shared with the live dictionary.
            Dictionary<Tuple<uint, ushort, int>, ItemAxisValue> monitorDataList = null;
            monitorDataList = new Dictionary<Tuple<uint, ushort, int>, ItemAxisValue>(_monAxisDataList);

            if (monitorDataList != null)
            {
                // Publish is called here on the caller's own thread, unlike UpdateMonitor, which
                // publishes from a Task.Run pool thread.
                _monitorModelEventAggregator.GetEvent<MonitorGridUpdatedEvent>().Publish(monitorDataList);
            }
        }

        /// <summary>
        /// 数値データをモニタ表示データに変換する
        /// </summary>
        /// <param name="data">数値データ</param>
        /// <param name="axisDat">軸数値取得管理用</param>
        /// <returns>変換後数値</returns>
        private string ConvDataValue(ulong data, ItemAxisValue axisDat)
        {
            // Starts as the no-data mark, which is what the caller gets for display types the
            // switch does not handle, for a failed alarm lookup and for an indexer item whose id
            // does not match.
            string ret = MARK_NODATA;

            // The text form is chosen from DispType; a Size of 2 selects 16-bit casts of the raw
            // value, while any other size uses the 32-bit or full 64-bit value.
            switch (axisDat.DispType)
            {
                case MonitorConsts.DispType.SignDegint:
                case MonitorConsts.DispType.Referenceunitsigned:
                    // Reference-unit scaling applies only in YSOFT_RUN mode and only to items that
                    // SetBaseAxisData flagged with RefUnitFlg; Formula comes from
                    // UpdateRefUnitInfo, which replaces zero with 1 before storing it.
                    if (_interprocComService.AppExecMode == AppExecMode.YSOFT_RUN && axisDat.RefUnitFlg)
                    {
                        if (axisDat.Size == 2)
                        {
                            // Example: data 0xFFF6 with Size 2 is read as short -10; with Formula
                            // 4 the quotient -2.5 rounds away from zero to -3.
                            ret = Math.Round((short)data / (decimal)axisDat.Formula, 0, MidpointRounding.AwayFromZero).ToString();
                        }
                        else
                        {
                            ret = Math.Round((int)data / (decimal)axisDat.Formula, 0, MidpointRounding.AwayFromZero).ToString();
                        }
                    }
                    else if (axisDat.Size == 2)
                    {
                        // Without scaling the value is sign-extended from its low 16 bits, so
                        // 0xFFFF shows as -1 rather than 65535.
                        ret = ((short)data).ToString("d");
                    }
                    else
                    {
                        // The cast keeps the low 32 bits as a signed int, so 0xFFFFFFFE shows as
                        // -2.
                        ret = ((int)data).ToString("d");
                    }
                    break;
                case MonitorConsts.DispType.UnsignDegint:
                case MonitorConsts.DispType.Referenceunitunsigned:
                    if (_interprocComService.AppExecMode == AppExecMode.YSOFT_RUN && axisDat.RefUnitFlg)
                    {
                        if (axisDat.Size == 2)
                        {
                            // Unsigned variant: 0xFFF6 stays 65526, so with Formula 4 the quotient
                            // 16381.5 rounds to 16382.
                            ret = Math.Round((ushort)data / (decimal)axisDat.Formula, 0, MidpointRounding.AwayFromZero).ToString();
                        }
                        else
                        {
                            // Here the whole ulong is divided, so bits above 32 are kept rather
                            // than cut off as in the signed 32-bit branch.
                            ret = Math.Round(data / (decimal)axisDat.Formula, 0, MidpointRounding.AwayFromZero).ToString();
                        }
                    }
                    else if (axisDat.Size == 2)
                    {
                        ret = ((ushort)data).ToString("d");
                    }
                    else
                    {
                        // Prints the full 64-bit value as a plain decimal number.
                        ret = data.ToString("d");
                    }
                    break;
                case MonitorConsts.DispType.BitInput:
                case MonitorConsts.DispType.BitOutput:
                    if (axisDat.Size == 2)
                    {
                        // Shows 0 or 1 for a single bit: with BitPosition 3, data 0x000C masked
                        // with 0x8 is non-zero, so the result is "1".
                        ret = ((ushort)data & (1 << axisDat.BitPosition)) == 0 ? "0" : "1";
                    }
                    else
                    {
                        // The double cast keeps the low 32 bits; with BitPosition 31 the mask 1 <<
                        // 31 is int.MinValue, which still tests the top bit.
                        ret = ((int)(uint)data & (1 << axisDat.BitPosition)) == 0 ? "0" : "1";
                    }
                    break;
                case MonitorConsts.DispType.Hex:
                case MonitorConsts.DispType.EtherCAT:
                    if (axisDat.Size == 2)
                    {
                        // Short values print as four lowercase hex digits, so 26 gives "H.001a"
                        // and -1 gives "H.ffff".
                        ret = "H." + ((short)data).ToString("x4");
                    }
                    else
                    {
                        // Prints at least eight hex digits of the whole ulong, so 26 gives
                        // "H.0000001a"; a value wider than 32 bits prints more digits.
                        ret = "H." + data.ToString("x8");
                    }
                    break;
                case MonitorConsts.DispType.NowAlarm:
                    var otResultAlm = new EvlavanServoALARMINFO();
                    // The raw value is passed to the library as the alarm number; on success an id
                    // of 0 shows only the name, and any other id shows code and name joined by
                    // ALARM_FORMAT.
                    var fmResultAlm = _functionServo.YeGetAlarmInfoDataIF(axisDat.CompornentId, (uint)data, ref otResultAlm);
                    if (fmResultAlm != ServoPackageConsts.YE_NORMAL_END)
                    {
                        ret = MARK_NODATA;
                    }
                    else if (otResultAlm.id == 0)
                    {
                        ret = otResultAlm.name;
                    }
                    else
                    {
                        ret = string.Format(ALARM_FORMAT, otResultAlm.codename, otResultAlm.name);
                    }
                    break;
                case MonitorConsts.DispType.HistAlarm:
                    // History values are turned into lowercase hex text so they can be shortened
                    // before the lookup.
                    var strData = Convert.ToString((int)data, 16);
                    const int alarmNoLength = 4;
                    const int alarmNoStart = 0;
                    const int alarmNoEnd = 3;

                    // Only a four-digit hex value is cut to its first three digits and parsed
                    // back: 0xA710 becomes "a710", then "a71", then 0xA71. Values of any other
                    // length are looked up unchanged.
                    if (alarmNoLength == strData.Length)
                    {
                        strData = strData.Substring(alarmNoStart, alarmNoEnd);
                        data = Convert.ToUInt32(strData, 16);
                    }
                    var otResult = new EvlavanServoALARMINFO();
                    // Same lookup and formatting as in the current-alarm case, but using the
                    // possibly shortened number.
                    var fmResult = _functionServo.YeGetAlarmInfoDataIF(axisDat.CompornentId, (uint)data, ref otResult);

                    if (ServoPackageConsts.YE_NORMAL_END != fmResult)
                    {
                        ret = MARK_NODATA;
                    }
                    else if (otResult.id == 0)
                    {
                        ret = otResult.name;
                    }
                    else
                    {
                        ret = string.Format(ALARM_FORMAT, otResult.codename, otResult.name);
                    }
                    break;
                case MonitorConsts.DispType.IndexerStep:
                    // The indexer item info is fetched once, with the component id of the first
                    // item that reaches this point, and then reused for every later item and axis
                    // on this instance.
                    if (_pindexerItemInfo is null)
                    {
                        _pindexerItemInfo = new EvlavanServoINDEXVALUETOITEM();
                        _functionServo.YeIdxGetItemInfoIF(axisDat.CompornentId, INDEXER_STEP_MONITOR, ref _pindexerItemInfo);
                    }

                    // The value is compared only when the library returned the requested id. A
                    // match with the stored value shows its text and a mismatch shows the number
                    // itself; a different id leaves the no-data mark.
                    if (_pindexerItemInfo.id == INDEXER_STEP_MONITOR)
                    {
                        if ((int)data == _pindexerItemInfo.value)
                        {
                            ret = _pindexerItemInfo.str;
                        }
                        else
                        {
                            ret = data.ToString();
                        }
                    }
                    break;
            }

            // デコード対象項目の場合
            if (axisDat.DecDataId > 0 && axisDat.DecContent.Count > 0)
            {
                // For decoded items the text is replaced. A value present in DecContent becomes
                // "text : description", so raw 2 with an entry for 2 gives "2 : " plus that entry.
                // A value missing from the table turns the whole result into the no-data mark,
                // even for an otherwise valid reading.
                if (axisDat.DecContent.ContainsKey((uint)data))
                {
                    ret = string.Format(ALARM_FORMAT, ret, axisDat.DecContent[(uint)data]);
                }
                else
                {
                    ret = MARK_NODATA;
                }
            }
            return ret;
        }

        /// <summary>
        /// 軸定義に対するモニタ表示項目を取得設定する
        /// </summary>
        /// <param name="info">モニタ情報取得用</param>
        /// <param name="compornentId">軸定義のコンポーネントID</param>
        /// <param name="categoryId">表示項目種類ID</param>
        /// <param name="dataIndex">ID</param>
        /// <param name="refparaminfo">参照用の単位情報</param>
        /// <param name="sRefUnitBaseNm">参照用の単位情報で使用されている主単位の文字列</param>
        /// <returns>取得・設定成功：true、取得・設定失敗: false</returns>
        private bool SetBaseAxisData(EvlavanServoMONINFO info, uint compornentId, ushort categoryId, int dataIndex, EvlavanServoMONINFO[] refparaminfo, string sRefUnitBaseNm)
        {
            // Returns false only when the extra-info table marks the item hidden. In that case
            // nothing is stored and the caller does not advance m_DataIndex, so hidden items take
            // no data slot.
            var ret = false;

            var itemMon = new ItemMonDispFixed();

            itemMon.MonId = info.id;

            // The lookup key is the monitor id together with its bit position, so different bits
            // of one monitor id can carry their own visibility and filter kinds.
            if (_monAddInfoList.ContainsKey(Tuple.Create(info.id, info.bit_position)))
            {
                var monAddKey = Tuple.Create(info.id, info.bit_position);
                // 表示しない項目は対象外
                if (0 == _monAddInfoList[monAddKey].Item3)
                {
                    return ret;
                }

                itemMon.ControlKind = _monAddInfoList[monAddKey].Item1;
                itemMon.ControlKindNm = GetControlKindNm(itemMon.ControlKind);
                itemMon.IfKind = _monAddInfoList[monAddKey].Item2;
                itemMon.IfKindNm = GetIfKindNm(itemMon.IfKind);
            }
            else
            {
                // モニタ追加情報に未定義時は速度位置トルクに項目表示
                itemMon.ControlKind = CONTROLKIND_DEFAULT;
                // The default of 7 sets all three control bits, so GetControlKindNm lists the
                // position, speed and torque names.
                itemMon.ControlKindNm = GetControlKindNm(itemMon.ControlKind);

                // モニタ追加情報に未定義時は共通に項目表示
                itemMon.IfKind = IFKIND_DEFAULT;
                // The default of 0 maps to the common interface name in GetIfKindNm.
                itemMon.IfKindNm = GetIfKindNm(itemMon.IfKind);
            }

            itemMon.CategoryId = categoryId;
            itemMon.MonName = info.mon_name;
            itemMon.Unit = info.unit;
            itemMon.DispType = info.disp_type;
            itemMon.SvControlType = info.sv_control_type;

            // The definition key holds unit and name as well as component and id, so one id with
            // two units keeps two rows; UpdateRefUnitInfo and ResetRefUnitInfo must re-key these
            // entries whenever the unit changes.
            var axisInfoKey = Tuple.Create(compornentId, itemMon.MonId, itemMon.Unit, itemMon.MonName);

            // An existing definition under the same key is kept, so running SetAxisInfoList again
            // does not refresh it.
            if (!_monAxisInfoList.ContainsKey(axisInfoKey))
            {
                _monAxisInfoList.Add(axisInfoKey, itemMon);
            }

            // The value record starts with the no-data mark and carries everything ConvDataValue
            // needs. Index is the dense slot number used in the arrays that SetRunAxisData and
            // UpdateMonitor exchange with the library.
            var axisVal = new ItemAxisValue();
            axisVal.CompornentId = compornentId;
            axisVal.Index = dataIndex;
            axisVal.MonId = info.id;
            axisVal.BitPosition = info.bit_position;
            axisVal.Size = info.size;
            axisVal.MonName = info.mon_name;
            axisVal.Unit = info.unit;
            axisVal.DispType = info.disp_type;
            axisVal.MData = MARK_NODATA;
            axisVal.DecDataId = info.decdata_id;
            axisVal.DecDataNum = info.decdata_num;

            // Items with a decode id get their value-to-text table from the library, sized by
            // decdata_num; if the call fails, DecContent stays as created and ConvDataValue shows
            // plain text.
            if (axisVal.DecDataId > 0)
            {
                var selectPrmInfo = new EvlavanServoSELECTPRMINFO[axisVal.DecDataNum];
                for (var i = 0; i < axisVal.DecDataNum; i++)
                {
                    selectPrmInfo[i] = new EvlavanServoSELECTPRMINFO();
                }

                if (_functionServo.YeGetSelectPrmInfoIF(compornentId, axisVal.DecDataNum, axisVal.DecDataId, ref selectPrmInfo) == ServoPackageConsts.YE_NORMAL_END)
                {
                    for (var i = 0; i < selectPrmInfo.Length; i++)
                    {
                        // The table ends at the first empty description, and later entries are
                        // ignored; when a value appears twice, its first description is kept.
                        if (string.IsNullOrEmpty(selectPrmInfo[i].description))
                        {
                            break;
                        }

                        if (!axisVal.DecContent.ContainsKey(selectPrmInfo[i].value))
                        {
                            axisVal.DecContent.Add(selectPrmInfo[i].value, selectPrmInfo[i].description);
                        }
                    }
                }
            }

            // RefUnitFlg is decided here only for command-category items in YSOFT_RUN mode when a
            // reference list exists; otherwise it keeps the initial value of the new
            // ItemAxisValue.
            if (_interprocComService.AppExecMode == AppExecMode.YSOFT_RUN && categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_COMMAND && refparaminfo != null)
            {
                // An item counts as reference-unit capable when its monitor id appears in the
                // reference list. Its original unit, multiplier and unit name are saved so
                // UpdateRefUnitInfo can build new units and ResetRefUnitInfo can restore them.
                if (refparaminfo.FirstOrDefault(x => x.id == info.id) != null)
                {
                    axisVal.RefUnitFlg = true;
                    axisVal.Unit_Old = info.unit;
                    axisVal.UnitMultiplier_Old = info.unit_multiplier;
                    axisVal.UnitName_Old = info.unit_name;
                    axisVal.RefUnitBaseName = sRefUnitBaseNm;
                }
                else
                {
                    axisVal.RefUnitFlg = false;
                }
            }

            // The key (component, category, slot) ties the value to its array position. An
            // existing key is not overwritten, so a repeated setup keeps the earlier record for
            // that slot.
            var axisValKey = Tuple.Create(compornentId, categoryId, dataIndex);

            if (!_monAxisDataList.ContainsKey(axisValKey))
            {
                _monAxisDataList.Add(axisValKey, axisVal);
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// サーボ名称情報を取得する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="name">サーボ名称</param>
        /// <returns>サーボ名称情報取得成否</returns>
        private bool GetServoName(uint compornentId, ref string name)
        {
            var ret = false;
            // Outside YSOFT_RUN the display form of the servo name is used, and in YSOFT_RUN the
            // plain servo name; both write through the ref parameter and report success or
            // failure.
            if (_interprocComService.AppExecMode != AppExecMode.YSOFT_RUN)
            {
                ret = _productInfoService.GetDispServoName(compornentId, ref name);
            }
            else
            {
                ret = _productInfoService.GetServoName(compornentId, ref name);
            }
            return ret;
        }

        /// <summary>
        /// 軸拡張アドレス情報を取得する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="name">軸拡張アドレス</param>
        /// <returns>軸拡張アドレス名称情報取得成否</returns>
        private bool GetAxisName(uint compornentId, ref string name)
        {
            // The axis label is the extended address text; on failure the caller leaves AxisNm
            // unchanged.
            if (!_productInfoService.GetDispExAddress(compornentId, ref name))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 制御フィルタ種類名称を取得する
        /// </summary>
        /// <param name="iKind">制御フィルタ値</param>
        /// <returns>制御フィルタ種類名称</returns>
        private string GetControlKindNm(int iKind)
        {
            // Bits are tested in the order 0x4, 0x2, 0x1, so 6 gives _POSITION_NM / _SPEED_NM, 3
            // gives _SPEED_NM / _TORQUE_NM, and 0 gives an empty string.
            var sRet = string.Empty;

            if ((iKind & 0x4) > 0)
            {
                sRet += _POSITION_NM;
            }

            if ((iKind & 0x2) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _SPEED_NM;
            }

            if ((iKind & 0x1) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _TORQUE_NM;
            }

            return sRet;
        }

        /// <summary>
        /// インタフェース種類名称を取得する
        /// </summary>
        /// <param name="iKind">インタフェースフィルタ値</param>
        /// <returns>インタフェース種類名称</returns>
        private string GetIfKindNm(int iKind)
        {
            var sRet = string.Empty;

            // Zero is a value of its own meaning common and returns _IF0 alone; it is never
            // combined with other names.
            if (iKind == 0)
            {
                sRet += _IF0;
                return sRet;
            }

            // The remaining bits are appended in ascending order with the separator: 0x5 gives
            // _IF1 / _IF3 and 0x18 gives _IF4 / _IF5. Bits above 0x10 are ignored.
            if ((iKind & 0x1) > 0)
            {
                sRet += _IF1;
            }

            if ((iKind & 0x2) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _IF2;
            }

            if ((iKind & 0x4) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _IF3;
            }

            if ((iKind & 0x8) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _IF4;
            }

            if ((iKind & 0x10) > 0)
            {
                if (sRet.Length > 0)
                {
                    sRet += _SPLIT;
                }

                sRet += _IF5;
            }

            return sRet;
        }

        /// <summary>
        /// 単位情報を更新する
        /// </summary>
        /// <param name="e">更新情報イベント</param>
        /// <param name="RefUnitToggleCheck">単位の切替状態フラグ</param>
        public void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e, bool RefUnitToggleCheck)
        {
            // The event carries station address, decimal position, conversion factor and new unit
            // name; only Formula, DecimalPos and Unit change the stored items.
            var CirNo = e.nCirNo;
            var StationNo = e.nStationNo;
            var DecimalPos = e.nDecimalPos;
            var Formula = e.fltFormula;
            var Unit = e.strUnit;

            // The toggle state is recorded even when the axis is not found below.
            _RefUnitSelectedFlg = RefUnitToggleCheck;

            // ユニットIDを取得
            var unAxisCompId = _interprocComService.GetAxisCompId(CirNo, StationNo);
            // GetAxisCompId signals an unknown circuit and station pair with 0xFFFF; in that case
            // nothing is converted.
            if (unAxisCompId != 0xFFFF)
            {
                // A zero factor would make ConvDataValue divide by zero, so it is replaced with 1
                // before being stored.
                if (Formula == 0)
                {
                    // 0除算回避値に書き換え
                    Formula = 1.0f;
                }

                // Only command-category values of this axis that SetBaseAxisData flagged as
                // reference-unit capable are converted. The loop changes item properties only,
                // never the dictionary's keys, so this lazy query can be enumerated directly.
                var convTargetList = _monAxisDataList
                    .Where(x => x.Key.Item1 == unAxisCompId && x.Key.Item2 == (ushort)MonitorConsts.CategoryId.CATEGORY_COMMAND && x.Value.RefUnitFlg);

                // The sign of the decimal position is dropped: -3 and 3 both give div 3, which
                // scales the multiplier by 0.001.
                var div = DecimalPos < 0 ? DecimalPos * -1 : DecimalPos;
                foreach (var convTarget in convTargetList)
                {
                    // The matching definition keys are copied into a list first, because the inner
                    // loop removes and adds keys of _monAxisInfoList, and enumerating the live key
                    // collection during that would throw.
                    var monIdInfos = new List<Tuple<uint, ulong, string, string>>(
                                    _monAxisInfoList.Keys.Where(x => x.Item1 == unAxisCompId && x.Item2 == convTarget.Value.MonId));

                    // Toggling on applies the new factor and builds the new unit text; toggling
                    // off restores the saved unit and a factor of 1.
                    if (RefUnitToggleCheck)
                    {
                        var BaseTarget = convTarget.Value.RefUnitBaseName;

                        convTarget.Value.Formula = Formula;
                        // Example: UnitMultiplier_Old 1, DecimalPos -3, UnitName_Old "pulse/s",
                        // base name "pulse" and new unit "mm" give a prefix of 0.001 and the unit
                        // "0.001mm/s"; TrimEnd removes trailing zeros from the prefix text.
                        convTarget.Value.Unit = ((decimal)(convTarget.Value.UnitMultiplier_Old * (div == 0 ? 1.0d : Math.Pow(0.1d, div)))).ToString().TrimEnd('0') + convTarget.Value.UnitName_Old.Replace(BaseTarget, Unit);
                    }
                    else
                    {
                        convTarget.Value.Unit = convTarget.Value.Unit_Old;
                        convTarget.Value.Formula = 1.0f;
                    }

                    // モニタ定義情報を書き換える（プライマリキーに単位を含んでいるので、キー変更するしかない）
                    foreach (var monIdInfo in monIdInfos)
                    {
                        // The new key differs from the old one only in its unit. The definition is
                        // copied with the new unit, the old key is removed, and the copy is added
                        // unless an entry with that key already exists, in which case the existing
                        // entry is kept.
                        var axisInfoKey = Tuple.Create(monIdInfo.Item1, monIdInfo.Item2, convTarget.Value.Unit, monIdInfo.Item4);
                        var tmpMon = new ItemMonDispFixed(_monAxisInfoList[monIdInfo]);
                        tmpMon.Unit = convTarget.Value.Unit;

                        _monAxisInfoList.Remove(monIdInfo);

                        if (!_monAxisInfoList.ContainsKey(axisInfoKey))
                        {
                            _monAxisInfoList.Add(axisInfoKey, tmpMon);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 単位情報を復元する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        public void ResetRefUnitInfo(uint compornentId)
        {
            // Clears the toggle flag, then undoes UpdateRefUnitInfo for one axis: each flagged
            // command item gets Unit_Old and a factor of 1 back, and its definitions are re-keyed
            // to that unit. On an axis never converted, each key is removed and re-added
            // unchanged.
            _RefUnitSelectedFlg = false;

            var convTargetList = _monAxisDataList
                .Where(x => x.Key.Item1 == compornentId && x.Key.Item2 == (ushort)MonitorConsts.CategoryId.CATEGORY_COMMAND && x.Value.RefUnitFlg);

            // Same lazy query as in UpdateRefUnitInfo; only item properties change inside the
            // loop.
            foreach (var convTarget in convTargetList)
            {
                var monIdInfos = new List<Tuple<uint, ulong, string, string>>(
                                _monAxisInfoList.Keys.Where(x => x.Item1 == compornentId && x.Item2 == convTarget.Value.MonId));

                convTarget.Value.Unit = convTarget.Value.Unit_Old;
                convTarget.Value.Formula = 1.0f;

                // モニタ定義情報を書き換える（プライマリキーに単位を含んでいるので、キー変更するしかない）
                foreach (var monIdInfo in monIdInfos)
                {
                    // Re-keying mirrors UpdateRefUnitInfo: copy with the restored unit, remove the
                    // old key, then add the copy unless the restored key is already present.
                    var axisInfoKey = Tuple.Create(monIdInfo.Item1, monIdInfo.Item2, convTarget.Value.Unit, monIdInfo.Item4);
                    var tmpMon = new ItemMonDispFixed(_monAxisInfoList[monIdInfo]);
                    tmpMon.Unit = convTarget.Value.Unit;

                    _monAxisInfoList.Remove(monIdInfo);

                    if (!_monAxisInfoList.ContainsKey(axisInfoKey))
                    {
                        _monAxisInfoList.Add(axisInfoKey, tmpMon);
                    }
                }
            }
        }

        /// <summary>
        /// 軸表示のオン・オフ状態を更新する
        /// </summary>
        /// <param name="Axis">対象の軸</param>
        /// <param name="DispFlg">オン・オフ状態</param>
        public void SetDispAxis(uint Axis, bool DispFlg)
        {
            // Every entry for the component is updated, including duplicates appended by repeated
            // SetAxisInfoList calls; a component with no entries changes nothing.
            foreach (var item in ItemAxisInfoList)
            {
                if (item.CompornentId == Axis)
                {
                    item.RunFlg = DispFlg;
                }
            }
        }

        /// <summary>
        /// モニタ画面表示データを作成する
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">軸情報</param>
        /// <returns>モニタ画面に表示するデータリスト</returns>
        public IList<ItemMonDispFixed> CreateMonPopulateItemKey(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo)
        {
            // Rows are built from _monAxisInfoList for the axes in dictAxisInfo only. The returned
            // items are new copies, so editing them does not touch the stored definitions.
            var retMonItemFixList = new List<ItemMonDispFixed>();

            // 表示用モデルデータをインスタンス化
            _monFixedInfoList = new Dictionary<Tuple<ulong, string, string>, ItemMonDispFixed>();

            // _monFixedInfoList is rebuilt on every call. Axes are merged by (monitor id, unit,
            // name), and the first axis enumerated supplies the definition, so two axes sharing an
            // item produce one row.
            foreach (var axisHead in dictAxisInfo.Values)
            {
                foreach (var axisMonItem in _monAxisInfoList.Where(x => x.Key.Item1 == axisHead.CompornentId))
                {
                    var fixVal = axisMonItem.Value;

                    if (!_monFixedInfoList.ContainsKey(Tuple.Create(fixVal.MonId, fixVal.Unit, fixVal.MonName)))
                    {
                        _monFixedInfoList.Add(Tuple.Create(fixVal.MonId, fixVal.Unit, fixVal.MonName), fixVal);
                    }
                }
            }

            // モニタID、SV制御種別順序、単位、名称の順でソート
            var dispMonItemFixList = _monFixedInfoList.Where(x => x.Value.CategoryId == categoryId)
                                                     .OrderBy(x => x.Value.MonId)
                                                     .ThenBy(x => x.Value.SvControlTypeOrder)
                                                     .ThenBy(x => x.Value.Unit)
                                                     .ThenBy(x => x.Value.MonName)
                                                     .ToList();

            // Only the requested category is kept, sorted by monitor id, then SvControlTypeOrder,
            // unit and name. Fields are copied into fresh objects, and SvControlType and DispType
            // are not among the copied fields.
            foreach (var dispMonItemFix in dispMonItemFixList)
            {
                var itemMon = new ItemMonDispFixed();

                itemMon.MonId = dispMonItemFix.Value.MonId;
                itemMon.Unit = dispMonItemFix.Value.Unit;
                itemMon.ControlKind = dispMonItemFix.Value.ControlKind;
                itemMon.ControlKindNm = dispMonItemFix.Value.ControlKindNm;
                itemMon.IfKind = dispMonItemFix.Value.IfKind;
                itemMon.IfKindNm = dispMonItemFix.Value.IfKindNm;
                itemMon.CategoryId = dispMonItemFix.Value.CategoryId;
                itemMon.MonNumber = dispMonItemFix.Value.MonNumber;
                itemMon.MonName = dispMonItemFix.Value.MonName;

                retMonItemFixList.Add(itemMon);
            }

            // アドバンストパラメータ監視（Category=4）、ユーザパラメータ監視（Category=3）
            if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
            {
                // モニタID、単位、名称の順でソート
                dispMonItemFixList = _monFixedInfoList.Where(x => x.Value.CategoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER)
                                                      .OrderBy(x => x.Value.MonId)
                                                      .ThenBy(x => x.Value.Unit)
                                                      .ThenBy(x => x.Value.MonName)
                                                      .ToList();

                // For the parameter category, the advanced-parameter rows follow the
                // user-parameter rows and are sorted without the control-type order; any other
                // category returns only its own rows.
                foreach (var dispMonItem in dispMonItemFixList)
                {
                    var itemMon = new ItemMonDispFixed();

                    itemMon.MonId = dispMonItem.Value.MonId;
                    itemMon.Unit = dispMonItem.Value.Unit;
                    itemMon.ControlKind = dispMonItem.Value.ControlKind;
                    itemMon.ControlKindNm = dispMonItem.Value.ControlKindNm;
                    itemMon.IfKind = dispMonItem.Value.IfKind;
                    itemMon.IfKindNm = dispMonItem.Value.IfKindNm;
                    itemMon.CategoryId = dispMonItem.Value.CategoryId;
                    itemMon.MonNumber = dispMonItem.Value.MonNumber;
                    itemMon.MonName = dispMonItem.Value.MonName;

                    retMonItemFixList.Add(itemMon);
                }
            }
            return retMonItemFixList;
        }

        /// <summary>
        /// 軸に対するモニタ情報を取得する
        /// </summary>
        /// <param name="arg">MONITOR_GRID_GET_DATAで指定された型。本メソッドは、SubscribeメソッドのaAction（T型）に補える為、指定箇所は変更できない。</param>
        private async void UpdateMonitor(Tuple<uint, ushort> arg)
        {
            // value and isAlarm carry one item's result through the loop below and are reset after
            // each item.
            var value = MARK_NODATA;
            var isAlarm = false;
            var compornentId = arg.Item1;
            // The slot lookup gives -1 for an axis never registered by AddAxisBindingKey, and the
            // array access below then throws, so GetMonitorHeader must run for an axis before its
            // data arrives.
            var axisBindIdx = GetAxisBindingIndex(arg.Item1);
            var categoryId = arg.Item2;

            // Events are filtered against CategryId, the category currently chosen.
            // Advanced-parameter data passes only while CategryId is the parameter category, and
            // any other category passes only when it equals CategryId; everything else is dropped.
            if ((categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER && CategryId != (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER) ||
                (categoryId != (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER && CategryId != categoryId))
            {
                return;
            }

            // A missing AxisData means SetAxisInfoList has not run for this axis and category, or
            // StopMonitor deleted it.
            if (_axisData[axisBindIdx, categoryId - 1] == null)
            {
                return;
            }

            var axisData = _axisData[axisBindIdx, categoryId - 1];

            // An axis whose items were all hidden or removed has nothing to read.
            if (!(0 < _monAxisDataList.Where(x => x.Key.Item1 == compornentId && x.Key.Item2 == categoryId).Count()))
            {
                return;
            }

            // The array length is m_DataIndex, and each stored item's Index picks its element.
            // SetBaseAxisData assigns Index from m_DataIndex, so the stored indexes run from 0
            // upward: three visible items use elements 0, 1 and 2.
            var axislData = new EvlavanServoMONITOR_STATUS[axisData.m_DataIndex];
            foreach (var axisVal in _monAxisDataList.Where(x => x.Key.Item1 == compornentId && x.Key.Item2 == categoryId).ToList())
            {
                axislData[axisVal.Value.Index] = new EvlavanServoMONITOR_STATUS();
            }

            // The library fills status and data for the request function set in SetAxisInfoList.
            // On failure, every stored value keeps its previous text and nothing is published.
            var fRet = _functionServo.YeGetSpecifiedMonitorDataIF(compornentId, axisData.m_FuncID, ref axislData);
            if (ServoPackageConsts.YE_NORMAL_END != fRet)
            {
                return;
            }

            foreach (var axisVal in _monAxisDataList.Where(x => x.Key.Item1 == compornentId && x.Key.Item2 == categoryId).ToList())
            {
                // The status decides the text. A normal reading is converted; statuses 3 through
                // 12 set the alarm flag and keep the no-data mark; none and error statuses leave
                // the previous text in place.
                switch (axislData[axisVal.Value.Index].execute_status)
                {
                    case ServoPackageConsts.YE_MONITOR_2_NORMAL:
                        value = ConvDataValue(axislData[axisVal.Value.Index].data, axisVal.Value);
                        break;
                    case ServoPackageConsts.YE_MONITOR_3_WARNING:
                    case ServoPackageConsts.YE_MONITOR_4_NORMAL_DISPLAY:
                    case ServoPackageConsts.YE_MONITOR_5_EXECUTION_PROHIBITED:
                    case ServoPackageConsts.YE_MONITOR_6_OUTSIDE_MEASUREMENT:
                    case ServoPackageConsts.YE_MONITOR_7_OTHER_AXIS:
                    case ServoPackageConsts.YE_MONITOR_8_SETTING_NOT_COMPLETED:
                    case ServoPackageConsts.YE_MONITOR_9_UNSUPPORTED:
                    case ServoPackageConsts.YE_MONITOR_10_ALARM:
                    case ServoPackageConsts.YE_MONITOR_11_INDEXER:
                    case ServoPackageConsts.YE_MONITOR_12_OTHER_ERROR:
                        isAlarm = true;
                        break;
                    case ServoPackageConsts.YE_MONITOR_0_DATANONE:
                    case ServoPackageConsts.YE_MONITOR_1_ERROR:
                        break;
                }

                // The non-short-circuit | evaluates both sides. MData changes when the conversion
                // produced real text or a non-normal status forces the no-data mark, so a normal
                // reading that converts to the mark, or a none or error status, keeps the last
                // value on screen.
                if (!value.Equals(MARK_NODATA) | isAlarm)
                {
                    // 軸情報リストに変更有無を判定できる形で保存
                    axisVal.Value.MData = value;
                }

                value = MARK_NODATA;
                isAlarm = false;
            }

            // モニタ情報取得後、更新完了の通知をタスクで行う
            var monitorDataList = new Dictionary<Tuple<uint, ushort, int>, ItemAxisValue>(_monAxisDataList);
            // The snapshot is copied on the UI thread before Publish is called on a pool thread,
            // so subscribers see a fixed set of keys while the ItemAxisValue objects stay shared
            // with the live dictionary.
            await Task.Run(() =>
            {
                _monitorModelEventAggregator.GetEvent<MonitorGridUpdatedEvent>().Publish(monitorDataList);
            });
        }

        /// <summary>
        /// 軸に対するモニタ情報を軸別のモニタ情報格納オブジェクトに保存処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="categoryId">モニタカテゴリID</param>
        public void SetAxisInfoList(uint compornentId, ushort categoryId)
        {
            // This method shares UpdateMonitor's precondition: an unregistered axis gives slot -1.
            // categoryId must be 1 to 4, because it selects column categoryId - 1 of a four-column
            // array.
            var axisBindIdx = GetAxisBindingIndex(compornentId);

            // The AxisData is created once and reused; its counters are zeroed on every call, so
            // the dense item index restarts at 0.
            if (_axisData[axisBindIdx, categoryId - 1] == null)
            {
                _axisData[axisBindIdx, categoryId - 1] = new AxisData();
            }

            var tmpAxis = _axisData[axisBindIdx, categoryId - 1];

            tmpAxis.m_MonidNum = 0;
            tmpAxis.m_DataIndex = 0;

            // Each category maps to its own library request function, and that id is what the
            // later start, stop and read calls use.
            switch (categoryId)
            {
                case (ushort)MonitorConsts.CategoryId.CATEGORY_COMMAND:
                    tmpAxis.m_FuncID = (ushort)MonitorConsts.KsReqFunc.YE_REQ_SPEC_MON_CMD;
                    break;
                case (ushort)MonitorConsts.CategoryId.CATEGORY_STATUS:
                    tmpAxis.m_FuncID = (ushort)MonitorConsts.KsReqFunc.YE_REQ_SPEC_MON_SV;
                    break;
                case (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER:
                    tmpAxis.m_FuncID = (ushort)MonitorConsts.KsReqFunc.YE_REQ_SPEC_MON_EVENT;
                    break;
                case (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER:
                    tmpAxis.m_FuncID = (ushort)MonitorConsts.KsReqFunc.YE_REQ_SPEC_MON_ADVANCE;
                    break;
            }

            uint nRet;                                          // 返却値（成功：1※定義値YE_COM_RETY_NORMAL_END、失敗：0※定義値YE_COM_RETY_ABNORMAL_END）
            uint monid = 0;                                     // モニタID格納用変数
            uint normalcommdata = 0;                            // 各情報セットのモニタ総数格納用

            var monitorinfo = new EvlavanServoMONINFO();          // モニタ情報格納用
            var normalidnumcategory = new uint[4];              // モニタID情報数、モニタカテゴリ毎格納用
            var normalidcategory = new uint[4];                 // モニタID情報格納用、モニタカテゴリ毎
            var commsetting = Array.Empty<EvlavanServoMONITORSETTING>();   // 各情報セットのモニタ設定情報格納用
            var localsetting = Array.Empty<EvlavanServoMONITORSETTING>();  // モニタ設定の絞込み結果格納用
            EvlavanServoMONINFO[] refparaminfo = null;            // 各情報セットのモニタ情報格納用
            var sRefUnitBaseNm = string.Empty;  // 参照用単位情報で使用されている主単位名称格納用
            var wkCnt = 0;                      // モニタ設定情報の存在数

            // Clears the count buffers; only element 0 of normalidnumcategory is read below.
            for (var i = 0; i < 4; i++)
            {
                normalidnumcategory[i] = 0;
                normalidcategory[i] = 0;
            }

            // 軸のモニタID数取得
            nRet = _functionServo.YeGetMonitorListNumWithCategory2IF(compornentId, categoryId, ref normalidnumcategory);

            // Element 0 holds the number of monitor ids in this category.
            if (nRet == ServoPackageConsts.YE_NORMAL_END)
            {
                // With no ids there is nothing to configure. For the parameter category the
                // advanced-parameter category is still set up before returning, and this category
                // keeps m_DataIndex 0.
                if (normalidnumcategory[0] <= 0)
                {
                    if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
                    {
                        // ユーザパラメータがない場合、アドバンストパラメータのみ指定
                        SetAxisInfoList(compornentId, (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER);
                    }
                    return;
                }

                // One setting object per id is created up front, because the library fills them
                // through ref.
                commsetting = new EvlavanServoMONITORSETTING[normalidnumcategory[0]];
                for (var i = 0; i < commsetting.Length; i++)
                {
                    commsetting[i] = new EvlavanServoMONITORSETTING();
                }

                if (commsetting.Length != 0) // モニタ数が０の場合に行われるYeGetMonitorListWithCategory2IFの負荷軽減
                {
                    nRet = _functionServo.YeGetMonitorListWithCategory2IF(compornentId, categoryId, ref commsetting);
                }

                // Each fetched setting is marked active and numbered 1, 2, 3 and so on in library
                // order, and normalcommdata counts them; if the list fetch failed, none is marked
                // and the write-back below is skipped.
                if (nRet == ServoPackageConsts.YE_NORMAL_END)
                {
                    for (var i = 0; i < commsetting.Length; i++)
                    {
                        commsetting[i].active = 1;
                        commsetting[i].disp_order = (uint)i + 1;
                        normalcommdata++;
                    }
                }
            }

            // Settings with a display order are packed into localsetting. Every fetched setting
            // got an order above, so localsetting holds all of them in the same order before being
            // written back to the library.
            if (nRet == ServoPackageConsts.YE_NORMAL_END)
            {
                localsetting = new EvlavanServoMONITORSETTING[normalcommdata];
                for (var i = 0; i < normalidnumcategory[0]; i++)
                {
                    if (commsetting[i].disp_order != 0)
                    {
                        localsetting[wkCnt++] = commsetting[i];
                    }
                }

                if (localsetting.Length != 0) // localsettingの情報がない場合は、非表示にする処理なので、初期化処理を行わない)
                {
                    nRet = _functionServo.YeSetMonitorSettingIF(compornentId, categoryId, normalcommdata, ref localsetting);
                }
            }

            // モニタテーブル作成
            nRet = _functionServo.YeMakeMonitorTableIF(compornentId, categoryId);

            // If building the monitor table fails, setup ends here with both counters still 0.
            if (nRet != ServoPackageConsts.YE_NORMAL_END)
            {
                return;
            }

            // 軸のモニタID数取得
            nRet = _functionServo.YeGetMonitorNumberIF(compornentId, categoryId, ref tmpAxis.m_MonidNum);

            // m_MonidNum, written by ref straight into the AxisData field, now holds the number of
            // ids in the built table and bounds the loop below. It can exceed m_DataIndex, because
            // hidden items get no slot.
            if (nRet != ServoPackageConsts.YE_NORMAL_END)
            {
                return;
            }

            // 参照単位のモニタ情報取得
            if (_interprocComService.AppExecMode == AppExecMode.YSOFT_RUN && categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_COMMAND)
            {
                // Reference-unit info is fetched only for the command category in YSOFT_RUN mode;
                // the axis's servo and option values select it.
                ushort modNum = 0;
                var servoAxisInfo = _componentService.GetComponentAxisInfo(compornentId);
                nRet = _functionServo.YeGetRefUnitMonitorInfoNumIF(compornentId, servoAxisInfo.servo, servoAxisInfo.option, ref modNum);

                // A count of zero leaves refparaminfo null, and SetBaseAxisData then does no
                // reference-unit flagging.
                if (modNum > 0)
                {
                    refparaminfo = new EvlavanServoMONINFO[modNum];
                    for (var i = 0; i < modNum; i++)
                    {
                        refparaminfo[i] = new EvlavanServoMONINFO();
                    }

                    nRet = _functionServo.YeGetRefUnitMonitorInfoIF(compornentId, modNum, servoAxisInfo.servo, servoAxisInfo.option, ref refparaminfo);
                    // The base unit name is the smallest unit_name in string order among the
                    // reference items. SetBaseAxisData stores it so UpdateRefUnitInfo knows which
                    // part of a unit name to replace.
                    sRefUnitBaseNm = refparaminfo.Min(x => x.unit_name); // 参照用単位情報の主単位の取得
                }
            }
            // i is the position in the built table. A failed id or info lookup ends the loop and
            // keeps the items already stored, and every id read is appended to ItemAxisInfoList
            // with RunFlg false.
            for (ushort i = 0; i < tmpAxis.m_MonidNum; i++)
            {
                nRet = _functionServo.YeGetMonitorIDIF(compornentId, categoryId, i, ref monid);

                if (nRet != ServoPackageConsts.YE_NORMAL_END)
                {
                    break;
                }

                // モニタ設定のアドレスリストを取得しておく
                ItemAxisInfoList.Add(new ItemAxisInfo(compornentId, monid, false));

                nRet = _functionServo.YeGetMonitorInfoIF(compornentId, monid, ref monitorinfo);

                if (nRet != ServoPackageConsts.YE_NORMAL_END)
                {
                    break;
                }
                // Only a stored, visible item advances m_DataIndex: with items visible, hidden,
                // visible, the two visible ones get slots 0 and 1.
                if (SetBaseAxisData(monitorinfo, compornentId, categoryId, tmpAxis.m_DataIndex, refparaminfo, sRefUnitBaseNm))
                {
                    tmpAxis.m_DataIndex++;
                }
            }

            // After user parameters the advanced-parameter category is set up as well, so one call
            // for parameters prepares both columns of _axisData.
            if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
            {
                // アドバンストパラメータのみ指定
                SetAxisInfoList(compornentId, (ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER);
            }
        }

        /// <summary>
        /// モニタヘッダ格納オブジェクトのセットを行う
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>モニタヘッダに紐づけされた軸情報格納オブジェクト</returns>
        public ItemMonitorHeader GetMonitorHeader(uint compornentId)
        {
            // Builds the header for one axis and, as a side effect, reserves its binding slot;
            // names that cannot be read leave the header's initial values.
            var monHeader = new ItemMonitorHeader();

            monHeader.CompornentId = compornentId;

            // サーボID取得
            var ServoId = _componentService.GetComponentParentID(compornentId);
            // The parent component serves as the servo, and its id is used for the servo-name
            // lookup.
            monHeader.ServoId = ServoId;

            // サーボ名取得
            var sServoNm = string.Empty;
            if (GetServoName(ServoId, ref sServoNm))
            {
                monHeader.ServoNm = sServoNm;
            }
            var sAxisName = string.Empty;

            // 軸定義名取得
            if (_interprocComService.AppExecMode == AppExecMode.YSOFT_RUN)
            {
                // In YSOFT_RUN mode the axis label is the motor type name; otherwise it is the
                // extended address from GetAxisName.
                var TmpAddinfo = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
                monHeader.AxisNm = TmpAddinfo;
            }
            else if (GetAxisName(compornentId, ref sAxisName))
            {
                monHeader.AxisNm = sAxisName;
            }

            monHeader.VisibleFlg = true;

            // AddAxisBindingKey returns -1 when the axis already holds a slot or all 16 slots are
            // taken. Calling this twice for one axis therefore gives AxisIndex -1 on the second
            // header, while GetAxisBindingIndex still finds the slot.
            monHeader.AxisIndex = AddAxisBindingKey(compornentId);

            return monHeader;
        }

        /// <summary>
        /// 全軸モニタの監視開始
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        /// <param name="monitorData">モニタ表示中のアイテム</param>
        public void AllStartMonitor(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo, List<ItemMonDisp> monitorData)
        {
            // まずは監視を全て停止する
            AllStopMonitor(categoryId, dictAxisInfo);

            // モニターを全ての軸に対して再設定する
            foreach (var CmpAddr in dictAxisInfo)
            {
                // モニター有効データだけを処理
                if (CmpAddr.Value.VisibleFlg)
                {
                    // Only visible axes are restarted; hidden ones were stopped above and stay
                    // stopped, and an empty monitorData starts nothing.
                    var axisBindIdx = GetAxisBindingIndex(CmpAddr.Key);

                    if (_axisData[axisBindIdx, categoryId - 1] != null)
                    {
                        var ad = _axisData[axisBindIdx, categoryId - 1];
                        if (monitorData.Count > 0)
                        {
                            SetRunAxisData(categoryId, CmpAddr.Key, monitorData, ref ad);
                        }
                    }
                }
            }

            // ユーザパラメータ監視（Category=3）、アドバンストパラメータ監視（Category=4）
            if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
            {
                // アドバンストパラメータのモニタ対象IDは処理
                foreach (var CmpAddr in dictAxisInfo)
                {
                    if (CmpAddr.Value.VisibleFlg)
                    {
                        var axisBindIdx = GetAxisBindingIndex(CmpAddr.Key);

                        // The column index here is CATEGORY_PARAMETER itself, one past
                        // CATEGORY_PARAMETER - 1, which is the column SetAxisInfoList fills for
                        // the next category; with the numbering in the comment above, that is the
                        // advanced-parameter column, matching the literal 4 passed below.
                        if (_axisData[axisBindIdx, (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER] != null)
                        {
                            var ad = _axisData[axisBindIdx, (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER];
                            // SetRunAxisData returns at once for an empty monitorData, so this
                            // call registers nothing in that case.
                            SetRunAxisData(4, CmpAddr.Key, monitorData, ref ad);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 全軸モニタの監視停止
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        public void AllStopMonitor(ushort categoryId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo)
        {
            // Stops the category's request function on every axis in dictAxisInfo, visible or not;
            // the library result is not checked.
            foreach (var CmpAddr in dictAxisInfo)
            {
                var axisBindIdx = GetAxisBindingIndex(CmpAddr.Key);
                var ad = _axisData[axisBindIdx, categoryId - 1];
                // Axes without this category set up are skipped.
                if (ad != null)
                {
                    _functionServo.YeStopSpecifiedMonitorIF(CmpAddr.Key, ad.m_FuncID);
                }
            }
            // Stopping parameters also stops the advanced-parameter category by recursion; the
            // recursive call's category is not the parameter one, so recursion ends there.
            if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
            {
                // ユーザパラメータなら、アドバンストパラメータもモニタを停止
                AllStopMonitor((ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER, dictAxisInfo);
            }
        }

        /// <summary>
        /// 軸のモニタ監視開始
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="monitorData">モニタ表示中のアイテム</param>
        public void StartMonitor(ushort categoryId, uint compornentId, List<ItemMonDisp> monitorData)
        {
            // Restarting one axis: its current request is stopped first so the new id list
            // replaces the old one, and an axis without AxisData for this category is left alone.
            var axisBindIdx = GetAxisBindingIndex(compornentId);
            var ad = _axisData[axisBindIdx, categoryId - 1];
            if (ad == null)
            {
                return;
            }

            _functionServo.YeStopSpecifiedMonitorIF(compornentId, ad.m_FuncID);    // 一旦監視を停止してから再設定する
            if (monitorData.Count > 0)
            {
                SetRunAxisData(categoryId, compornentId, monitorData, ref ad);
            }

            // Parameters also restart advanced parameters for the same axis; the recursive call
            // uses a different category and stops there.
            if (categoryId == (ushort)MonitorConsts.CategoryId.CATEGORY_PARAMETER)
            {
                // ユーザパラメータなら、アドバンストパラメータもモニタを開始
                StartMonitor((ushort)MonitorConsts.CategoryId.CATEGORY_ADVANCE_PARAMETER, compornentId, monitorData);
            }
        }

        /// <summary>
        /// 有効なモニタID一覧から、監視可能なモニタIDを軸情報にセットして、軸情報をサーボソフトライブラリに登録する。
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="monitorData">モニタ表示中のアイテム</param>
        /// <param name="ad">軸管理情報格納オブジェクト</param>
        /// <returns>正常終了戻り値：true、それ以外: false</returns>
        private bool SetRunAxisData(ushort categoryId, uint compornentId, List<ItemMonDisp> monitorData, ref AxisData ad)
        {
            // An empty display list registers nothing and still reports success.
            if (monitorData.Count <= 0)
            {
                return true;
            }
            // One id per stored item, indexed by Index. A slot gets its monitor id only when the
            // screen lists an item with the same id, unit, name and category and with RunFlg set;
            // otherwise it gets uint.MaxValue. The array therefore has m_DataIndex entries in slot
            // order.
            ad.m_MonItemID = new uint[ad.m_DataIndex];

            foreach (var axisVal in _monAxisDataList.Where(x => x.Key.Item1 == compornentId && x.Key.Item2 == categoryId))
            {
                if (monitorData.Exists(x => x.MonId == axisVal.Value.MonId && x.Unit == axisVal.Value.Unit && x.MonName == axisVal.Value.MonName && x.CategoryId == categoryId && x.RunFlg))
                {
                    ad.m_MonItemID[axisVal.Value.Index] = (uint)axisVal.Value.MonId;
                }
                else
                {
                    ad.m_MonItemID[axisVal.Value.Index] = uint.MaxValue;   // 無効値
                }
            }
            // Registers the array for this axis and request function; the method returns true
            // whatever the library returns.
            _functionServo.YeStartSpecifiedMonitorIF(compornentId, ad.m_FuncID, 6, (ushort)ad.m_DataIndex, ref ad.m_MonItemID);

            return true;
        }

        /// <summary>
        /// 軸のモニタ監視停止
        /// </summary>
        /// <param name="categoryId">モニタ画面表示データ種別</param>
        /// <param name="compornentId">コンポーネントID</param>
        /// <param name="dictAxisInfo">モニタヘッダ格納オブジェクト</param>
        /// <param name="bDelFlg">データ削除要求のフラグ</param>
        public void StopMonitor(ushort categoryId, uint compornentId, Dictionary<uint, ItemMonitorHeader> dictAxisInfo, bool bDelFlg)
        {
            // Same slot precondition as the other per-axis methods; a missing AxisData means
            // nothing was set up for this category.
            var axisBindIdx = GetAxisBindingIndex(compornentId);
            var ad = _axisData[axisBindIdx, categoryId - 1];

            if (ad == null)
            {
                return;
            }

            // When stopping fails, no data is removed, and stored items and AxisData stay in
            // place.
            if (_functionServo.YeStopSpecifiedMonitorIF(compornentId, ad.m_FuncID) != ServoPackageConsts.YE_NORMAL_END)
            {
                return;
            }

            // Without the delete flag only the library request stops; stored items and AxisData
            // remain, so StartMonitor can resume without a new SetAxisInfoList.
            if (!bDelFlg)
            {
                return;
            }

            // 軸が一致するデータを監視表示リストから削除
            var axisDatas = _monAxisDataList.Keys.Where(x => x.Item1 == compornentId && x.Item2 == categoryId);
            {
                // Keys are copied to a list first, because removing from the dictionary while
                // enumerating the lazy query would throw. Only value records are removed;
                // definitions in _monAxisInfoList remain, and the binding slot remains until
                // DeleteAxisBindingKey.
                var tmpList = new List<Tuple<uint, ushort, int>>(axisDatas);
                foreach (var axisVal in tmpList)
                {
                    _monAxisDataList.Remove(axisVal);
                }
            }

            // 軸情報項目の軸管理オブジェクトを破棄
            _axisData[axisBindIdx, categoryId - 1] = null;
        }

        /// <summary>
        /// モニタ実行軸のバインド名登録処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>正常終了:バインド名に付与するインデックス／異常終了：-1</returns>
        public short AddAxisBindingKey(uint compornentId)
        {
            // Slots are 0 to 15, and the lowest free key is taken: with 0, 1 and 2 used and 1
            // deleted, the next axis gets 1. A component that already holds a slot, or a full
            // table, gets -1 and nothing changes.
            var retKey = (short)-1;

            if (DISP_AXIS_MAX > _dictAxisBindingKey.Count && !_dictAxisBindingKey.ContainsValue(compornentId))
            {
                for (short i = 0; i < DISP_AXIS_MAX; i++)
                {
                    if (!_dictAxisBindingKey.ContainsKey(i))
                    {
                        _dictAxisBindingKey.Add(i, compornentId);
                        retKey = i;
                        break;
                    }
                }
            }

            return retKey;
        }

        /// <summary>
        /// モニタ実行軸のバインド名削除処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        public void DeleteAxisBindingKey(uint compornentId)
        {
            // Removes the first slot holding the component and returns at once, so the loop never
            // continues over a dictionary that was just changed.
            if (_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var bindingkey in _dictAxisBindingKey)
                {
                    if (bindingkey.Value == compornentId)
                    {
                        _dictAxisBindingKey.Remove(bindingkey.Key);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 軸構成情報のバインド順序取得処理
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>正常処理：ディクショナリの順序、異常／データ無：-1</returns>
        public short GetAxisBindingIndex(uint compornentId)
        {
            // Linear search over at most 16 entries; the result is -1 when the component has no
            // slot.
            var retIndex = (short)-1;
            if (_dictAxisBindingKey.ContainsValue(compornentId))
            {
                foreach (var bindingkey in _dictAxisBindingKey)
                {
                    if (bindingkey.Value == compornentId)
                    {
                        retIndex = bindingkey.Key;
                        break;
                    }
                }
            }

            return retIndex;
        }

        /// <summary>
        /// 軸バインド情報から軸構成情報を特定する処理
        /// </summary>
        /// <param name="bindingName">バインド情報</param>
        /// <param name="cmpId">コンポーネントID</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetAxisCompornentId(string bindingName, out uint cmpId)
        {
            var ret = false;
            var tmpKey = (short)-1;

            cmpId = 0;

            // Every occurrence of "Axis" is removed before parsing, so "Axis3" gives slot 3; text
            // that does not parse as a short, or a slot not in use, returns false with cmpId 0.
            if (short.TryParse(bindingName.Replace(AXIS_BINDNAME, string.Empty), out tmpKey) && _dictAxisBindingKey.ContainsKey(tmpKey))
            {
                cmpId = _dictAxisBindingKey[tmpKey];
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 軸構成情報からバインド情報を取得する
        /// </summary>
        /// <param name="compornentId">コンポーネントID</param>
        /// <returns>軸バインド名</returns>
        public string GetAxisBindingName(uint compornentId)
        {
            // Inverse of GetAxisCompornentId: slot 5 yields "Axis5", and an unregistered component
            // yields an empty string.
            var ret = string.Empty;
            var key = GetAxisBindingIndex(compornentId);

            if (key != -1)
            {
                ret = AXIS_BINDNAME + key.ToString();
            }

            return ret;
        }

        #region IDisposableメソッド実装

        /// <summary>
        /// IDisposableのフィールド
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 明示的な破棄
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes repeated calls do nothing; the flag is set before cleanup, so
            // cleanup never runs a second time.
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // Managed cleanup runs only from Dispose(); the finalizer path only sets the flag.
            // Unsubscribing stops UpdateMonitor calls, and once the collections are null every
            // method that uses them throws, so no other method may be called after disposal.
            if (disposing)
            {
                _monitorModelEventAggregator.GetEvent<MonitorGridGetDataEvent>().Unsubscribe(UpdateMonitor);
                _axisData = null;

                // _monAxisDataList
                _monAxisDataList?.Clear();
                _monAxisDataList = null;

                // _monAxisInfoList
                _monAxisInfoList?.Clear();
                _monAxisInfoList = null;

                // _monFixedInfoList
                _monFixedInfoList?.Clear();
                _monFixedInfoList = null;

                // _monAddedInfoList
                _monAddInfoList?.Clear();
                _monAddInfoList = null;
            }
        }

        /// <summary>
        /// デストラクタ（ファイナライザ）
        /// </summary>
        ~MonitorDataModel()
        {
            // The finalizer passes false, so it touches no managed objects.
            Dispose(false);
        }

        /// <summary>
        /// IDisposableのインタフェースメソッド
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppresses the finalizer once managed cleanup has already run.
            GC.SuppressFinalize(this);
        }

        #endregion IDisposableメソッド実装

        /// <summary>
        /// 軸データ格納オブジェクト
        /// </summary>
        public class AxisData
        {
            /// <summary>
            /// 取得割り当てモニタID
            /// </summary>
            public uint[] m_MonItemID;

            /// <summary>
            /// モニタ取得関数ID
            /// </summary>
            public ushort m_FuncID;

            /// <summary>
            /// モニタID数
            /// </summary>
            public ushort m_MonidNum;

            /// <summary>
            /// 軸モニタデータ用インデックス値
            /// </summary>
            public int m_DataIndex;
        }
    }
}

/*
 * Reads and writes safety encoder parameters for one component's axis.
 * GetPc170AndPc068ValueAsmUploadParameter opens a parameter session for the component, uploads the
 * servo's user parameter file into _ReadParameterContainer, and then picks two entries out of the
 * dictionary built for that upload. Writes go through a WriteParameterModelSafetyEncoder bound to
 * the axis number. RAM writes fill the bindable _crcSetting with write and read-back CRC strings
 * and store a read-back value, while NVS writes, cancels and NVS reads take only a password or an
 * unsafe address. Encoder ID reads land in the array exposed by readBytes, and resolution/absolute
 * mode writes send a byte table built from enum values.
 */
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.Interfaces;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using System;
using System.Collections.Generic;
using System.Linq;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModel;

namespace NorroBex.Modules.SafetyRelated.Models
{
    public class EncoderEditParameterWindowModel
    {
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        /// <summary>
        /// Shared state for the upload path: CreateParamList opens and closes its parameter
        /// session, UploadParameter reads its DictAxisInfo, and CreateParameterDictionary takes the
        /// edit list from it.
        /// </summary>
        private readonly IObservableParameterModel _ObservableParamModel;
        private readonly WriteParameterModelSafetyEncoder _Model;
        private readonly IErrorService _ErrorService;
        private readonly SafetyRelatedMainMenuModel _SafetyRelatedMainMenuModel;
        /// <summary>
        /// Receives first the dictionary built by CreateParameterDictionary and then the uploaded
        /// bytes; the same container is reused on every call of
        /// GetPc170AndPc068ValueAsmUploadParameter.
        /// </summary>
        private ParameterContainer _ReadParameterContainer;
        private uint _ComponentId;
        /// <summary>
        /// Set once from the component's axis index narrowed to ushort; the same number addresses
        /// both the encoder model and the parameter upload.
        /// </summary>
        private ushort _AxisNumber;
        /// <summary>
        /// Keys looked up in the uploaded DataList, whose keys are the PC numbers parsed by
        /// CreateParameterDictionary.
        /// </summary>
        private readonly ushort DATALIST_KEY_PC170 = 0x170;
        private readonly ushort DATALIST_KEY_PC068 = 0x68;

        /// <summary>
        /// Set only by ReadParameterNVS from the single byte read back from non-volatile memory;
        /// stays 0 until that read succeeds.
        /// </summary>
        public uint writeValue { get; set; }

        /// <summary>
        /// Set only after a successful WriteParameterRAM, from the first read-back byte.
        /// </summary>
        public uint readValue { get; set; }

        public EncoderEditParameterWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            _ErrorService = container.Resolve<IErrorService>();
            _ObservableParamModel = container.Resolve<IObservableParameterModel>();
            _ReadParameterContainer = new ParameterContainer(container);
            var axisIndex = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)axisIndex;
            _Model = new WriteParameterModelSafetyEncoder(_FunctionServo, _AxisNumber);
            _SafetyRelatedMainMenuModel = new SafetyRelatedMainMenuModel(container, componentId);
        }

        //読込バイト配列
        private byte[] _readBytes = null;

        //読込バイト配列のget
        public byte[] readBytes
        {
            // Null until ReadParameterEncoderID runs; afterwards the getter returns the array the
            // model handed back, not a copy.
            get
            {
                return _readBytes;
            }
        }

        //crc設定情報
        public ParameterCrcSetting _crcSetting = new ParameterCrcSetting();
        /// <summary>
        /// Bindable pair of CRC strings; SetProperty raises change notification only when the new
        /// text differs, and both stay "-" until a RAM write in this class succeeds.
        /// </summary>
        public class ParameterCrcSetting : BindableBase
        {
            //書き込みの情報
            private string _writeCrc = "-";
            public string writeCrc
            {
                get
                {
                    return _writeCrc;
                }
                set
                {
                    SetProperty(ref _writeCrc, value);
                }
            }

            //読み込みの情報
            private string _readCrc = "-";
            public string readCrc
            {
                get
                {
                    return _readCrc;
                }
                set
                {
                    SetProperty(ref _readCrc, value);
                }
            }
        }
        /// <summary>
        /// エンコーダのPC170(プテイク分周比)とPC068(フィードバックパルス周期)の値を取得
        /// <para>エンコーダパラメータをアップロードして値を取得しています。</para>
        /// <para>PC170、068は値のみ取得します。パラメータ間の連動チェックは行いません。</para>
        /// </summary>
        /// <param name="pc170Value"></param>
        /// <param name="pc068Value"></param>
        /// <returns></returns>
        public bool GetPc170AndPc068ValueAsmUploadParameter(out uint pc170Value, out uint pc068Value)
        {
            // Both outputs start at 0, so a failed call or a key absent from the uploaded list
            // yields 0 for that value.
            pc170Value = 0;
            pc068Value = 0;
            var ret = false;
            List<uint> comIdList = new List<uint>();
            comIdList.Add(_ComponentId);                        //エンコーダのコンポーネントID追加
            ret = CreateParamList(comIdList);                   //パラメータを作成
            if (!ret)
            {
                //エラー通知はCreateParamList()で行われているのでここではなにもしない
                return ret;
            }
            ret = UploadParameter(_ReadParameterContainer);     //パラメータをアップロード
            if (ret)
            {
                // FirstOrDefault on a dictionary returns a default pair whose Value is null when
                // the key is absent, which is what the null check catches.
                var pc170Item = _ReadParameterContainer.Data.DataList.Where(x => x.Key == DATALIST_KEY_PC170).FirstOrDefault();
                if (pc170Item.Value != null)
                {
                    pc170Value = pc170Item.Value.Value;
                }
                var pc068Item = _ReadParameterContainer.Data.DataList.Where(x => x.Key == DATALIST_KEY_PC068).FirstOrDefault();
                if (pc068Item.Value != null)
                {
                    pc068Value = pc068Item.Value.Value;
                }
            }
            else
            {
                //エラー通知はUploadParameter()で行われているのでここではなにもしない
            }
            return ret;
        }
        /// <summary>
        /// パラメータリスト作成
        /// </summary>
        /// <param name="comIdList"></param>
        private bool CreateParamList(List<uint> comIdList)
        {
            var list = comIdList;

            // Begin and End bracket the parameter session for the list; both run whatever the
            // connection status is, so the session is closed even when the check fails.
            _ObservableParamModel.ParameterBegin(list, SigmaFuncExecuteID.SafetyRelatedParam);
            _ObservableParamModel.CategoryInit(list);

            //軸親となるコンポーネントIDを取得
            var parentComId = _ComponentService.GetComponentParentID(_ComponentId);
            // The connection is checked on the parent component ID, not on the encoder's own ID,
            // and only a status of 0 counts as success.
            var sts = _ObservableParamModel.CheckConnectServo(parentComId);
            var IsCreateList = false;
            if (sts == 0)
            {
                IsCreateList = true;
            }
            _ObservableParamModel.ParameterEditInit(list);
            _ObservableParamModel.ParameterEnd(list);

            //リストは内部では管理されているがメソッドから外部には渡されない。
            //作成できていれば作成成功として返す。
            return IsCreateList;
        }

        /// <summary>
        /// パラメータをアップロードする
        /// </summary>
        /// <param name="container">アップロードした結果を格納先</param>
        private bool UploadParameter(ParameterContainer container)
        {
            List<uint> comIdList = new List<uint>();
            SafetyRelated.DataItem.ItemParameterHeader headData = new SafetyRelated.DataItem.ItemParameterHeader();
            string filename = "UPLOAD.bin";
            uint pSubCode = 0;

            // Registers an axis binding key for every entry in DictAxisInfo; headData keeps the
            // header of the last entry, which then selects the edit list, and with an empty
            // DictAxisInfo a freshly constructed header is used.
            foreach (var item in _ObservableParamModel.DictAxisInfo)
            {
                uint comp = item.Key;
                comIdList.Add(comp);
                item.Value.AxisIndex = _ObservableParamModel.AddAxisBindingKey(comp);
                headData = item.Value;
            }

            ushort num = _AxisNumber;
            uint comId = _ComponentId;
            Dictionary<ushort, ParameterInfomationDataItem> parameterDictionary = new Dictionary<ushort, ParameterInfomationDataItem>();
            // The new dictionary replaces the container's DataList before the upload, so entries
            // from an earlier call do not carry over.
            parameterDictionary = CreateParameterDictionary(ref comId, headData);
            container.Data.DataList = parameterDictionary;

            //デバイス指定
            YeRequestParameterUploadResponse ResParameterUpload = new YeRequestParameterUploadResponse();
            YeParameterUploadDataResponse ResUploadData = new YeParameterUploadDataResponse();
            YeCompleteParameterUploadResponse UploadComplete = new YeCompleteParameterUploadResponse();
            var device = _ComponentService.GetComponent(comId).GetDeviceType();

            // The device code sent with the upload comes from the servo's reported device ID:
            // ANALOG_VELOCITY when it matches, otherwise PULSE, whatever the component's own
            // device type is.
            if(_FunctionServo.YeGetDeviceIDIF() == (ushort)ComponentInfo.DeviceTypeNum.ANALOG_VELOCITY)
            {
                device = ComponentInfo.DeviceTypeNum.ANALOG_VELOCITY;
            }
            else
            {
                device = ComponentInfo.DeviceTypeNum.PULSE;
            }

            //パラメータアップロードを開始
            _FunctionServo.YeParameterDownloadUploadBeginIF(ParameterTargetEnum.PARAMETER_DOWNLOAD_UPLOAD_UPLOAD);

            //ファイルサイズをサーボから取得
            //YeメソッドIFの仕様でファイルサイズが参照形式になっている
            //アップロード完了後このファイルサイズに変更が入る可能性がある
            //固定長65535バイトのデータ配列を作成する
            ushort fileSize = 65535;
            byte[] data = new byte[65535];

            // アップロード
            if (!UploadData(num, (ushort)device, fileSize, filename, 0, out data))
            {
                _FunctionServo.YeGetLastErrorIF(ref pSubCode);
                //エラーはメソッド内で設定
                return false;
            }
            // Hands the uploaded buffer to the container; the caller reads DataList only after
            // this step has returned true.
            container.SetBytes(data);

            return true;
        }
        /// <summary>
        /// パラメータアップロード
        /// </summary>
        /// <param name="axisNumber">軸番号</param>
        /// <param name="device">パルス、アナログ</param>
        /// <param name="fileSize">ファイルサイズ</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="password"></param>
        /// <param name="bytes">アップロードして取得されたパラメータバイト配列</param>
        /// <returns>true/false</returns>
        private bool UploadData(ushort axisNumber, ushort device, ushort fileSize, string fileName, ushort password, out byte[] bytes)
        {
            uint ret;
            uint pSubCode = 0;

            YeRequestParameterUploadResponse ResParameterUpload;
            bytes = new byte[0];
            // The buffer is sized by fileSize and cleared to zeros; fileSize, fileName and bytes
            // go to the servo call by reference, so that call may replace them.
            bytes = new byte[fileSize];

            for (var i = 0; i < fileSize; i++)
            {
                bytes[i] = 0x00;
            }

            ResParameterUpload = new YeRequestParameterUploadResponse();

            ushort pPercentage = 0;
            // Requests the user parameter file type; a return value of 0 is treated as failure and
            // any other value as success.
            ret = _FunctionServo.YeParameterUploadIF(axisNumber, device, (ushort)ParameterFileType.Usr, ref fileSize, ref fileName, password, ref ResParameterUpload, ref bytes, ref pPercentage);
            if (ret == 0)
            {
                _FunctionServo.YeGetLastErrorIF(ref pSubCode);
                //エラーはメソッド内で設定
                return false;
            }
            return true;
        }

        //パラメータのディクショナリを作成
        private Dictionary<ushort, ParameterInfomationDataItem> CreateParameterDictionary(ref uint componentId, ItemParameterHeader headerData)
        {
            Dictionary<ushort, ParameterInfomationDataItem> parameterDictionary = new Dictionary<ushort, ParameterInfomationDataItem>();

            ushort pcNumber = 0;
            string strPcNumber = string.Empty;
            // Only edit types whose first two hex digits match one of these pass: 501 formats as
            // "01F5", giving "01", and 1501 formats as "05DD", giving "05".
            string checkAxis = 501.ToString("X4").Substring(0, 2);
            string checkAxis2 = 1501.ToString("X4").Substring(0, 2);
            string stredittype = string.Empty;

            //軸の結合状態を取得する
            var axisBindingName = _ObservableParamModel.GetAxisBindingName(componentId);

            //構造体を分解して必要なitemを探す
            foreach (var item in _ObservableParamModel.GetAxisParameterEditlist(headerData, false))
            {
                // Example: an EditType of 0x01A2 formats as "01A2", gives "01" and is kept; 0x0300
                // formats as "0300", gives "03" and is skipped.
                stredittype = item.EditType.ToString("X4").Substring(0, 2);

                if (stredittype != checkAxis && stredittype != checkAxis2)
                {
                    continue;
                }

                // Items whose UserConstant does not parse to a PC number are dropped; the parsed
                // number becomes the dictionary key.
                if (ParameterInfomationDataItem.TryParsePcNumber(item.UserConstant, out pcNumber))
                {
                    ParameterInfomationDataItem parameterInfomationDataItem = new ParameterInfomationDataItem(
                    (ushort)item.ParameterId,
                    item.Size,
                    item.ParameterName,
                    item.UserConstant,
                    pcNumber,
                    item.AxisVal
                    );

                    if (parameterDictionary.ContainsKey(pcNumber))
                    {
                        //最後に出現するエリア情報を優先して記憶する
                        parameterDictionary[pcNumber] = parameterInfomationDataItem;
                    }
                    else
                    {
                        parameterDictionary.Add(pcNumber, parameterInfomationDataItem);
                    }
                }

            }

            return parameterDictionary;
        }

        public enum Result
        {
            OK = 0,
            CheckCRCError = 1, //CRCチェックエラー
            Exception = 2,
        }

        /// <summary>
        /// RAMエリアに書く
        /// </summary>
        /// <param name="unsafeAddress">UnSafeアドレス</param>
        /// <param name="settingParameter">設定値</param>            
        /// <param name="encoderPassword">エンコーダパスワード</param>            
        /// <returns></returns>
        public WriteParameterResult WriteParameterRAM(byte settingParameter, ushort encoderPassword, uint unsafeAddress)
        {
            var ret = WriteParameterResult.OK;
            WriteParameterModelSafetyEncoder.WriteRamData writeRamData = null;

            // The payload is four bytes: the setting value first, then the fixed PortA0, PortA1
            // and PortA2 bit values in that order.
            byte write_Data1 = (byte)PortA0.EncoderRotationDirection;
            byte write_Data2 = (byte)PortA1.DiagnosisDataBitSelect1;
            byte write_Data3 = (byte)PortA2.DiagnosisDataBitSelect2;

            byte[] writeBytes = new byte[]{
                settingParameter,
                write_Data1,
                write_Data2,
                write_Data3
            };

            // Writes to the CommunicationParameter category under the encoder password; a non-OK
            // result is returned as is and leaves the CRC strings and readValue unchanged.
            ret = _Model.WriteRAM(unsafeAddress, encoderPassword, WriteParameterModelSafetyEncoder.Category.CommunicationParameter, writeBytes, out writeRamData);
            if (ret != WriteParameterResult.OK)
            {
                //エラーコードが設定されているのでここでは何もしない
                return ret;
            }

            _crcSetting.writeCrc = writeRamData.WriteCRC.ToString();
            _crcSetting.readCrc = writeRamData.ReadCRC.ToString();

            // Of the read-back bytes, only the first is kept.
            readValue = writeRamData.ReadBytes[0];

            return WriteParameterResult.OK;
        }

        /// <summary>
        /// 不揮発性メモリに書く
        /// </summary>
        /// <param name="encoderPassword">エンコーダパスワード</param>            
        /// <returns></returns>
        public WriteParameterResult WriteParameterNVS(ushort encoderPassword)
        {
            var ret = WriteParameterResult.OK;
            // Any result other than OK from the model is passed back unchanged.
            ret = _Model.WriteNVS(encoderPassword);
            if (ret != WriteParameterResult.OK)
            {
                //エラーコードが設定されているのでここでは何もしない
                return ret;
            }
            return WriteParameterResult.OK;
        }

        /// <summary>
        /// エンコーダ書き込みシーケンスをキャンセル
        /// </summary>
        /// <param name="encoderPassword">エンコーダパスワード</param>
        /// <returns></returns>
        public WriteParameterResult CancelWriteParameter(ushort encoderPassword)
        {
            var ret = WriteParameterResult.OK;

            ret = _Model.WriteCancel(encoderPassword);
            if (ret != WriteParameterResult.OK)
            {
                //処理が合否に関わらず通信シーケンスのバッファ領域はクリアされているため終了する。
                return ret;
            }
            return WriteParameterResult.OK;
        }

        public WriteParameterResult ReadParameterNVS(uint unsafeAddress)
        {
            var ret = WriteParameterResult.OK;
            // Reads one byte from the CommunicationParameter category into writeValue; on error
            // writeValue keeps its previous value.
            var nvsDataLength = 1;
            var readBytes = new byte[nvsDataLength];
            ret = _Model.ReadNVS(unsafeAddress, WriteParameterModelSafetyEncoder.Category.CommunicationParameter, nvsDataLength, out readBytes);
            if (ret != WriteParameterResult.OK)
            {
                return ret;
            }

            this.writeValue = readBytes[0];


            return WriteParameterResult.OK;
        }

        public WriteParameterResult ReadParameterEncoderID(uint unsafeAddress)
        {
            // Reads 11 bytes from the SafetyEncoderID category; the out argument replaces the
            // preallocated array, so readBytes shows whatever the model assigned, even when the
            // result is an error.
            int encoderLength = 11;
            _readBytes = new byte[encoderLength];
            return _Model.ReadNVS(unsafeAddress, WriteParameterModelSafetyEncoder.Category.SafetyEncoderID, encoderLength, out _readBytes);
        }

        /// <summary>
        /// エンコーダの分解能モード、絶対値モードをRAMに書き込む。
        /// モードの設定に対応する値をコード体系表から調べて設定する。
        /// </summary>
        /// <param name="unsafeAddress">書き込むUnsafeアドレス</param>
        /// <param name="password">エンコーダのパスワード</param>
        /// <param name="isHighResolutionMode">コード体系の「高分解能」に対応することを表すフラグ</param>
        /// <param name="isAbsoluteMode">コード体系の「絶対値エンコーダとして使用」に対応することを表すフラグ</param>
        /// <returns></returns>
        public bool WriteRAMEncoderResolutionMode(uint unsafeAddress, ushort password, bool isHighResolutionMode, bool isAbsoluteMode)
        {
            WriteParameterModelSafetyEncoder.WriteRamData writeRamData = null;
            // Sends the byte table chosen by the two flags to the ApplicationParameter2 category
            // and reduces the result to a bool, so the specific error code is not returned to the
            // caller.
            var bytes = GetEncoderParameterResolutionMode(isHighResolutionMode, isAbsoluteMode);
            WriteParameterResult ret = _Model.WriteRAM(unsafeAddress, password, WriteParameterModelSafetyEncoder.Category.ApplicationParameter2, bytes, out writeRamData);
            return ret == WriteParameterResult.OK;
        }
        //分解能・絶対値クラスリストを取得して配列を作っている。
        private byte[] GetEncoderParameterResolutionMode(bool isHighResolutionMode, bool isAbsoluteMode)
        {
            // Picks one of four enums by the flags (absolute and high, absolute and normal, high
            // only, normal only), and only one branch runs, so the shared index i fills each array
            // from 0.
            int i = 0;
            if (isAbsoluteMode)
            {
                if (isHighResolutionMode)
                {
                    Array arrayHighResoAbs = Enum.GetValues(typeof(SafetyRelatedCommon.ActionModeHighResolutionAndAbsolute));
                    // The array is sized by Enum.GetValues, and an enum's public static fields are
                    // exactly its members, so the loop fills every slot.
                    byte[] byteActionModeHighResolutionAndAbsolute = new byte[arrayHighResoAbs.Length];
                    foreach (var prop in typeof(SafetyRelatedCommon.ActionModeHighResolutionAndAbsolute).GetFields(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                    {
                        // Each byte is the member's value cast to byte, in the order GetFields
                        // returns the members.
                        SafetyRelatedCommon.ActionModeHighResolutionAndAbsolute highResoAbs = (SafetyRelatedCommon.ActionModeHighResolutionAndAbsolute)prop.GetValue(null);
                        byteActionModeHighResolutionAndAbsolute[i] = (byte)highResoAbs;
                        i++;
                    }
                    return byteActionModeHighResolutionAndAbsolute;
                }
                else
                {
                    Array arrayNormalResoAbs = Enum.GetValues(typeof(SafetyRelatedCommon.ActionModeNormalResolutionAndAbsolute));
                    byte[] byteActionModeNormalResolutionAndAbsolute = new byte[arrayNormalResoAbs.Length];
                    foreach (var prop in typeof(SafetyRelatedCommon.ActionModeNormalResolutionAndAbsolute).GetFields(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                    {
                        SafetyRelatedCommon.ActionModeNormalResolutionAndAbsolute normalResoAbs = (SafetyRelatedCommon.ActionModeNormalResolutionAndAbsolute)prop.GetValue(null);
                        byteActionModeNormalResolutionAndAbsolute[i] = (byte)normalResoAbs;
                        i++;
                    }
                    return byteActionModeNormalResolutionAndAbsolute;
                }
            }
            if (isHighResolutionMode)
            {
                Array arrayHighReso = Enum.GetValues(typeof(SafetyRelatedCommon.ActionModeHighResolution));
                byte[] byteActionModeHighResolution = new byte[arrayHighReso.Length];
                foreach (var prop in typeof(SafetyRelatedCommon.ActionModeHighResolution).GetFields(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                {
                    SafetyRelatedCommon.ActionModeHighResolution highReso = (SafetyRelatedCommon.ActionModeHighResolution)prop.GetValue(null);
                    byteActionModeHighResolution[i] = (byte)highReso;
                    i++;
                }
                return byteActionModeHighResolution;
            }
            else
            {
                Array arrayNormalReso = Enum.GetValues(typeof(SafetyRelatedCommon.ActionModeNormalResolution));
                byte[] byteActionModeNormalResolution = new byte[arrayNormalReso.Length];
                foreach (var prop in typeof(SafetyRelatedCommon.ActionModeNormalResolution).GetFields(
                        System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                {
                    SafetyRelatedCommon.ActionModeNormalResolution normalReso = (SafetyRelatedCommon.ActionModeNormalResolution)prop.GetValue(null);
                    byteActionModeNormalResolution[i] = (byte)normalReso;
                    i++;
                }
                return byteActionModeNormalResolution;
            }
        }

        public WriteParameterResult WriteNVSEncoder(ushort password)
        {
            // An ArgumentException from the model becomes NG, a result for which IsError is true
            // is passed back, and any other result becomes OK.
            try
            {
                var ret = _Model.WriteNVS(password);
                if (ret.IsError())
                {
                    return ret;
                }
                return WriteParameterResult.OK;
            } catch (ArgumentException)
            {
                return WriteParameterResult.NG;
            }
            
        }

    }
}

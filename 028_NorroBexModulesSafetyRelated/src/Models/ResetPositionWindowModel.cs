/*
 * Runs register-write sequences on one servo pack axis through IFunctionServo. A position reset
 * writes reset mode, a reset option command and a run trigger; a safety module password setting
 * writes access mode, the password and a run trigger. Each sequence shows an error box and returns
 * false at the first failed write. Two polling methods confirm outcomes by reading a status
 * register every 100 ms for about five seconds: one waits for the password status to report OK or
 * NG, the other for the mode register to return to normal mode. Every call targets the axis taken
 * from the component given to the constructor.
 */
using System;
using Microsoft.Practices.Unity;

using System.Windows.Forms;
using System.Threading;

using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// ポジションリセットウインドウモデル
    /// </summary>
    class ResetPositionWindowModel
    {
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        private readonly IApplicationInfoService _ApplicationInfoService;

        private uint _ComponentId;
        /// <summary>
        /// Set once in the constructor; every write and read in this class targets this axis.
        /// </summary>
        private ushort _AxisNumber;

        //データ優先度
        private const ushort PRIORITY = 8;

        //リソースファイル
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// サーボパックアドレス
        /// </summary>
        private enum ServoPackAddress : uint
        {
            /// <summary>
            /// モード設定
            /// </summary>
            MODE_SETTING = 0x80005000,
            /// <summary>
            /// 動作設定
            /// </summary>
            OPERATION_SETTING = 0x80005002,
            /// <summary>
            /// 安全モジュール動作モード要求
            /// </summary>
            SAFETY_MODULE_MODE_REQUEST = 0x80005100,
            /// <summary>
            /// 安全モジュールパスワード設定状態
            /// </summary>
            SAFETY_MODULE_PW_SETTING_STATUS = 0x80005112,
            /// <summary>
            /// ポジションリセットオプションコマンド
            /// </summary>
            RESET_OPTION_COMMAND = 0x80005114
        }
        /// <summary>
        /// サーボパック設定値
        /// </summary>
        private enum ServoPackSettingValue : uint
        {
            /// <summary>
            /// 通常モード
            /// </summary>
            NORMAL_MODE = 0x0000,
            /// <summary>
            /// アクセスモード
            /// </summary>
            ACCESS_MODE = 0x1040,
            /// <summary>
            /// リセットモード
            /// </summary>
            RESET_MODE = 0x1045,
            /// <summary>
            /// 設定実行(外部からの書込はこの一回のみ)
            /// </summary>
            SETTING_RUN = 0x01
        }
        /// <summary>
        /// サーボパックパスワード設定状態
        /// </summary>
        private enum ServoPackPasswordSettingStatus : ushort
        {
            /// <summary>
            /// 認証中
            /// </summary>
            RUNNING = 0x00,
            /// <summary>
            /// 認証OK
            /// </summary>
            COMPLETE = 0x01,
            /// <summary>
            /// 認証NG
            /// </summary>
            ERROR = 0x07
        }

        /// <summary>
        /// ポジションリセットウインドウモデル
        /// </summary>
        /// <param name="container">UnityContainer</param>
        /// <param name="componentId">選択コンポーネントID</param>
        public ResetPositionWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();

            // The component is looked up once, and casting its axis index to ushort keeps only the
            // low 16 bits.
            uint axisIndex = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)axisIndex;
        }

        /// <summary>
        /// ServoPackポジションリセット実行
        /// </summary>
        /// <param name="mode">モード</param>
        /// <returns>結果(true:正常終了、false:異常終了)</returns>
        public bool ExecuteServoPackResetPosition(uint mode)
        {
            // The steps run in a fixed order: RESET_MODE into the mode register, the caller's mode
            // into RESET_OPTION_COMMAND, then SETTING_RUN into OPERATION_SETTING. Any non-zero
            // result from YeCommandSetDataIF counts as failure.
            uint res = 0;

            //モード設定：リセットモード
            res = _FunctionServo.YeCommandSetDataIF(
                _AxisNumber,
                (uint)ServoPackAddress.MODE_SETTING,
                2,
                (uint)ServoPackSettingValue.RESET_MODE,
                PRIORITY);
            // If entering reset mode fails, nothing else has been written, so no restore write
            // follows.
            if (res != 0)
            {
                string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_MODE_FAILURE");
                string title = _ApplicationInfoService.GetApplicationTitle();
                // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //ポジションリセットオプションコマンド設定
            res = _FunctionServo.YeCommandSetDataIF(
                _AxisNumber,
                (uint)ServoPackAddress.RESET_OPTION_COMMAND,
                2,
                mode,
                PRIORITY);
            // Once reset mode was entered, a later failure first writes NORMAL_MODE back and then
            // reports the error. The result of that restore write is not checked.
            if (res != 0)
            {
                _FunctionServo.YeCommandSetDataIF(
                    _AxisNumber,
                    (uint)ServoPackAddress.MODE_SETTING,
                    2,
                    (uint)ServoPackSettingValue.NORMAL_MODE,
                    PRIORITY);
                string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                string title = _ApplicationInfoService.GetApplicationTitle();
                // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //設定実行
            res = _FunctionServo.YeCommandSetDataIF(
                _AxisNumber,
                (uint)ServoPackAddress.OPERATION_SETTING,
                2,
                (uint)ServoPackSettingValue.SETTING_RUN,
                PRIORITY);
            // Same restore-and-report path as for the option command, with the same message key.
            if (res != 0)
            {
                _FunctionServo.YeCommandSetDataIF(
                    _AxisNumber,
                    (uint)ServoPackAddress.MODE_SETTING,
                    2,
                    (uint)ServoPackSettingValue.NORMAL_MODE,
                    PRIORITY);
                string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                string title = _ApplicationInfoService.GetApplicationTitle();
                // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // True means only that all three writes were accepted; GetPositionResetSettingResult
            // is what checks whether the pack returned to normal mode.
            return true;
        }

        /// <summary>
        /// サーボパックパスワード設定
        /// </summary>
        /// <param name="settingPassword">パスワード</param>
        /// <returns>結果(true:正常終了、false:異常終了)</returns>
        public bool SetServoPackPassword(int settingPassword)
        {
            // Each write runs only if the previous one returned 0, and result becomes true only
            // when all three succeed.
            bool result = false;
            uint res = 0;

            //サーボパックモード設定(0x1040)
            res = _FunctionServo.YeCommandSetDataIF(
                _AxisNumber,
                (uint)ServoPackAddress.MODE_SETTING,
                2,
                (uint)ServoPackSettingValue.ACCESS_MODE,
                PRIORITY);
            // Access mode was accepted. The password goes next to SAFETY_MODULE_MODE_REQUEST, cast
            // to uint, so a negative int wraps to a large value.
            if (res == 0)
            {
                //安全モジュール動作モード要求(0x80005100)
                res = _FunctionServo.YeCommandSetDataIF(
                    _AxisNumber,
                    (uint)ServoPackAddress.SAFETY_MODULE_MODE_REQUEST,
                    2,
                    (uint)settingPassword,
                    PRIORITY);
                if (res == 0)
                {
                    //動作設定(0x0001)
                    res = _FunctionServo.YeCommandSetDataIF(
                        _AxisNumber,
                        (uint)ServoPackAddress.OPERATION_SETTING,
                        2,
                        (uint)ServoPackSettingValue.SETTING_RUN,
                        PRIORITY);
                    // A failed run trigger shows the operation-failure message, as a failed
                    // password write does. Only a failed mode change uses the mode-failure key.
                    if (res == 0)
                    {
                        result = true;
                    }
                    else
                    {
                        //Error
                        string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                        string title = _ApplicationInfoService.GetApplicationTitle();
                        // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    //Error
                    string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_FAILURE");
                    string title = _ApplicationInfoService.GetApplicationTitle();
                    // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                //Error
                string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_POSITION_RESET_OPERATION_MODE_FAILURE");
                string title = _ApplicationInfoService.GetApplicationTitle();
                // サーボパックからの応答が規定時間を超過した場合にエラーを表示する。
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // False after any failure, with a message box already shown.
            return result;
        }

        /// <summary>
        /// サーボパックパスワード設定結果取得
        /// </summary>
        /// <returns>結果(true:正常、false:異常)</returns>
        public bool GetServoPackPasswordSettingResult()
        {
            // Two-byte buffer filled by each read of the password status register.
            byte[] result = new byte[2];
            bool setResult = false;

            uint res = 0;
            bool processFlg = false;
            short proc_cnt = 0;
            // 50回（5秒）
            int TIMEOUT = 50;

            // Each pass sleeps 100 ms and then reads, so the calling thread is blocked for the
            // whole wait.
            while (processFlg == false)
            {
                Thread.Sleep(100);

                res = _FunctionServo.YeCommandGetDataIF(
                    _AxisNumber,
                    (uint)ServoPackAddress.SAFETY_MODULE_PW_SETTING_STATUS,
                    2,
                    ref result);
                // A failed read ends polling at once with false.
                if (res != 0)
                {
                    // アドレスエラー
                    break;
                }

                // The two bytes are read in the platform's byte order. COMPLETE gives true, ERROR
                // stops with false, and RUNNING or any other value keeps polling.
                switch (BitConverter.ToUInt16(result, 0))
                {
                    case (ushort)ServoPackPasswordSettingStatus.COMPLETE:
                        setResult = true;
                        processFlg = true;
                        break;
                    case (ushort)ServoPackPasswordSettingStatus.ERROR:
                        processFlg = true;
                        break;
                    default:
                        break;
                }

                // proc_cnt counts reads. If no final status has come by the 51st read, about 5.1
                // s, the loop exits and false is returned.
                proc_cnt = ++proc_cnt;
                if (TIMEOUT < proc_cnt)
                {
                    break;
                }
            }
            return setResult;
        }

        /// <summary>
        /// ポジションリセット設定確認
        /// </summary>
        /// <returns>結果(true:正常、false:異常</returns>
        public bool GetPositionResetSettingResult()
        {
            // Same polling scheme as GetServoPackPasswordSettingResult, but it reads the mode
            // register.
            byte[] result = new byte[2];
            bool setResult = false;

            uint res = 0;
            bool processFlg = false;
            short proc_cnt = 0;
            // 50回（5秒）
            int TIMEOUT = 50;

            while (processFlg == false)
            {
                Thread.Sleep(100);

                res = _FunctionServo.YeCommandGetDataIF(
                    _AxisNumber,
                    (uint)ServoPackAddress.MODE_SETTING,
                    2,
                    ref result);
                if (res != 0)
                {
                    // アドレスエラー
                    break;
                }

                // Success means the mode register reads back NORMAL_MODE. Any other value, such as
                // RESET_MODE still being set, keeps polling.
                if (BitConverter.ToUInt16(result, 0) == (ushort)ServoPackSettingValue.NORMAL_MODE)
                {
                    setResult = true;
                    processFlg = true;
                }
                // Stops after the 51st read, about 5.1 s, returning false unless normal mode was
                // seen.
                proc_cnt = ++proc_cnt;
                if (TIMEOUT < proc_cnt)
                {
                    break;
                }
            }
            return setResult;
        }
    }
}

/*
 * Runs a CPU reset of the servo pack on one axis through IFunctionServo. The constructor resolves
 * the services and turns the component ID into the axis number that every call uses.
 * StartServoPackReset writes a mode value and then a run value, showing an error dialog if either
 * write fails. GetServoPackResetResult does not start a reset itself; it only polls the reset
 * status register until the pack reports completion, stop or error, a read fails, or a loop limit
 * is hit.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using System;
using System.Threading;
using System.Windows.Forms;

namespace NorroBex.Modules.SafetyRelated.Models
{
    /// <summary>
    /// CPUリセットWindowモデルクラス
    /// </summary>
    internal class ResetWindowModel
    {
        /// <summary>
        /// コンポーネント(サーボ)
        /// </summary>
        private readonly IComponentService _ComponentService;
        private readonly IFunctionServo _FunctionServo;
        private readonly IResourceService _ResourceService;
        private readonly IApplicationInfoService _ApplicationInfoService;
        private uint _ComponentId;
        /// <summary>
        /// Axis index narrowed to 16 bits for the servo calls.
        /// </summary>
        private ushort _AxisNumber;
        /// <summary>
        /// コンポーネント優先度
        /// </summary>
        private const ushort PRIORITY = 8;

        /// <summary>
        /// Resource base name used to look up the error messages.
        /// </summary>
        private readonly string _ResxName = "NorroBex.Modules.SafetyRelated.Properties.Resources";

        /// <summary>
        /// サーボパック設定アドレス
        /// </summary>
        private enum ServoPackAddress : uint
        {
            MODE_SETTING = 0x80020000,
            OPERATION_SETTING = 0x80020002,
            RESET_COMPLETE_STATUS = 0x80020A0E
        }

        /// <summary>
        /// サーボパック設定値_設定値
        /// </summary>
        private enum ServoPackSettingValue : uint
        {
            RESET_MODE = 0x000010C3,
            SETTING_RUN = 0x00000001
        }

        /// <summary>
        /// サーボパックリセット状態
        /// </summary>
        private enum ServoPackResetStatus : ushort
        {
            /// <summary>
            /// WAITING and RUNNING are not handled in the poll loop, so they keep it going.
            /// </summary>
            WAITING = 0x0000,
            RUNNING = 0x0001,
            COMPLETE = 0x0002,
            STOP = 0x0010,
            ERROR = 0xFFFF
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">IUnityContainer</param>
        public ResetWindowModel(IUnityContainer container, uint componentId)
        {
            _ComponentId = componentId;
            _ComponentService = container.Resolve<IComponentService>();
            _FunctionServo = container.Resolve<IFunctionServo>();
            _ResourceService = container.Resolve<IResourceService>();
            _ApplicationInfoService = container.Resolve<IApplicationInfoService>();
            uint axisNo = _ComponentService.GetComponent(_ComponentId).GetAxisIndex();
            _AxisNumber = (ushort)axisNo;
        }

        /// <summary>
        /// リセット実行
        /// </summary>
        /// <returns>処理結果</returns>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        /// <exception cref="ArgumentException">配列サイズ</exception>
        public bool StartServoPackReset()
        {
            bool result = false;
            uint returnValue = 0;

            // The mode write goes first, and the run write is tried only if it returned 0, which
            // counts as success. Each write is two bytes wide even though the value is passed as a
            // uint.
            returnValue = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoPackAddress.MODE_SETTING, sizeof(UInt16), (uint)ServoPackSettingValue.RESET_MODE, PRIORITY);
            if (returnValue == 0)
            {
                returnValue = _FunctionServo.YeCommandSetDataIF(_AxisNumber, (uint)ServoPackAddress.OPERATION_SETTING, sizeof(UInt16), (uint)ServoPackSettingValue.SETTING_RUN, PRIORITY);
                if (returnValue == 0)
                {
                    result = true;
                }
                else
                {
                    string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_RESET_OPERATION_FAILURE");
                    string caption = _ApplicationInfoService.GetApplicationTitle();
                    // MessageBox.Show is modal, so the caller blocks until the user dismisses the
                    // error.
                    MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                string message = _ResourceService.GetResourceString(_ResxName, "WARNING_ASMX_RESET_OPERATION_MODE_FAILURE");
                string caption = _ApplicationInfoService.GetApplicationTitle();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return result;
        }

        /// <summary>
        /// リセット結果取得
        /// </summary>
        /// <returns>処理結果</returns>
        /// <exception cref="ArgumentException">配列のサイズ</exception>
        /// <exception cref="ArgumentNullException">不正な配列</exception>
        public bool GetServoPackResetResult()
        {
            // Each pass sleeps 100 ms before reading. The loop ends after the 51st read, when
            // loopCnt exceeds timeOutCnt, after about 5.1 s of sleeping; the status is still
            // checked on that last pass.
            byte[] data = new byte[sizeof(UInt16)];
            bool result = false;
            uint returnValue = 0;
            bool isLoop = false;
            short loopCnt = 0;
            int timeOutCnt = 50;

            while (isLoop == false)
            {
                // Thread.Sleep blocks the calling thread, so when this runs on the UI thread the
                // window does not respond while polling.
                Thread.Sleep(100);
                returnValue = _FunctionServo.YeCommandGetDataIF(_AxisNumber, (uint)ServoPackAddress.RESET_COMPLETE_STATUS, sizeof(UInt16), ref data);
                // A failed read returns false at once, without any message.
                if (returnValue != 0)
                {
                    break;
                }

                // The two status bytes are read in the platform's byte order.
                switch (BitConverter.ToUInt16(data, 0))
                {
                    case (ushort)ServoPackResetStatus.COMPLETE:
                        result = true;
                        isLoop = true;
                        break;
                    case (ushort)ServoPackResetStatus.ERROR:
                    // STOP and ERROR end polling with result false.
                    case (ushort)ServoPackResetStatus.STOP:
                        isLoop = true;
                        break;
                    default:
                        break;
                }
                loopCnt = (short)(loopCnt + 1);
                if (timeOutCnt < loopCnt)
                {
                    break;
                }
            }

            return result;
        }
    }
}

/*
 * Status and function-ID enums plus the begin/end pair that brackets SigmaLinkII work across a
 * list of axes. SaveSensorAlloData and SetIOSignalMode are thin wrappers over the class's
 * parameter writers, and each returns false at the first writer that fails. SigmaLinkIIBegin locks
 * each axis and switches its component interface. SigmaLinkIIEnd reverses that per axis: it
 * restores the interface, unlocks the axis and requests function exit. Both loops stop at the
 * first axis whose servo call returns 0, and both return the status of the last axis they
 * processed.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SigmaLinkII.DataItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static NorroBex.Modules.SigmaLinkII.Models.SigmaLinkIIDataModel;

namespace NorroBex.Modules.SigmaLinkII.Models
{
    public partial class SigmaLinkIIDataModel : IDisposable
    {
        #region パブリック列挙型
        #region メニュー状態
        public enum NodeStatusType
        {
            Normal = 0,
            Warning = 10,
            Error = 20
        }
        #endregion

        #region モーダル関数ID
        public enum SigmaLinkII_ID
        {
            MEANING_FUNCID_Operation = 69,
            MEANING_FUNCID_Save = 70,
            MEANING_FUNCID_Connect_num = 71,
            MEANING_FUNCID_Status = 72,
            MEANING_FUNCID_SaveStatus = 73,
            MEANING_FUNCID_ErrorCode = 74,
            MEANING_FUNCID_Com_Node_Alarm = 75,
            MEANING_FUNCID_Node1_address = 76,
            MEANING_FUNCID_Node1_format = 77,
            MEANING_FUNCID_Slv_Address = 78,
            MEANING_FUNCID_Slv_Vendor_Id = 79,
            MEANING_FUNCID_Slv_Product_Id = 80,
            MEANING_FUNCID_Slv_Product_Ver = 81,
            MEANING_FUNCID_Slv_Power_Consumption = 82,
            MEANING_FUNCID_Slv_Format = 83,
            MEANING_FUNCID_Slv_DeviceType = 84,
        }
        #endregion

        #endregion

        #region パブリック関数
        /// <summary>
        /// Input-sequence parameters are written first. The output-sequence write runs only when
        /// IsSequenceOutputEnabled is true, and it is never attempted after the input write fails.
        /// With output disabled, the result depends on the input write alone.
        /// </summary>
        public bool SaveSensorAlloData(uint componentId, ObservableCollection<ItemSensorData> ItemsResData, ObservableCollection<ItemSensorData> ItemsCmdData, ObservableCollection<ItemSequenceData> ItemsSeqInData, ObservableCollection<ItemSequenceData> ItemsSeqOutData)
        {
            if (!SetSeqInputDataPrm(componentId, ItemsResData, ItemsSeqInData))
            {
                return false;
            }
            //シーケンスデータ出力が有効の場合
            if (IsSequenceOutputEnabled)
            {
                if (!SetSeqOutputDataPrm(componentId, ItemsCmdData, ItemsSeqOutData))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns SetUseInputSignal's result unchanged.
        /// </summary>
        public bool SetIOSignalMode(uint componentId, bool useFlg)
        {
            if (!SetUseInputSignal(componentId, useFlg))
            {
                return false;
            }
            return true;
        }

        // SigmaLinkII開始
        public uint SigmaLinkIIBegin(List<uint> list)
        {
            // Starts at 0, so an empty list returns 0 without locking or switching any axis.
            uint funcStatus = 0;

            //関数ロック要求
            foreach (var axisNo in list)
            {
                // The lock is requested before the interface switch. Axes after a break are
                // neither locked nor switched.
                _functionService.FunctionLock(SigmaFuncExecuteID.SigmaLinkII, axisNo);

                //コンポーネントIFを関数起動専用モードにする
                funcStatus = _functionServo.YeSigmaLinkIIBeginIF(axisNo);
                // For the list {1,2,3}, if axis 2 returns 0 the loop exits and axis 3 is
                // untouched; the method returns 0. If no axis returns 0, axis 3's status is
                // returned.
                if (funcStatus == 0)
                {
                    break;
                }
            }
            return funcStatus;
        }

        // SigmaLinkII通常モードに戻す
        public uint SigmaLinkIIEnd(List<uint> list)
        {
            uint funcStatus = 0;
            //サーボ通常動作状態に戻す
            foreach (var axisNo in list)
            {
                // Per axis the order is: restore the interface, unlock, then exit. Unlock and exit
                // run whatever status the restore returned.
                funcStatus = _functionServo.YeSigmaLinkIIEndIF(axisNo);
                //関数ロック解除要求
                _functionService.FunctionUnlock(SigmaFuncExecuteID.SigmaLinkII, axisNo);

                //関数終了要求
                _functionService.FuncExit(SigmaFuncExecuteID.SigmaLinkII, axisNo);

                // The break comes after unlock and exit, so the axis that returned 0 is still
                // released; later axes in the list are not.
                if (funcStatus == 0)
                {
                    break;
                }
            }

            return funcStatus;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases nothing and only sets the flag, so repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        /// <summary>
        /// The class has no finalizer, so GC.SuppressFinalize is not called.
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
        }
        #endregion

    }
}

/*
 * Wraps the servo function interface for multi-tuning, AATEX and advanced tuning 2 work on one
 * axis component. Each public method makes one or more calls on _functionServo. When a call does
 * not return SET_OK, most methods read the last error code with YeGetLastErrorIF, pass it to
 * _errorService.SetError for the component ID, and return false. Batch writes start with
 * YeSetPrmValueBatchIF and then poll YeSetPrmValueBatchCompleteIF until the device reports a
 * finished or failing execute_status. The nibble-switch helpers read a parameter's RAM value,
 * isolate or replace one 4-bit digit, and then either write the value back or compare it.
 */
using System;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;

namespace NorroBex.Modules.Tuning.Models.MultiTuning
{
    /// <summary>
    /// Most methods return true only when the device call returns SET_OK, so on false a caller
    /// reads the reason from the error service. Some lookups return false without recording
    /// anything there.
    /// </summary>
    public class MultiTuningDataModelFunc : IMultiTuningDataModelFunc, IDisposable
    {
        #region Fields

        /// <summary>
        /// 関数呼び出しサービス
        /// </summary>
        private readonly IFunctionService _funcCallService;

        /// <summary>
        /// 関数呼び出しサービス
        /// </summary>
        protected readonly IFunctionServo _functionServo;

        /// <summary>
        /// エラーサービス
        /// </summary>
        private readonly IErrorService _errorService;

        #endregion

        #region Construct / Destruct

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="funcCallServic">FunctionServiceのインスタンス。</param>
        /// <param name="functionServo">FunctionServoのインスタンス。</param>
        /// <param name="errorService">エラーサービス。</param>
        public MultiTuningDataModelFunc(IFunctionService funcCallServic, IFunctionServo functionServo, IErrorService errorService)
        {
            // Stores the injected services as given. A null functionServo is not rejected here; it
            // fails with NullReferenceException on the first method call that uses it.
            this._funcCallService = funcCallServic;
            this._functionServo = functionServo;
            this._errorService = errorService;
        }

        /// <summary>
        /// Aatex中断要求を実行する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネント。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AATExAbort(uint axisCompID)
        {
            // Stays false unless the abort call returns SET_OK. On failure the device's last error
            // code is fetched and recorded against this axis before returning.
            bool ret = false;
            uint errorCode = 0;

            // 関数呼出し
            if (_functionServo.YeAATExAbortIF(axisCompID) != (uint)_Interface.SET_OK)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// AATEX中のパラメータIDリストを取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="num">取得数。</param>
        /// <param name="list">取得リスト。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetAATEXPrmIDList(uint axisCompID, uint num, ref uint[] list)
        {
            // list is passed through by ref, so the device call may fill or replace the array. num
            // tells the call how many IDs to return.
            bool ret = false;
            uint errorCode = 0;

            // 関数呼出し
            if (_functionServo.YeAATExGetPrmIDListIF(axisCompID, num, ref list) != (uint)_Interface.SET_OK)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// サーボオンフラグを取得する
        /// </summary>
        /// <param name="compId">取得対象の軸または電源のコンポーネントID。</param>
        /// <param name="setError">エラー送出の有無。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetServoOn(uint compId, bool setError = true)
        {
            // Returns true only when the call succeeds and flag is exactly 1. A failed call also
            // returns false, so false alone does not separate servo off from a failed query.
            bool ret = false;
            uint flag = 0;
            uint errorCode = 0;

            // パラメータデータ取得
            if (_functionServo.YeGetServoOnIF(compId, ref flag) != (uint)_Interface.SET_OK)
            {
                // With setError false the failure is silent: the last error is neither read nor
                // recorded, and the caller sees only false.
                if (setError)
                {
                    _functionServo.YeGetLastErrorIF(ref errorCode);

                    this._errorService.SetError(compId, errorCode);
                }
                return ret;
            }

            if (flag == 1)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// パラメータ情報を取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネント。</param>
        /// <param name="prmId">パラメータID。</param>
        /// <param name="prmInfo">パラメータ情報。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetPrmInfo(uint axisCompID, uint prmId, ref EvlavanServoPRMINFO prmInfo)
        {
            // The device fills prmInfo by ref. On failure it may be partly written, and the error
            // is recorded against axisCompID.
            bool ret = false;
            uint errorCode = 0;

            // パラメータ情報取得
            if (_functionServo.YeGetPrmInfoIF(axisCompID, prmId, ref prmInfo) != (uint)_Interface.SET_OK)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 指定IDのパラメータ情報を取得する。
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID。</param>
        /// <param name="prmId">取得パラメータ情報のID。</param>
        /// <param name="prmVal">取得したパラメータの値。</param>
        /// <returns>true:成功/false:失敗</returns>
        public bool GetPrmInfoValue(uint uiAxisCompID, uint prmId, ref uint prmVal)
        {
            var ret = false;

            // Reads from the RAM area only. Unlike the other getters, this method records nothing
            // in the error service on failure, so callers such as the availability checks just see
            // false.
            var errorRet = this._functionServo.YeGetPrmValueIF(uiAxisCompID, (ushort)ServoOperationTargetType.RAM, prmId, ref prmVal);
            if (errorRet == (uint)_Interface.SET_OK)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// パラメータ値を一括で取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="funcid">処理対象の機能ID。</param>
        /// <param name="target">操作対象領域。</param>
        /// <param name="mode">操作モード。</param>
        /// <param name="num">取得するパラメータIDの数。</param>
        /// <param name="idList">機器側で取得する元ファームのパラメータIDリストのポインタ。工具発行は値をセットしボード側の参照用とする。</param>
        /// <param name="ptrParamIDList">機器側のパラメータIDリストを読み込むためのポインタ。工具側発行時は0。</param>
        /// <param name="ptrValueList">機器側のValueリストを読み込むためのポインタ。工具側発行時は0。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetPrmValueBatch(uint axisCompID, ushort funcid, ushort target, ushort mode, ushort num, ref uint[] idList, ref IntPtr ptrParamIDList, ref IntPtr ptrValueList)
        {
            // Starts a batch read. The two pointers come back by ref and are the inputs that
            // GetPrmValueBatchCopy later needs, while GetPrmValueBatchComplete reports progress
            // for the same function ID.
            var ret = false;
            uint errorCode = 0;

            // パラメータデータ取得
            if (_functionServo.YeGetPrmValueBatchIF(axisCompID, funcid, target, mode, num, ref idList, ref ptrParamIDList, ref ptrValueList) != (uint)_Interface.SET_OK)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// パラメータの一括取得処理状態を確認する
        /// </summary>
        /// <param name="accessId">現在の処理状態を知りたいコンポーネントID。</param>
        /// <param name="funcid">現在の処理状態を知りたい機能ID。</param>
        /// <param name="status">機器側の処理状態。</param>
        /// <param name="totalnum">取得したパラメータ数。Read/Configure機能に有効。</param>
        /// <returns>成功：1、失敗：2</returns>
        public long GetPrmValueBatchComplete(uint accessId, ushort funcid, ref EvlavanServoMONITOR_STATUS status, ref ushort totalnum)
        {
            // Uses numeric codes rather than bool. The result starts at 1 for success and becomes
            // 2 on failure, so callers must compare against 1 and not treat any nonzero value as
            // success.
            long ret = 1;
            uint errorCode = 0;

            // パラメータデータ取得
            if (_functionServo.YeGetPrmValueBatchCompleteIF(accessId, funcid, ref status, ref totalnum) != (uint)_Interface.SET_OK)
            {
                ret = 2;

                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(accessId, errorCode);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// パラメータ値を一括で取得の結果を、ポインタ参照でなく現在の値で取得する。
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID。</param>
        /// <param name="ptrParamIDList">機器側のパラメータIDリストを読み込むためのポインタ。工具側発行時は0。</param>
        /// <param name="ptrValueList">機器側のValueリストを読み込むためのポインタ。工具側発行時は0。</param>
        /// <param name="valueList">取得した値のリスト。</param>
        /// <returns>true:成功/false:失敗</returns>
        public bool GetPrmValueBatchCopy(uint uiAxisCompID, IntPtr ptrParamIDList, IntPtr ptrValueList, ref EvlavanServoPRMVALUEINFO[] valueList)
        {
            var ret = false;
            uint errorCode = 0;

            // Turns the device-side lists addressed by the two pointers from GetPrmValueBatch into
            // the managed valueList. uiAxisCompID is used only to attribute an error.
            if (_functionServo.YeGetPrmValueBatchCopyIF(ptrParamIDList, ptrValueList, ref valueList) != 0)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(uiAxisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// AaTEXを反映して終了
        /// </summary>
        /// <param name="axisCompID"></param>
        /// <param name="save"></param>
        /// <returns>成功：true、失敗：0</returns>
        public bool AATExSaveAndCompleteIF(uint axisCompID, ushort save = 1)
        {
            // save defaults to 1. The batch-writing ReturnParamValue calls this with 0. On failure
            // the error is recorded against axisCompID.
            bool ret = false;
            uint errorCode = 0;

            // 設定書込を関数を使用して実行
            if (this._functionServo.YeAATExSaveAndCompleteIF(axisCompID, save) != (uint)_Interface.SET_OK)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// MPToolのパラメータ一括処理接続
        /// </summary>
        /// <param name="axisCompID">調整対象の軸コンポーネントID</param>
        /// <returns>成功：true、失敗：0</returns>
        public bool ConnectMPWriteAutoParam(uint axisCompID)
        {
            // Takes only the axis ID. Any nonzero return from the device call counts as failure
            // and is recorded.
            bool ret = false;
            uint errorCode = 0;

            // Yvjファイル指定なしのため別関数
            if (this._functionServo.YeConnectMPWriteAutoParamIF(axisCompID) != 0)
            {
                _functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// サーボにマルチチューニングパラメータ本値を書き込み
        /// </summary>
        /// <param name="uiAxisCompID">書き込むパラメータを持つ軸コンポーネントのID</param>
        /// <param name="IC">サーボアンプに書きこむデータ構造体</param>
        /// <param name="blReturnPrmType">バックアップ/リストア用</param>
        /// <param name="funcId">書き込み先の機能ID</param>
        /// <param name="Mode">マルチチューニング動作モード</param>
        /// <param name="IsDirectiveInput">指定入力有無</param>
        /// <returns>成功：true、失敗：0</returns>
        public bool ReturnParamValue(uint uiAxisCompID, ItemCom IC, bool blReturnPrmType, ushort funcId, MultiTuningMode Mode, bool IsDirectiveInput)
        {
            // Builds a value list from the saved old_data. It uses the old parameter list when
            // m_AutoAjustInitSetting is set and the current list otherwise, then passes the list
            // and the matching ID list to the overload below. Example: flag false and m_prmNum 3
            // give three records whose lValue come from m_SvPacPrmList[0..2].old_data, written
            // with m_PrmIdList.
            bool ret = false;
            EvlavanServoPRMVALUEINFO[] tmpvaluelist = null;

            if (IC.m_AutoAjustInitSetting)
            {
                tmpvaluelist = new EvlavanServoPRMVALUEINFO[IC.m_OldprmNum];
                for (var i = 0; i < IC.m_OldprmNum; i++)
                {
                    tmpvaluelist[i] = new EvlavanServoPRMVALUEINFO();
                    // Only lValue is set. The other fields of each record keep the defaults of a
                    // new EvlavanServoPRMVALUEINFO.
                    tmpvaluelist[i].lValue = (uint)IC.m_OldSvPacPrmList[i].old_data;
                }
            }
            else
            {
                tmpvaluelist = new EvlavanServoPRMVALUEINFO[IC.m_prmNum];
                for (var i = 0; i < IC.m_prmNum; i++)
                {
                    tmpvaluelist[i] = new EvlavanServoPRMVALUEINFO();
                    tmpvaluelist[i].lValue = (uint)IC.m_SvPacPrmList[i].old_data;
                }
            }

            if (IC.m_AutoAjustInitSetting)
            {
                // The count is cast to ushort, so a count above 65535 wraps (65537 becomes 1). The
                // value array and ID list must hold at least that many entries.
                if (this.ReturnParamValue(uiAxisCompID, tmpvaluelist, (ushort)IC.m_OldprmNum, IC.m_OldPrmIdList, funcId, blReturnPrmType, Mode, IsDirectiveInput))
                {
                    ret = true;
                }
            }
            else
            {
                if (this.ReturnParamValue(uiAxisCompID, tmpvaluelist, (ushort)IC.m_prmNum, IC.m_PrmIdList, funcId, blReturnPrmType, Mode, IsDirectiveInput))
                {
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// サーボにマルチチューニングパラメータ本値を書き込み
        /// </summary>
        /// <param name="uiAxisCompID">書き込むパラメータを持つ軸コンポーネントのID</param>
        /// <param name="paramInfo">本値を格納しているパラメータリスト変数</param>
        /// <param name="PrmNum">パラメータ数</param>
        /// <param name="PrmIdList">パラメータID</param>
        /// <param name="funcId">書き込み先の機能ID</param>
        /// <param name="blReturnPrmType">書き込みのタイプを変更するか</param>
        /// <param name="Mode">マルチチューニング動作モード</param>
        /// <param name="IsDirectiveInput">指定入力有無</param>
        /// <returns>成功：true、失敗：0</returns>
        public bool ReturnParamValue(uint uiAxisCompID, EvlavanServoPRMVALUEINFO[] paramInfo, ushort PrmNum, uint[] PrmIdList, ushort funcId, bool blReturnPrmType, MultiTuningMode Mode, bool IsDirectiveInput)
        {
            // Optionally finalizes a running AATEX or advanced tuning 2 session, then writes
            // PrmNum values to RAM through the batch API and polls until the device reports
            // completion. With blReturnPrmType true the finalizing step is skipped and only the
            // write and polling run.
            bool ret = false;
            ushort tmpPrmNum = 0;
            uint errorCode = 0;

            IntPtr ptrParamIDList = new IntPtr();
            IntPtr ptrValueList = new IntPtr();
            bool errorFlg = false;
            ushort totalNum = 0;
            ushort completeTarget = 0;

            EvlavanServoMONITOR_STATUS status = new EvlavanServoMONITOR_STATUS();

            // 再接続以外の場合のみ処理を行う
            if (blReturnPrmType == false)
            {
                // 書き込むパラメータの中にAATEXが含まれていた場合、保存前に通信でイレースを実施。
                if (funcId == 36212)
                {
                    // For this function ID the save-and-complete step runs only when Mode is
                    // nonzero or a directive input is set. Otherwise the write goes ahead
                    // directly.
                    if (((uint)Mode != 0) || (IsDirectiveInput))
                    {
                        // tmpPrmNum is still 0 here, so the save argument passed is 0, not the
                        // default 1.
                        if (!this.AATExSaveAndCompleteIF(uiAxisCompID, tmpPrmNum))
                        {
                            this._functionServo.YeGetLastErrorIF(ref errorCode);

                            this._errorService.SetError(uiAxisCompID, errorCode);
                            return ret;
                        }
                    }
                }
                else if (funcId == 36205)
                {
                    // For this function ID the advanced tuning 2 save-and-complete step runs
                    // regardless of Mode, also with save 0.
                    if (!this.AdvTune2SaveAndCompleteIF(uiAxisCompID, tmpPrmNum))
                    {
                        this._functionServo.YeGetLastErrorIF(ref errorCode);

                        this._errorService.SetError(uiAxisCompID, errorCode);
                        return ret;
                    }
                }
            }

            // パラメータ値書込
            if (this._functionServo.YeSetPrmValueBatchIF(
                uiAxisCompID, funcId, (ushort)ServoOperationTargetType.RAM,
                0, PrmNum, ref PrmIdList,
                ref paramInfo, ref ptrParamIDList, ref ptrValueList) != (uint)_Interface.SET_OK)
            {
                // If the batch write fails to start, the error is recorded and the method returns
                // before any polling.
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(uiAxisCompID, errorCode);
                return ret;
            }

            // 実行状態確認 応答待ち
            while (true)
            {
                // A new status object is created before each query, so every round reads a record
                // written only by that query.
                status = null;
                status = new EvlavanServoMONITOR_STATUS();

                if (this._functionServo.YeSetPrmValueBatchCompleteIF(
                    uiAxisCompID, funcId, ref status,
                    ref totalNum, ref completeTarget) != (uint)_Interface.SET_OK)
                {
                    errorFlg = true;
                    this._functionServo.YeGetLastErrorIF(ref errorCode);

                    this._errorService.SetError(uiAxisCompID, errorCode);
                    break;
                }

                // execute_status 0 or 1 keeps polling, and 2 ends with success. Any other value is
                // reported through SetCommStatusError, cast to ExcutiveStatus. The loop exits only
                // on one of these outcomes or on a failed query.
                if (status.execute_status == 0 || status.execute_status == 1)
                {
                    continue;
                }
                else if (status.execute_status == 2)
                {
                    break;
                }
                else
                {
                    errorFlg = true;
                    this._errorService.SetCommStatusError(uiAxisCompID, (Infrastructure.Interfaces.ExcutiveStatus)status.execute_status);

                    break;
                }
            }

            // A failing status query or a reported device status above 2 turns the result to false at this point.
            if (errorFlg == false)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 本書込 / 試運転用処理の取得
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="funcID">起動する機能ID</param>
        /// <param name="type">機能種別</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetFuncType(uint axisCompID, uint funcID, ref ushort type)
        {
            // On success, type holds the function category that the device returned for funcID.
            bool ret = false;
            uint errorCode = 0;

            // 関数呼出し
            if (this._functionServo.YeGetFuncTypeIF(axisCompID, funcID, ref type) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// AATEXを実行する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="status">ステータス</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AATExExecute(uint axisCompID, ref uint status)
        {
            // The device writes status by ref. The return value reflects only the call's return
            // code.
            bool ret = false;
            uint errorCode = 0;

            if (this._functionServo.YeAATExExecuteIF(axisCompID, ref status) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// MTuneの実行結果を取得し、実行を完了させる
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="status">実行結果</param>
        /// <param name="notch_status">機器で実判別した共振挙動フラグ格納配列</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AATExExecuteCompleteIF(uint axisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status)
        {
            // status and notch_status are both passed by ref and written by the device call. The
            // failure path records the error against axisCompID.
            bool ret = false;
            uint errorCode = 0;

            if (this._functionServo.YeAATExExecuteCompleteIF(axisCompID, ref status, ref notch_status) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// チューニングモード設定ビット指定が対象軸にて可能かを返す
        /// </summary>
        /// <param name="axisComponentID"></param>
        /// <returns>対象軸においてチューニングモード設定が可能か</returns>
        public bool CanSetTuningMode(uint axisComponentID)
        {
            // Only the success of the register address lookup matters. registerAddress itself is
            // discarded, and a failed lookup is not reported to the error service.
            uint registerAddress = 0;
            if ((uint)_Interface.SET_OK != this._functionServo.YeGetRegisterAddressFromFuncIDIF(axisComponentID, (uint)ServoRegisters.ConfigurationSwitchValue, ref registerAddress))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// マルチチューニング設定を登録する
        /// </summary>
        /// <param name="uiAxisCompID"></param>
        /// <param name="mode"></param>
        /// <returns>成功：true、失敗：false</returns>
        public bool SetMultiTuningSetting(uint uiAxisCompID, MultiTuningMode mode)
        {
            bool ret = false;
            var errorCode = (uint)0;
            var multiTuningModeValue = (uint)0;

            // Maps Pattern1 to 1 and Pattern2 to 2. Every other mode, Pattern3 included, writes 0.
            switch (mode)
            {
                case MultiTuningMode.Pattern1:
                    multiTuningModeValue = 1;
                    break;
                case MultiTuningMode.Pattern2:
                    multiTuningModeValue = 2;
                    break;
                default:
                    multiTuningModeValue = 0;
                    break;
            }

            // 動作モードプログラムスイッチのビット0-1 に値を設定する
            // Note: 切り替える際はドライバの不揮発性メモリへの書込が必要なため、uwRegisterAddress値は必ずRAMのアドレスにする事
            if (this._functionServo.YeSetRegisterDataFromFuncIDIF(uiAxisCompID, (uint)ServoRegisters.ConfigurationSwitchValue, multiTuningModeValue) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(uiAxisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// モデル追従機能の設定を行う
        /// <remarks>モデル追従機能はチューニングモードの「有効」「無効」の設定はありません</remarks>
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="usValue">設定値</param>
        public bool SetModelFollowPrmValue(uint uiAxisCompID, ushort usValue)
        {
            // Read-modify-write of one nibble. It finds the parameter and digit behind nibble
            // switch 191, reads that parameter's RAM value, replaces the digit with usValue and
            // writes the result back to RAM. The lookup and read failures return false without
            // recording an error; only a failed final write is recorded.
            var errorCode = (uint)0;
            var nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();

            // サーボインデックスの稼働条件1
            nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, 191, ref nibbleSwitchInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            var prmInfo = new EvlavanServoPRMINFO();
            // The read below uses prmInfo.id from this lookup, while the write uses
            // nibbleSwitchInfo.prm_id.
            if (this._functionServo.YeGetPrmInfoIF(uiAxisCompID, nibbleSwitchInfo.prm_id, ref prmInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            uint inputValue = 0;
            if (this._functionServo.YeGetPrmValueIF(uiAxisCompID, (ushort)ServoOperationTargetType.RAM, prmInfo.id, ref inputValue) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            int value = (int)(inputValue);
            // Clears the 4 bits at the chosen digit. Because the mask is built from 0xFFFF, it
            // also clears everything above bit 15. Example: digit 2 and inputValue 0x1234 give
            // mask 0xF0FF and value 0x1034.
            value &= 0xFFFF ^ (0x000F << (nibbleSwitchInfo.digit * 4));
            // usValue is not masked to 4 bits, so a value above 15 also sets bits in the next
            // higher digits. Continuing the example, usValue 5 gives 0x1534.
            value |= (usValue << (nibbleSwitchInfo.digit * 4));

            if (this._functionServo.YeSetPrmValueIF(uiAxisCompID, (ushort)ServoOperationTargetType.RAM, nibbleSwitchInfo.prm_id, (uint)(value)) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(uiAxisCompID, errorCode);
                return false;
            }

            return true;
        }

        /// <summary>
        /// モデル追従機能の設定を行う
        /// <remarks>モデル追従機能はチューニングモードの「モデル追従制御タイプ」PrmValueのみ設定</remarks>
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="usValue">設定値</param>
        public bool SetModelFollowingControlTypePrmValue(uint uiAxisCompID, ushort usValue)
        {
            // Same read-modify-write as SetModelFollowPrmValue, but for nibble switch 511. The
            // error code is fetched and recorded only when the final write fails.
            var nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, 511, ref nibbleSwitchInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            var prmInfo = new EvlavanServoPRMINFO();
            if (this._functionServo.YeGetPrmInfoIF(uiAxisCompID, nibbleSwitchInfo.prm_id, ref prmInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            uint inputValue = 0;
            if (this._functionServo.YeGetPrmValueIF(uiAxisCompID, (ushort)ServoOperationTargetType.RAM, prmInfo.id, ref inputValue) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            // Example: digit 0, inputValue 0x0021 and usValue 3 give mask 0xFFF0, then 0x0020,
            // then 0x0023 after the OR.
            int value = (int)(inputValue);
            value &= 0xFFFF ^ (0x000F << (nibbleSwitchInfo.digit * 4));
            value |= (usValue << (nibbleSwitchInfo.digit * 4));

            if (this._functionServo.YeSetPrmValueIF(uiAxisCompID, (ushort)ServoOperationTargetType.RAM, nibbleSwitchInfo.prm_id, (uint)(value)) != (uint)_Interface.SET_OK)
            {
                uint errorCode = 0;
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(uiAxisCompID, errorCode);
                return false;
            }

            return true;
        }

        /// <summary>
        /// サーボにパラメータ本値を書き込みマルチチューニングパラメータ初期値退避
        /// </summary>
        /// <param name="axisCompID">書き込むパラメータを待つ軸コンポーネントのID</param>
        /// <param name="paramInfo">本値を格納しているパラメータリスト変数</param>
        /// <param name="prmNum">パラメータ数</param>
        /// <param name="prmIdList">本値を格納しているパラメータIDリスト変数</param>
        /// <param name="funcId">書き込み先の機能ID</param>
        /// <param name="target">操作対象領域</param>
        /// <returns>成功：true、失敗：0</returns>
        public bool WriteServoValue(uint axisCompID, EvlavanServoPRMVALUEINFO[] paramInfo, ushort prmNum, uint[] prmIdList, ushort funcId, ushort target)
        {
            // Same batch write and completion polling as the second ReturnParamValue overload, but
            // with no save-and-complete step. It writes to the caller's target area in operation
            // mode 0.
            var ret = false;
            uint errorCode = 0;

            const int modeData = 0;                        // 操作モード
            var ptrParamIDList = new IntPtr();
            var ptrValueList = new IntPtr();
            var errorFlg = false;
            ushort totalNum = 0;

            EvlavanServoMONITOR_STATUS status = new EvlavanServoMONITOR_STATUS();

            // パラメータ値書込
            if (this._functionServo.YeSetPrmValueBatchIF(
                axisCompID, funcId, target,
                modeData, prmNum, ref prmIdList,
                ref paramInfo, ref ptrParamIDList, ref ptrValueList) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            // 実行状態確認 応答待ち
            while (true)
            {
                status = null;
                status = new EvlavanServoMONITOR_STATUS();

                // target is passed by ref here, so each later round passes whatever the previous
                // completion query wrote into this local copy.
                if (this._functionServo.YeSetPrmValueBatchCompleteIF(
                    axisCompID, funcId, ref status,
                    ref totalNum, ref target) != (uint)_Interface.SET_OK)
                {
                    errorFlg = true;
                    this._functionServo.YeGetLastErrorIF(ref errorCode);

                    this._errorService.SetError(axisCompID, errorCode);
                    break;
                }

                // 0 or 1 keeps polling, and 2 is success. Any other status is recorded as a
                // communication status error and makes the method return false.
                if (status.execute_status == 0 || status.execute_status == 1)
                {
                    continue;
                }
                else if (status.execute_status == 2)
                {
                    break;
                }
                else
                {
                    errorFlg = true;
                    this._errorService.SetCommStatusError(axisCompID, (Infrastructure.Interfaces.ExcutiveStatus)status.execute_status);

                    break;
                }
            }

            if (errorFlg == false)
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// マルチチューニング動作状態を取得する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="getVal">取得結果</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetMultiTuningStatus(uint axisCompID, ref uint getVal)
        {
            bool ret = false;
            uint errorCode = 0;

            // Reads the integrated tuning status register by function ID. getVal is written only
            // through the device call.
            uint strAdd = (uint)ServoRegisters.IntegratedMTuningStatus;

            if (this._functionServo.YeGetRegisterDataFromFuncIDIF(axisCompID, strAdd, ref getVal) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 機能４専用サーボON
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="Monitor">処理結果</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTuneServoOn(uint axisCompID, ref uint Monitor)
        {
            bool ret = false;
            // Monitor serves two purposes. It receives the servo-on result, and on failure it is
            // overwritten with the last error code, so after a false return it holds the error
            // code.
            if (this._functionServo.YeAdvTune2ServoOnIF(axisCompID, ref Monitor) != (int)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);

                this._errorService.SetError(axisCompID, Monitor);
                return ret;
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// 機能４専用サーボOFF
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID</param>
        /// <param name="Monitor">処理結果</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTune2ServoOff(uint axisCompID, ref uint Monitor)
        {
            bool ret = false;

            // As with servo on, a failure replaces Monitor's content with the last error code
            // before recording it.
            if (this._functionServo.YeAdvTune2ServoOffIF(axisCompID, ref Monitor) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref Monitor);

                this._errorService.SetError(axisCompID, Monitor);
                return ret;
            }

            ret = true;

            return ret;
        }

        /// <summary>
        /// アドバンスト２自動調整を実行する
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="move_setting">動作指令値</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTune2Execute(uint axisCompID, uint move_setting)
        {
            bool ret = false;
            uint errorCode = 0;

            // move_setting is forwarded unchanged as the motion command value for the tuning run.
            if (this._functionServo.YeAdvTune2ExecuteIF(axisCompID, move_setting) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 機能4専用実行結果取得
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントを指定</param>
        /// <param name="status">実行結果情報を受け取る</param>
        /// <param name="notch_status">判定したノッチフィルタの挙動を受け取る。配列はプログラムの確保が必要</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTune2ExecuteComplete(uint axisCompID, ref EvlavanServoMONITOR_STATUS status, ref ushort[] notch_status)
        {
            bool ret = false;
            uint errorCode = 0;

            // status and notch_status come back by ref from the device. A failure is recorded
            // against axisCompID.
            if (this._functionServo.YeAdvTune2ExecuteCompleteIF(axisCompID, ref status, ref notch_status) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        ///機能4専用中断
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTune2Abort(uint axisCompID)
        {
            bool ret = false;
            uint errorCode = 0;

            // 関数呼出し
            if (this._functionServo.YeAdvTune2AbortIF(axisCompID) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 機能4専用対象パラメータID取得
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="tuneLv">換装レベル</param>
        /// <param name="list">取得リスト。レイテンシは機能4専用設定で固定しているため取得しない</param>
        /// <returns>成功：true、失敗：false</returns>
        public bool GetAdvTunePrmIDList(uint axisCompID, uint tuneLv, ref uint[] list)
        {
            bool ret = false;
            uint errorCode = 0;

            // 関数呼出し
            if (this._functionServo.YeAdvTune2GetPrmIDListIF(axisCompID, tuneLv, ref list) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 機能4専用データ反映！
        /// </summary>
        /// <param name="axisCompID">軸コンポーネントID。</param>
        /// <param name="save"></param>
        /// <returns>成功：true、失敗：false</returns>
        public bool AdvTune2SaveAndCompleteIF(uint axisCompID, ushort save = 1)
        {
            // save defaults to 1. ReturnParamValue passes 0 when it finalizes an advanced tuning 2
            // session before a batch write.
            bool ret = false;
            uint errorCode = 0;

            // 設定書込を関数を使用して実行
            if (this._functionServo.YeAdvTune2SaveAndCompleteIF(axisCompID, save) != (uint)_Interface.SET_OK)
            {
                this._functionServo.YeGetLastErrorIF(ref errorCode);

                this._errorService.SetError(axisCompID, errorCode);
                return ret;
            }

            ret = true;
            return ret;
        }

        /// <summary>
        /// 共振機能の設定可能状態を取得する
        /// </summary>
        /// <param name="uiAxisCompID">軸コンポーネントID</param>
        /// <param name="isNotch">ノッチフィルタの設定可能状態</param>
        /// <param name="isTypeADamping">タイプA制振の設定可能状態</param>
        /// <param name="isVibSuppression">微小振動抑制制御の設定可能状態</param>
        public void GetAvailabilityVibrationDetection(uint uiAxisCompID, ref bool isNotch, ref bool isTypeADamping, ref bool isVibSuppression)
        {
            // Each flag is computed on its own. A failed device call inside a check yields false
            // for that flag only, and nothing is recorded in the error service.
            isNotch = this.GetAvailabilityNotch(uiAxisCompID);
            isTypeADamping = this.GetAvailabilityTypeADamping(uiAxisCompID);
            isVibSuppression = this.GetAvailabilityVibSuppression(uiAxisCompID);
        }

        /// <summary>
        /// ノッチフィルタが使用可能であるかどうか
        /// </summary>
        /// <param name="uiAxisCompID"></param>
        /// <returns></returns>
        private bool GetAvailabilityNotch(uint uiAxisCompID)
        {
            // サーボインデックスの動作条件2 取得
            var nibbleSwitchInfo2 = new EvlavanServoNIBBLEPRM_INFO();
            // Looks up two nibble switches. Notch filtering counts as available if the digit of
            // either switch equals its expected value.
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, (ushort)(ServoRegisters.OpeConditionSetting2), ref nibbleSwitchInfo2) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            // サーボインデックスの動作条件3 取得
            var nibbleSwitchInfo3 = new EvlavanServoNIBBLEPRM_INFO();
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, (ushort)(ServoRegisters.OpeConditionSetting3), ref nibbleSwitchInfo3) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            uint val2 = 0;
            if (!this.GetPrmInfoValue(uiAxisCompID, nibbleSwitchInfo2.prm_id, ref val2))
            {
                return false;
            }

            uint val3 = 0;
            // When both switches live in the same parameter, the RAM value is read once and
            // reused.
            if (nibbleSwitchInfo2.prm_id == nibbleSwitchInfo3.prm_id)
            {
                val3 = val2;
            }
            else
            {
                // The result of this read is not checked. If it fails, val3 stays 0 and its nibble
                // is compared as 0.
                this.GetPrmInfoValue(uiAxisCompID, nibbleSwitchInfo3.prm_id, ref val3);
            }

            // Example: digit 1, value 3 and val2 0x0031 give (0x0031 >> 4) & 0xF = 3, a match, so
            // the result is true whatever the second switch holds.
            if (((val2 >> (nibbleSwitchInfo2.digit * 4)) & 0xf) == nibbleSwitchInfo2.value ||
                ((val3 >> (nibbleSwitchInfo3.digit * 4)) & 0xf) == nibbleSwitchInfo3.value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// タイプA制振が使用可能であるかどうか
        /// </summary>
        /// <param name="uiAxisCompID"></param>
        /// <returns></returns>
        private bool GetAvailabilityTypeADamping(uint uiAxisCompID)
        {
            // サーボインデックスの振動抑制機能 取得
            var nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, (ushort)(ServoRegisters.OpeConditionSetting101), ref nibbleSwitchInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            uint val = 0;
            if (!this.GetPrmInfoValue(uiAxisCompID, nibbleSwitchInfo.prm_id, ref val))
            {
                return false;
            }

            // Example: digit 0, value 2 and val 0x0102 give 0x0102 & 0xF = 2, a match, so the
            // result is true.
            if (((val >> (nibbleSwitchInfo.digit * 4)) & 0xf) == nibbleSwitchInfo.value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 微小抑制制振が使用可能であるかどうか
        /// </summary>
        /// <param name="uiAxisCompID"></param>
        /// <returns></returns>
        private bool GetAvailabilityVibSuppression(uint uiAxisCompID)
        {
            // サーボインデックスの位置制御PI/IP制御切替条件 取得
            var nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            if (this._functionServo.YeGetNibbleSwitchInfoIF(uiAxisCompID, (ushort)(ServoRegisters.OpeConditionSetting201), ref nibbleSwitchInfo) != (uint)_Interface.SET_OK)
            {
                return false;
            }

            uint val = 0;
            if (!this.GetPrmInfoValue(uiAxisCompID, nibbleSwitchInfo.prm_id, ref val))
            {
                return false;
            }

            // Inverted test: the feature is available when the digit differs from the switch's
            // expected value. Example: digit 1, value 0 and val 0x0010 give 1, which differs from
            // 0, so the result is true.
            if (((val >> (nibbleSwitchInfo.digit * 4)) & 0xf) != nibbleSwitchInfo.value)
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 解放済み判定フラグ。
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// オブジェクトによって現在使用されているすべてのリソースを解放します。
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag. Neither the explicit path nor the finalizer path releases
            // anything, and repeat calls return immediately.
            if (_disposed)
            {
                return;
            }
            _disposed = true;
        }

        /// <summary>
        /// ファイナライザ
        /// </summary>
        ~MultiTuningDataModelFunc()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            // Suppressing finalization after the explicit call keeps the finalizer from running
            // Dispose(false) later.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

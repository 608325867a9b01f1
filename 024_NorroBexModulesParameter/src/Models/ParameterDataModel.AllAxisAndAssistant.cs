/*
 * Moves parameter values between the held parameter table and a servo drive through batch calls on
 * _functionServo, for the all-axis screens and the assistant tool. Each batch read or write
 * follows the same order. It fills a per-parameter value array, starts the batch, and polls the
 * matching Complete call until the execute status leaves WAIT/EXECUTION, driving _pwService's
 * progress display as it goes. It then copies the drive's buffers back and keeps only the prefix
 * of parameters the drive processed. The public wrappers turn table lists into ID arrays, call a
 * private batch routine, and store the returned values with SetAxisVal, or with SetReadErrAxisVal
 * for unread entries. Write paths also report through ref flags whether a power cycle or flash
 * save is needed and fill a message for data errors; a safety part of a batch is handed on to
 * WriteSafetyServoValue_ALLAXIS.
 */
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorroBex.Modules.Parameter.Models
{
  public partial class ParameterDataModel : IParameterDataModel, IDisposable
  {
    #region パブリックメソッド
    /// <summary>
    /// Appends to paramIdList, without clearing it, the IDs of the component's class-0 parameters
    /// in ascending ID order. GetParameterHeader runs first so AxisEditDict holds this component's
    /// entries before they are filtered. If no class-0 entry matches, the list is left unchanged.
    /// </summary>
    public void GetParameterIdList(uint compornentId, List<uint> paramIdList)
    {
      //テーブルデータ取得
      GetParameterHeader(compornentId, string.Empty);

      // バッファリード用にパラメータID取得
      var paramInfoList = AxisEditDict.Keys.Where(x => x.CompornentId == compornentId && x.ClassNo == 0).OrderBy(x => x.ParameterId);
      if (paramInfoList == null || paramInfoList.Count() <= 0)
      {
        return;
      }
      // Copied into a list so the loop indexes a fixed snapshot instead of re-running the ordered
      // query on every Count() and index.
      var paramLists = new List<ItemParameterEditValue>(paramInfoList);
      for (int i = 0; i < paramLists.Count(); i++)
      {
        // Entries whose edit type CHECK_ReadOnlyType reports as read-only are left out of the ID
        // list.
        if (ParameterCommon.CHECK_ReadOnlyType(paramLists[i].EditType))
        {
          continue;
        }
        paramIdList.Add((uint)paramLists[i].ParameterId);
      }
    }
    /// <summary>セーフティ機能拡張オプションの有無取得処理</summary>
    /// <param name="componentId">コンポーネントID</param>
    /// <param name="pSecurity">拡張オプションの有無</param>
    /// <returns></returns>
    public long GetExistSafetyPrm(uint componentId, ref ushort pSecurity)
    {
      // Returns the servo library's result code unchanged; pSecurity is filled by that call, not
      // by this class.
      return _functionServo.YeExistSecurityPrmIF(componentId, ref pSecurity);
    }
    /// <summary>パラメータIDがセーフティアプリのものか確認する</summary>
    /// <param name="prmID"></param>
    /// <returns></returns>
    public bool CheckSafetyPrmID(long prmID)
    {
      bool res = false;
      // Both bounds are inclusive: an ID equal to SAFETY_PARAMETERID_FIRST or
      // SAFETY_PARAMETERID_END counts as a safety parameter, anything outside the range does not.
      if ((prmID >= SAFETY_PARAMETERID_FIRST) && (prmID <= SAFETY_PARAMETERID_END))
      {
        res = true;
      }

      return res;
    }
    #endregion



    #region データ保持パラメータリストのパラメータ情報と加減値を操作するメソッド(アシストツール用)

    /// <summary>データ保持リストからパラメータ情報を取得する（アシストツール用）</summary>
    /// <param name="compornentId">コンポーネントID</param>
    /// <param name="paramId">パラメータID</param>
    /// <returns>パラメータ情報</returns>
    public ItemParameterEditValue AssistantGetParameterInfo(uint compornentId, uint paramId)
    {
      // Delegates to GetParameterInfo with no extra checks, so a missing entry gives whatever that
      // method returns.
      return GetParameterInfo(compornentId, paramId);
    }

    /// <summary>パラメータ情報の加減値を設定（アシストツール用）</summary>
    /// <param name="compornentId">コンポーネントID</param>
    /// <param name="paramId">パラメータID</param>
    /// <param name="value">設定値</param>
    /// <param name="changeIdList">変更するIDリスト</param>
    public void AssistantChangeAxisVal(uint compornentId, uint paramId, uint value, ref List<uint> changeIdList)
    {
      // Delegates to ChangeAxisVal; changeIdList is passed by reference so that method can add to
      // or replace the caller's list.
      ChangeAxisVal(compornentId, paramId, value, ref changeIdList);
    }
    #endregion


    #region 加減値をサーボドライバに書き込むメソッド(アシストツール用)

    /// <summary>アシストツールでアクティブとなっている加減値をサーボに書込む</summary>
    /// <param name="compornentId"></param>
    /// <param name="paramList"></param>
    /// <param name="bAllAxis"></param>
    /// <param name="bPowerOff"></param>
    /// <param name="bDataErr"></param>
    /// <param name="sErrMsg"></param>
    /// <returns></returns>
    public long WriteCtrlValToServo(uint compornentId, List<ItemParameterEditValue> paramList, bool bAllAxis, ref bool bPowerOff, ref bool bDataErr, ref string sErrMsg)
    {
      // Writes the given entries' AxisVal values to the drive in list order. It then stores back
      // into the held table, with SetAxisVal's flag set to true, the values the drive returned for
      // the prefix it processed. Entries after a failing parameter keep their table values.
      long lWriteResult = (long)retCode.OK;
      uint[] paramIDBuff;

      ItemParameterServoValue[] itemParameterServoValues = null;

      // The write is started only for one or more parameters. An empty list is not written
      // and returns OK.
      if ((paramList != null) && 0 < paramList.Count())
      {
        // IDs keep the order of paramList, so index i in the batch and in the returned values
        // refers to paramList[i].
        paramIDBuff = new uint[paramList.Count()];
        for (int i = 0; i < paramList.Count(); i++)
        {
          paramIDBuff[i] = (uint)paramList[i].ParameterId;
        }
        // サーバ書込み
        lWriteResult = WriteControllerValueToServo(compornentId, paramIDBuff, paramList, ref itemParameterServoValues, bAllAxis, ref bPowerOff, ref bDataErr, ref sErrMsg);

        // サーボから読込んだパラメータ値でデータリスト更新
        if (itemParameterServoValues != null)
        {
          // itemParameterServoValues is only non-null when the drive processed at least one
          // parameter, so a write that stops on its first parameter changes nothing in the table.
          for (int i = 0; i < itemParameterServoValues.Length; i++)
          {
            SetAxisVal(compornentId, itemParameterServoValues[i].ParamID, itemParameterServoValues[i].Value, true);
          }
        }
      }
      return lWriteResult;
    }

    /// <summary>アシストツールでアクティブとなっている加減値をサーボに書込む</summary>
    /// <param name="compornentId"></param>
    /// <param name="paramIDList"></param>
    /// <param name="valueInfo"></param>
    /// <param name="bAllAxis"></param>
    /// <param name="bPowerOff"></param>
    /// <param name="bDataErr"></param>
    /// <param name="sErrMsg"></param>
    /// <returns></returns>
    private long WriteControllerValueToServo(uint compornentId, uint[] paramIDList, List<ItemParameterEditValue> paramList, ref ItemParameterServoValue[] valueInfo, bool bAllAxis, ref bool bPowerOff, ref bool bDataErr, ref string sErrMsg)
    {
      // Starts one batch write of paramIDList with protect 0 and polls for completion while
      // updating the progress display. It returns OK, ERROR_PROFIDRIVE when the completion query
      // fails, DATA_RANGE_ERR for any drive-reported error status, or the start call's own code.
      // valueInfo receives the read-back values of the processed prefix, and bPowerOff is set when
      // any of them has EffectiveTiming 0.
      long lWriteResult = (long)retCode.OK;
      uint toginResult = 0;
      EvlavanServoMONITOR_STATUS monitorStatus;
      EvlavanServoPRMVALUEINFO[] prmValueInfo;
      List<ItemParameterEditValue> poweroffList;
      int paramCount = 0;
      int validParamIndex = 0;
      ushort isExecuting = 1;
      ushort batchCount = 0;

      IntPtr pPrmValueInfoBatchBuf;
      IntPtr pMonStatusBatchBuf;
      pPrmValueInfoBatchBuf = new IntPtr();
      pMonStatusBatchBuf = new IntPtr();

      ItemParameterEditValue paramInfo = null;
      ushort protect = 0;
      string msgServoSpec = string.Empty;

      paramCount = paramIDList.Length;
      // An empty ID array returns OK before any library or progress call.
      if (paramCount < 1)
      {
        return lWriteResult;
      }
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      prmValueInfo = new EvlavanServoPRMVALUEINFO[paramCount];
      for (int i = 0; i < paramCount; i++)
      {
        prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();

        // 加減値
        paramInfo = paramList.FirstOrDefault(x => x.ParameterId == paramIDList[i]);
        // Values are matched by ID against the first matching entry of paramList; an ID with no
        // entry keeps the default value of its new EvlavanServoPRMVALUEINFO.
        if (paramInfo != null)
        {
          prmValueInfo[i].lValue = paramInfo.AxisVal;
        }
      }

      // The progress display is primed with the total count, the component and the first
      // parameter's name before the batch starts; later updates come from the polling loop.
      _pwService.SetParamMaxCount(paramCount);	// プログレス　バー更新
      _pwService.StartAxisID(compornentId);		// プログレス　バー更新
      paramInfo = GetParameterInfo(compornentId, paramIDList[0]);	// プログレス　バー更新
      _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新

			#region MB文字列用　バッファ確保
			string axisName = string.Empty;
      string drvName = string.Empty;
      // Names are only looked up in all-axis mode, where the messages include them. In TNet mode
      // the drive name is the motor type name; otherwise it is the component's axis name.
      if (bAllAxis == true)
      {
        // ドライバ名、軸名取得
        uint driveID = _componentService.GetComponentParentID(compornentId);
        // The servo name is taken from the parent component of compornentId, not from the
        // component itself.
        GetServoName(driveID, ref axisName);
        drvName = string.Empty;
        if (_interprocComService.AppExecMode == AppExecMode.TNet)
        {
          drvName = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
        }
        else
        {
          GetAxisName(compornentId, ref drvName);
        }
      }
			#endregion

      // サーボパラメータデータ書き込み
      lWriteResult = _functionServo.YeSetPrmValueBatchIF(compornentId, ConstData.SOCID_y_prm_value, ConstData.COMMAND_W_PARAM, protect, (ushort)paramCount, ref paramIDList, ref prmValueInfo, ref pPrmValueInfoBatchBuf, ref pMonStatusBatchBuf);
      // If the batch cannot be started, the library's last error is registered for the component
      // and control jumps straight to the read-back, skipping polling; lWriteResult keeps the
      // start call's code.
      if (lWriteResult != (long)retCode.OK)
      {
        _functionServo.YeGetLastErrorIF(ref toginResult);
        _errorService.SetError(compornentId, toginResult);
        goto ServoWeiteError;
      }

    // Each pass asks for the batch state with a fresh status object; the same call returns the
    // number of parameters done in batchCount and overwrites protect.
    MonitorServoActiveLOOP:
      monitorStatus = null;
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      lWriteResult = _functionServo.YeSetPrmValueBatchCompleteIF(compornentId, ConstData.SOCID_y_prm_value, ref monitorStatus, ref batchCount, ref protect);
      // A failing completion query ends the write as ERROR_PROFIDRIVE, whatever the drive had
      // already done, after registering the library's last error.
      if (lWriteResult != (long)retCode.OK)
      {
        isExecuting = ExecuteStatus.OFF;
        lWriteResult = (long)retCode.ERROR_PROFIDRIVE;

        _functionServo.YeGetLastErrorIF(ref toginResult);
        _errorService.SetError(compornentId, toginResult);
        goto ServoWeiteError;
      }

      // WAIT and EXECUTION keep polling and COMPLETION ends with the result still OK; every other
      // status ends the loop with DATA_RANGE_ERR.
      switch (monitorStatus.execute_status)
      {
        case (uint)ExcutiveStatus.WAIT:
          isExecuting = ExecuteStatus.ON;
          break;

        //プログレスバー更新
        case (uint)ExcutiveStatus.EXECUTION:
          // batchCount serves both as the done count and as the index of the next parameter. For
          // example, with IDs [10, 20, 30] and batchCount 1, the bar shows 1 and the name of ID
          // 20. The bounds check stops the lookup once all are done.
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
            if (batchCount < paramIDList.Length)
            {
              paramInfo = GetParameterInfo(compornentId, paramIDList[batchCount]);	// プログレス　バー更新
              _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新
            }
          }
          isExecuting = ExecuteStatus.ON;
          break;

        case (uint)ExcutiveStatus.COMPLETION:
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
          }
          isExecuting = ExecuteStatus.OFF;
          break;

        case (uint)ExcutiveStatus.DATA_RANGE_ERR:
          if (bAllAxis == true)
          {
            // The low and high words of monitorStatus.data are looked up as parameter IDs. When
            // the high word finds no held entry, the single-parameter message, which also shows
            // the name, is chosen.
            ItemParameterEditValue pPrmInfo1 = GetParameterInfo(compornentId, ParameterCommon.LOWORD(monitorStatus.data));
            ItemParameterEditValue pPrmInfo2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(monitorStatus.data));
            // エラーメッセージ取得
            if (pPrmInfo2 == null)
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_SINGLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo1.ParameterName);
            }
            else
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_MULTIPLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo2.ParameterId);
            }
            isExecuting = ExecuteStatus.OFF;
            // In all-axis mode the message goes back to the caller through sErrMsg and bDataErr
            // instead of being shown here.
            bDataErr = true;
            lWriteResult = (long)retCode.DATA_RANGE_ERR;
          }
          else
          {
            // Outside all-axis mode ShowServoWriteErrorMessage shows the error, and sErrMsg and
            // bDataErr are left untouched.
            ShowServoWriteErrorMessage(compornentId, monitorStatus);
            isExecuting = ExecuteStatus.OFF;
            lWriteResult = (long)retCode.DATA_RANGE_ERR;
          }
          break;

        case (uint)ExcutiveStatus.DATA_ERR:
          if (bAllAxis == true)
          {
            ItemParameterEditValue pPrmInfo1 = GetParameterInfo(compornentId, ParameterCommon.LOWORD(monitorStatus.data));
            ItemParameterEditValue pPrmInfo2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(monitorStatus.data));
            // エラーメッセージ取得
            if (pPrmInfo2 == null)
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_SINGLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo1.ParameterName);
            }
            else
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_MULTIPLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo2.ParameterId);
            }
            isExecuting = ExecuteStatus.OFF;
            bDataErr = true;
            // DATA_ERR is reported with the same DATA_RANGE_ERR result code as a range error; only
            // the message resource differs.
            lWriteResult = (long)retCode.DATA_RANGE_ERR;
          }
          else
          {
            ShowServoWriteErrorMessage(compornentId, monitorStatus);
            isExecuting = ExecuteStatus.OFF;
            lWriteResult = (long)retCode.DATA_RANGE_ERR;
          }
          break;

        default:
          if (bAllAxis == true)
          {
            // For any other error status in all-axis mode, the "servo: drive" label is passed so
            // the shown message names the axis.
            ShowServoWriteErrorMessage(compornentId, monitorStatus, (axisName + ": " + drvName));
          }
          else
          {
            ShowServoWriteErrorMessage(compornentId, monitorStatus);
          }
          isExecuting = ExecuteStatus.OFF;
          lWriteResult = (long)retCode.DATA_RANGE_ERR;
          break;
      }

      // ループ回避
      if (isExecuting == ExecuteStatus.ON)
      {
        // Only WAIT and EXECUTION leave isExecuting ON, so every other path falls through to the
        // read-back.
        goto MonitorServoActiveLOOP;
      }

    // Read-back runs after success, drive errors and library failures alike. The batch buffers are
    // copied into prmValueInfo so the values the drive now holds can be returned.
    ServoWeiteError:
      #region サーボ側のパラメータ学習
      // サーボから読込んだパラメータ値を取得
      _functionServo.YeGetPrmValueBatchCopyIF(pPrmValueInfoBatchBuf, pMonStatusBatchBuf, ref prmValueInfo);

      // サーボから読込んだパラメータ値
      if (monitorStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
      {
        // On completion every requested parameter counts as processed.
        validParamIndex = paramCount;
      }
      else
      {
        // Otherwise the processed prefix ends just before the parameter whose ID equals the low
        // word of monitorStatus.data. For example, IDs [10, 20, 30] with low word 20 give 1; if no
        // ID matches, all paramCount entries are counted.
        for (int i = 0; i < paramCount; i++)
        {
          if (paramIDList[i] == ParameterCommon.LOWORD(monitorStatus.data))
          {
            break;
          }

          validParamIndex++;
        }
      }

      // When the prefix is empty, valueInfo is not assigned, so the caller's array stays null.
      if (0 < validParamIndex)
      {
        valueInfo = new ItemParameterServoValue[validParamIndex];
        poweroffList = new List<ItemParameterEditValue>();
        for (int i = 0; i < validParamIndex; i++)
        {
          valueInfo[i] = new ItemParameterServoValue(paramIDList[i], prmValueInfo[i]);
          paramInfo = GetParameterInfo(compornentId, paramIDList[i]);

          // 電源再投入が必要な入力があったか確認
          if (paramInfo.EffectiveTiming == 0)
          {
            // bPowerOff is only ever set true here, never cleared, so it keeps the caller's value
            // when no processed parameter has EffectiveTiming 0.
            poweroffList.Add(paramInfo);
          }
        }

        // 書込みが成功して、パラメータ情報の有効タイミングがにゅうりょくなら、switchOFF
        if (0 < poweroffList.Count)
        {
          bPowerOff = true;
        }
      }
      #endregion

      // 開放処理
      if (prmValueInfo != null)
      {
        // Clears only this method's local array reference.
        prmValueInfo = null;
      }
      return lWriteResult;
    }

    #endregion

    #region データ保持パラメータリストのパラメータ情報と加減値を操作するメソッド
    /// <summary>サーボドライバの全パラメータを読み出してデータ保持リストを更新する</summary>
    /// <param name="compornentId">コンポーネントID</param>
    /// <returns>リード処理の結果</returns>
    public long ReadServoAllParam_ALLAXIS(uint compornentId)
    {
      // Reads every held parameter of the component from the drive in table order and stores each
      // returned value with SetAxisVal's flag set to false. A null or empty list returns OK with
      // no drive call.
      long lReadResult = (long)retCode.OK;

      uint[] paramIDBuff;

      ItemParameterServoValue[] itemParameterServoValues = null;

      IList<ItemParameterEditValue> pParamList = GetParameterList(compornentId);
      if ((pParamList != null) && (0 < pParamList.Count()))
      {
        paramIDBuff = new uint[pParamList.Count()];
        for (int i = 0; i < pParamList.Count(); i++)
        {
          paramIDBuff[i] = (uint)pParamList[i].ParameterId;
        }
        // サーボパラメータ読み出し
        lReadResult = ReadServoValue_ALLAXIS(compornentId, paramIDBuff, ref itemParameterServoValues);

        // サーボから読込んだパラメータ値でデータリスト更新
        for (int i = 0; i < itemParameterServoValues.Length; i++)
        {
          SetAxisVal(compornentId, itemParameterServoValues[i].ParamID, itemParameterServoValues[i].Value, false);
        }

        // Entries from the first unprocessed one onward go to SetReadErrAxisVal. For example, 5
        // IDs with 3 returned values mark the 4th and 5th.
        if (paramIDBuff.Length != itemParameterServoValues.Length)
        {
          for (int i = itemParameterServoValues.Length; i < paramIDBuff.Length; i++)
          {
            SetReadErrAxisVal(compornentId, paramIDBuff[i]);
          }
        }
      }

      return lReadResult;
    }

    /// <summary>サーボドライバのパラメータ一斉読み出し</summary>
    /// <param name="compornentId">コンポーネントID</param>
    /// <returns>リード処理の結果</returns>
    private long ReadServoValue_ALLAXIS(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo)
    {
      // Runs one batch read of paramIDList and returns in valueInfo the values for the prefix the
      // drive processed. The result is OK, ERROR_PROFIDRIVE for a failed completion query,
      // DATA_RANGE_ERR for any error status, or the start call's own code. Unlike the write
      // routines, valueInfo is assigned even when empty.
      long lReadResult = (long)retCode.OK;
      uint toginResult = 0;
      EvlavanServoMONITOR_STATUS monitorStatus;
      EvlavanServoPRMVALUEINFO[] prmValueInfo;
      int paramCount = 0;
      int validParamIndex = 0;
      ushort isExecuting = 1;
      ushort batchCount = 0;

      IntPtr pPrmValueInfoBatchBuf;
      IntPtr pMonStatusBatchBuf;
      pPrmValueInfoBatchBuf = new IntPtr();
      pMonStatusBatchBuf = new IntPtr();
      ItemParameterEditValue paramInfo = null;

      paramCount = paramIDList.Length;
      // An empty ID array returns OK and leaves valueInfo unassigned.
      if (paramCount < 1)
        return lReadResult;
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      prmValueInfo = new EvlavanServoPRMVALUEINFO[paramCount];
      for (int i = 0; i < paramCount; i++)
      {
        prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
      }

      _pwService.SetParamMaxCount(paramCount);	// プログレス　バー更新
      _pwService.StartAxisID(compornentId);		// プログレス　バー更新
      paramInfo = GetParameterInfo(compornentId, paramIDList[0]);	// プログレス　バー更新
      _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新

      // サーボパラメータデータ読み出し
      lReadResult = _functionServo.YeGetPrmValueBatchIF(compornentId, ConstData.SOCID_y_prm_value, ConstData.COMMAND_R_PARAM
                                     , 0, (ushort)paramCount, ref paramIDList, ref pPrmValueInfoBatchBuf, ref pMonStatusBatchBuf);
      // A failed start registers the library's last error and skips polling; the read-back still
      // runs on the buffers.
      if (lReadResult != (long)retCode.OK)
      {
        _functionServo.YeGetLastErrorIF(ref toginResult);
        _errorService.SetError(compornentId, toginResult);
        goto ServoReadError;
      }

    MonitorServoActiveLOOP:
      monitorStatus = null;
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      lReadResult = _functionServo.YeGetPrmValueBatchCompleteIF(compornentId, ConstData.SOCID_y_prm_value, ref monitorStatus, ref batchCount);
      if (lReadResult != (long)retCode.OK)
      {
        isExecuting = ExecuteStatus.OFF;
        lReadResult = (long)retCode.ERROR_PROFIDRIVE;

        _functionServo.YeGetLastErrorIF(ref toginResult);
        _errorService.SetError(compornentId, toginResult);
        goto ServoReadError;
      }
      switch (monitorStatus.execute_status)
      {
        // Here WAIT also updates the progress display, whereas in the write routines WAIT only
        // keeps polling.
        case (uint)ExcutiveStatus.WAIT:
        case (uint)ExcutiveStatus.EXECUTION:
          // プログレスバー更新
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
            if (batchCount < paramIDList.Length)
            {
              paramInfo = GetParameterInfo(compornentId, paramIDList[batchCount]);	// プログレス　バー更新
              _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新
            }
          }
          isExecuting = ExecuteStatus.ON;
          break;

        case (uint)ExcutiveStatus.COMPLETION:
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
          }
          isExecuting = ExecuteStatus.OFF;
          break;

        default:
          isExecuting = ExecuteStatus.OFF;
          lReadResult = (long)retCode.DATA_RANGE_ERR;
          // Error statuses go to _errorService as a communication status error carrying the raw
          // status; no message is shown here.
          _errorService.SetCommStatusError(compornentId, (ExcutiveStatus)monitorStatus.execute_status);
          break;
      }

      // ループ回避
      if (isExecuting == ExecuteStatus.ON)
      {
        goto MonitorServoActiveLOOP;
      }

    ServoReadError:
      // サーボから読込んだパラメータ値を取得
      _functionServo.YeGetPrmValueBatchCopyIF(pPrmValueInfoBatchBuf, pMonStatusBatchBuf, ref prmValueInfo);

      // サーボから読込んだパラメータ値
      validParamIndex = 0;
      if (monitorStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
      {
        validParamIndex = paramCount;
      }
      else
      {
        for (int i = 0; i < paramCount; i++)
        {
          // The prefix scan compares each ID with the whole of monitorStatus.data, not only its
          // low word as the write routines do.
          if (paramIDList[i] == monitorStatus.data)
          {
            break;
          }

          validParamIndex++;
        }
      }

      // validParamIndex can be 0, giving an empty array; the caller then marks every requested ID
      // as a read error.
      valueInfo = new ItemParameterServoValue[validParamIndex];
      for (int i = 0; i < validParamIndex; i++)
      {
        valueInfo[i] = new ItemParameterServoValue(paramIDList[i], prmValueInfo[i]);
      }

      // 開放処理
      if (prmValueInfo != null)
      {
        prmValueInfo = null;
      }
      return lReadResult;
    }

    /// <summary>テーブルデータの加減値をサーボに転送する</summary>
    /// <param name="compornentId">コンポーネントID</param>
    /// <returns></returns>
    public long WriteServoAllParam_ALLAXIS(uint compornentId, ref bool bPowerOff, ref bool bParmFlashWrite, ref bool bDataErr, ref string sErrMsg)
    {
      // Writes the table values of all writable parameters of the component in one batch and
      // stores the values the drive returns back into the table. Entries flagged ReadErrFlg or of
      // a read-only edit type are left out, so the batch order is the table order minus those
      // entries.
      long lWriteResult = (long)retCode.OK;
      uint[] paramIDBuff;

      ItemParameterServoValue[] itemParameterServoValues = null;

      IList<ItemParameterEditValue> pParamList = GetParameterList(compornentId);
      if ((pParamList != null) && (0 < pParamList.Count()))
      {
        List<uint> readParamList = new List<uint>();
        for (int i = 0; i < pParamList.Count(); i++)
        {
          if (pParamList[i].ReadErrFlg == true)
          {
            continue;
          }
          if (ParameterCommon.CHECK_ReadOnlyType(pParamList[i].EditType))
          {
            continue;
          }
          readParamList.Add((uint)pParamList[i].ParameterId);
        }
        // If every entry is filtered out, the array is empty: WriteServoValue_ALLAXIS returns OK
        // at once and the table is not changed.
        paramIDBuff = new uint[readParamList.Count];
        readParamList.CopyTo(paramIDBuff);

        // 継続処理対応（安全製品のみ）
        bool bContinue = true;
        // Continue mode, sent as securityFlg 2, is used except in TNet mode or when IsOptionModule
        // reports the component as an option module.
        if ((_interprocComService.AppExecMode == AppExecMode.TNet) || (_productInfoService.IsOptionModule(compornentId, 0)))
        {
          bContinue = false;
        }

        // サーボパラメータ書き込み
        lWriteResult = WriteServoValue_ALLAXIS(compornentId, paramIDBuff, ref itemParameterServoValues, ref bPowerOff, ref bParmFlashWrite, ref bDataErr, ref sErrMsg, bContinue);

        // サーボから読込んだパラメータ値でデータリスト更新
        if (itemParameterServoValues != null)
        {
          for (int i = 0; i < itemParameterServoValues.Length; i++)
          {
            // Without continue mode, every processed value is stored. In continue mode, only
            // values with a non-zero Success or an ID in the safety range are stored, so other
            // entries keep their table value.
            if ((bContinue == false) || (itemParameterServoValues[i].Success != 0) || CheckSafetyPrmID(itemParameterServoValues[i].ParamID))
            {
              SetAxisVal(compornentId, itemParameterServoValues[i].ParamID, itemParameterServoValues[i].Value, true);
            }
          }
        }
      }

      return lWriteResult;
    }

    private long WriteServoValue_ALLAXIS(uint compornentId, uint[] paramIDList, ref ItemParameterServoValue[] valueInfo, ref bool bPowerOff, ref bool bParmFlashWrite, ref bool bDataErr, ref string sErrMsg, bool isContinue = false)
    {
      // Writes the held values of paramIDList in one batch with securityFlg 0, or 2 when
      // isContinue is true, and polls for completion. It hands any safety part to
      // WriteSafetyServoValue_ALLAXIS, then copies the processed prefix into valueInfo and sets
      // bPowerOff and bParmFlashWrite from it. Any non-OK result ends with
      // SetProfidriveStatusError.
      long lWriteResult = (long)retCode.OK;
      uint toginResult = 0;
      EvlavanServoMONITOR_STATUS monitorStatus, monitorStatusExt;
      EvlavanServoPRMVALUEINFO[] prmValueInfo;
      List<ItemParameterEditValue> poweroffList, parmFlashList;

      int paramCount = 0;
      int validParamIndex = 0;
      ushort isExecuting = 1;
      ushort safetyBatch = 0;
      ushort batchCount = 0;
      long returnCode = (long)retCode.OK;						// セーフティ用戻り値

      monitorStatusExt = new EvlavanServoMONITOR_STATUS();

      IntPtr pPrmValueInfoBatchBuf;
      IntPtr pMonStatusBatchBuf;
      pPrmValueInfoBatchBuf = new IntPtr();
      pMonStatusBatchBuf = new IntPtr();

      ItemParameterEditValue paramInfo = null;
      string msgServoSpec = string.Empty;
      // sErrMsg is cleared first, so the caller sees an empty message unless this call sets one.
      sErrMsg = string.Empty;

      paramCount = paramIDList.Length;
      if (paramCount < 1)
      {
        return lWriteResult;
      }
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      prmValueInfo = new EvlavanServoPRMVALUEINFO[paramCount];
      for (int i = 0; i < paramCount; i++)
      {
        prmValueInfo[i] = new EvlavanServoPRMVALUEINFO();
        // Values to write come from the held table through GetAxisVal, in the order of
        // paramIDList.
        prmValueInfo[i].lValue = GetAxisVal(compornentId, paramIDList[i]);
      }

      ushort securityFlg = 0;
      if (isContinue == true)
      {
        securityFlg = 2;
      }

      _pwService.SetParamMaxCount(paramCount);	// プログレス　バー更新
      _pwService.StartAxisID(compornentId);		// プログレス　バー更新
      paramInfo = GetParameterInfo(compornentId, paramIDList[0]);	// プログレス　バー更新
      _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新

			#region MB文字列用　バッファ確保
			string axisName = string.Empty;
      string drvName = string.Empty;
      // Unlike WriteControllerValueToServo, names are always looked up, since both the
      // per-parameter and the continue-mode messages use them.
      uint driveID = _componentService.GetComponentParentID(compornentId);
      GetServoName(driveID, ref axisName);
      drvName = string.Empty;
      if (_interprocComService.AppExecMode == AppExecMode.TNet)
      {
        drvName = _productInfoService.GetMotorTypeName(_interprocComService.AppExecMode, compornentId);
      }
      else
      {
        GetAxisName(compornentId, ref drvName);
      }
			#endregion


      // Stays true unless the start call returns SAFETY_CANCEL or one of the two other listed
      // codes. When it is false the read-back block is skipped, so valueInfo, bPowerOff and
      // bParmFlashWrite are left untouched.
      bool bServoAbortFlg = true;
      // サーボパラメータ書き込み
      lWriteResult = _functionServo.YeSetPrmValueBatchIF(compornentId, ConstData.SOCID_y_prm_value, ConstData.COMMAND_W_PARAM, securityFlg
                                     , (ushort)paramCount, ref paramIDList, ref prmValueInfo, ref pPrmValueInfoBatchBuf, ref pMonStatusBatchBuf);
      if (lWriteResult != (long)retCode.OK)
      {
        // Those three codes skip error registration, while any other failure registers the
        // library's last error; both cases skip polling and the safety stage.
        if ((lWriteResult != SAFETY_CANCEL)
           && (lWriteResult != 4294967292)
           && (lWriteResult != 4294967290))
        {
          _functionServo.YeGetLastErrorIF(ref toginResult);
          _errorService.SetError(compornentId, toginResult);
          goto ServoWeiteError;
        }

        bServoAbortFlg = false;
        goto ServoWeiteError;
      }

    // Besides the status and batchCount, each completion query sets safetyBatch, whose value 1
    // later routes the write on to WriteSafetyServoValue_ALLAXIS.
    MonitorServoActiveLOOP:
      monitorStatus = null;
      monitorStatus = new EvlavanServoMONITOR_STATUS();
      lWriteResult = _functionServo.YeSetPrmValueBatchCompleteIF(compornentId, ConstData.SOCID_y_prm_value, ref monitorStatus, ref batchCount, ref safetyBatch);
      // A failing completion query jumps to the safety stage rather than the read-back, so in
      // continue mode with safetyBatch 1 the abort message box is still shown.
      if (lWriteResult != (long)retCode.OK)
      {
        isExecuting = ExecuteStatus.OFF;
        lWriteResult = (long)retCode.ERROR_PROFIDRIVE;

        _functionServo.YeGetLastErrorIF(ref toginResult);
        _errorService.SetError(compornentId, toginResult);
        goto SafetyMonitor;
      }

      switch (monitorStatus.execute_status)
      {
        case (uint)ExcutiveStatus.WAIT:
          isExecuting = ExecuteStatus.ON;
          break;

        //プログレスバー更新
        case (uint)ExcutiveStatus.EXECUTION:
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
            if (batchCount < paramIDList.Length)
            {
              paramInfo = GetParameterInfo(compornentId, paramIDList[batchCount]);	// プログレス　バー更新
              _pwService.StartParamName(string.Format("{0}:{1}", paramInfo.UserConstant, paramInfo.ParameterName));		// プログレス　バー更新
            }
          }
          isExecuting = ExecuteStatus.ON;
          break;

        case (uint)ExcutiveStatus.COMPLETION:
          if (0 < batchCount)
          {
            _pwService.ParamCountValue(batchCount);
          }
          isExecuting = ExecuteStatus.OFF;
          break;

        case (uint)ExcutiveStatus.DATA_RANGE_ERR:
          //安全パラメータのデータ一括書きでDataErrorの場合追加処理
          if (securityFlg == 2)
          {
            // In continue mode a single message naming only the servo and drive is used, without
            // any parameter IDs from monitorStatus.data.
            msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_DATAERR_ALLAXIS");
            sErrMsg = string.Format(msgServoSpec, axisName, drvName);
          }
          else
          {
            // Otherwise the low and high words of monitorStatus.data are looked up as parameter
            // IDs; a high word with no held entry selects the single-parameter message, which also
            // shows the name.
            ItemParameterEditValue pPrmInfo1 = GetParameterInfo(compornentId, ParameterCommon.LOWORD(monitorStatus.data));
            ItemParameterEditValue pPrmInfo2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(monitorStatus.data));
            // エラーメッセージ取得
            if (pPrmInfo2 == null)
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_SINGLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo1.ParameterName);
            }
            else
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_MULTIPLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo2.ParameterId);
            }
          }
          isExecuting = ExecuteStatus.OFF;
          // Data errors go back to the caller through sErrMsg and bDataErr; nothing is shown here.
          bDataErr = true;

          lWriteResult = (long)retCode.DATA_RANGE_ERR;
          break;

        case (uint)ExcutiveStatus.DATA_ERR:
          //安全パラメータのデータ一括書きでDataErrorの場合追加処理
          if (securityFlg == 2)
          {
            msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_OUTOFRANGE_DATAERR_ALLAXIS");
            sErrMsg = string.Format(msgServoSpec, axisName, drvName);
          }
          else
          {
            ItemParameterEditValue pPrmInfo1 = GetParameterInfo(compornentId, ParameterCommon.LOWORD(monitorStatus.data));
            ItemParameterEditValue pPrmInfo2 = GetParameterInfo(compornentId, ParameterCommon.HIWORD(monitorStatus.data));
            // エラーメッセージ取得
            if (pPrmInfo2 == null)
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_SINGLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo1.ParameterName);
            }
            else
            {
              msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_DATA_ERROR_MULTIPLE_EXP_ALLAXIS");
              sErrMsg = string.Format(msgServoSpec, axisName, drvName, pPrmInfo1.ParameterId, pPrmInfo2.ParameterId);
            }
          }
          isExecuting = ExecuteStatus.OFF;
          bDataErr = true;

          lWriteResult = (long)retCode.DATA_RANGE_ERR;
          break;

        default:
          // Other error statuses are shown by ShowServoWriteErrorMessage with the "servo : drive"
          // label and securityFlg, and set neither bDataErr nor sErrMsg.
          ShowServoWriteErrorMessage(compornentId, monitorStatus, (axisName + " : " + drvName), securityFlg);
          isExecuting = ExecuteStatus.OFF;
          lWriteResult = (long)retCode.DATA_RANGE_ERR;
          break;
      }

      // ループ回避
      if (isExecuting == ExecuteStatus.ON)
      {
        // Only WAIT and EXECUTION loop back; every other status continues to the safety stage.
        goto MonitorServoActiveLOOP;
      }


      //レスポンスが戻ってきたときだけセーフティパラメータの監視を行う
SafetyMonitor:
      //セイフティパラメータが１つでも存在する　かつ　書き込みに成功した場合
      if ((safetyBatch == 1) && (isExecuting == 0) && (lWriteResult == (long)retCode.OK))
      {

        // The safety part is written only when the main batch ended with OK and the polling flag
        // is zero. Its result goes to returnCode, and the call may also fill valueInfo and
        // monitorStatusExt.
        returnCode = WriteSafetyServoValue_ALLAXIS(compornentId, paramIDList, ref valueInfo, ref monitorStatusExt, axisName, securityFlg);

      }
      else if ((safetyBatch == 1) && (lWriteResult != (long)retCode.OK) && (securityFlg == 2))
      {
        // When the main batch failed in continue mode with safetyBatch 1, the
        // MB_ERR_PARAM_ABORT_PCPARAM_WRITE message is shown as an error box.
        string msgErrChk = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_ABORT_PCPARAM_WRITE");
        _msgboxService.ShowMsg(msgErrChk, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
      }


      //セーフティサーボ書込み失敗
      if (((long)retCode.OK != returnCode) && (SAFETY_CANCEL != returnCode) && (securityFlg == 2))
      {
        // A failed safety write other than SAFETY_CANCEL turns the result into DATA_RANGE_ERR with
        // bDataErr and a message, but only in continue mode; otherwise lWriteResult stays as the
        // main batch left it.
        msgServoSpec = _resourceService.GetResourceString(_resxName, "MB_ERR_PARAM_PCPARAM_WRITE_ALLAXIS");
        sErrMsg = string.Format(msgServoSpec, axisName, drvName);

        isExecuting = ExecuteStatus.OFF;
        bDataErr = true;
        lWriteResult = (long)retCode.DATA_RANGE_ERR;
      }

    ServoWeiteError:
      if (bServoAbortFlg == true)
      {
        #region サーボ側のパラメータ学習
        // サーボから読込んだパラメータ値を取得
        _functionServo.YeGetPrmValueBatchCopyIF(pPrmValueInfoBatchBuf, pMonStatusBatchBuf, ref prmValueInfo);

        // サーボから読込んだパラメータ値
        validParamIndex = 0;
        // With safetyBatch 1 and SAFETY_CANCEL, the count is batchCount, or in non-continue mode
        // the prefix before the low-word ID within the first batchCount entries. Otherwise it is
        // all parameters when both statuses are COMPLETION, batchCount in continue mode, and zero
        // in other cases.
        if (safetyBatch == 1)
        {
          if (returnCode == SAFETY_CANCEL)
          {
            if (monitorStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
            {
              validParamIndex = batchCount;
            }
            else if (securityFlg == 2)
            {
              validParamIndex = batchCount;
            }
            else
            {
              for (int i = 0; i < batchCount; i++)
              {
                if (paramIDList[i] == ParameterCommon.LOWORD(monitorStatus.data))
                {
                  break;
                }

                validParamIndex++;
              }
            }
          }
          else
          {
            //２個のバッチのレスポンスが戻ってきているか確認
            if ((monitorStatus.execute_status == (uint)ExcutiveStatus.COMPLETION) && (monitorStatusExt.execute_status == (uint)ExcutiveStatus.COMPLETION))
            {
              validParamIndex = paramCount;
            }
            else if (securityFlg == 2)
            {
              validParamIndex = batchCount;
            }
          }
        }
        else if (monitorStatus.execute_status == (uint)ExcutiveStatus.COMPLETION)
        {
          // Without a safety part, the count is all parameters on completion, batchCount in
          // continue mode, and otherwise the prefix before the parameter whose ID is the low word
          // of monitorStatus.data.
          validParamIndex = paramCount;
        }
        else if (securityFlg == 2)
        {
          validParamIndex = batchCount;
        }
        else
        {
          for (int i = 0; i < paramCount; i++)
          {
            if (paramIDList[i] == ParameterCommon.LOWORD(monitorStatus.data))
            {
              break;
            }

            validParamIndex++;
          }
        }

        // When the count is zero, valueInfo is not assigned here, so it keeps whatever
        // WriteSafetyServoValue_ALLAXIS may have stored in it.
        if (0 < validParamIndex)
        {
          valueInfo = new ItemParameterServoValue[validParamIndex];
          poweroffList = new List<ItemParameterEditValue>();
          parmFlashList = new List<ItemParameterEditValue>();
          for (int i = 0; i < validParamIndex; i++)
          {
            // Every processed entry is returned in valueInfo, but only non-safety IDs are checked
            // for power-cycle and flash needs, and in continue mode only successful ones.
            valueInfo[i] = new ItemParameterServoValue(paramIDList[i], prmValueInfo[i]);

            bool res = false;
            //チェック結果を判定
            res = prmValueInfo[i].nSuccess == 1;
            if ((securityFlg == 2) && (res == false))
            {
              continue;
            }
            //エラーを除く
            if (CheckSafetyPrmID(valueInfo[i].ParamID) == true)
            {
              continue;
            }

            paramInfo = GetParameterInfo(compornentId, paramIDList[i]);

            // 電源再投入が必要な入力があったか確認
            if (paramInfo.EffectiveTiming == 0)
            {
              poweroffList.Add(paramInfo);
            }

            // 回生テスト設定実効回数の保存が必要かどうかの確認
            if (1 == paramInfo.Flash)
            {
              parmFlashList.Add(paramInfo);
            }
          }

          // 書込みが成功して、パラメータ情報の有効タイミングがにゅうりょくなら、switchOFF
          if (0 < poweroffList.Count)
          {
            // Like bParmFlashWrite, this flag is only ever set true here, never cleared.
            bPowerOff = true;
          }

          // 通信時以外であり回生テスト設定可能パラメータの書き込みを行った場合
          if ((_interprocComService.AppExecMode == AppExecMode.Standalone) && (0 < parmFlashList.Count))
          {
            // bParmFlashWrite is raised only in Standalone mode, so in other modes flash-marked
            // writes leave it unchanged.
            bParmFlashWrite = true;
          }
        }
        #endregion
      }

      // 開放処理
      if (prmValueInfo != null)
      {
        prmValueInfo = null;
      }

      if ((long)retCode.OK != lWriteResult)
      {
        // Every non-OK result, including a cancelled start, is passed with toginResult, which is
        // still 0 when no last error was fetched.
        SetProfidriveStatusError(compornentId, lWriteResult, toginResult);
      }

      return lWriteResult;
    }

    #endregion
  }
}

/*
 * Decides whether a function menu entry may run for a set of axes. Menu ids built by
 * FuncDataManege, an enum name followed by a number, are first mapped back to an enum value.
 * CanFuncExecute then applies the online rule for correction parameters, the table-edit slot
 * check, a per-axis servo check and the function service's per-axis verdict.
 * CanFuncExecuteSafetyLimit is a separate allow-list by online state, used only when a connection
 * exists and nobody is logged in.
 */
using System;
using System.Collections.Generic;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Function.Models
{
    /// <summary>
    /// 機能メニュー管理クラス 
    /// 機能メニュー操作可能コード取得
    /// </summary>
    internal class FunctionMenuModel : IDisposable
    {
        readonly IUnityContainer _container;
        readonly IErrorService _errorService;
        readonly IFunctionService _funcCallService;
        readonly IComponentService _componentService;
        readonly NorroBex.Infrastructure.Interfaces.IFunctionServo _functionServo;
        /// <summary>
        /// Holds the shared FuncDataManege instance taken at construction.
        /// </summary>
        private FuncDataManege m_dataManege;
        bool _disposed = false;

        public FunctionMenuModel(IUnityContainer container)
        {
            _container = container;
            _funcCallService = _container.Resolve<IFunctionService>();
            _errorService = _container.Resolve<IErrorService>();
            _componentService = _container.Resolve<IComponentService>();
            _functionServo = _container.Resolve<NorroBex.Infrastructure.Interfaces.IFunctionServo>();
            m_dataManege = FuncDataManege.Instance;
        }
        /// <summary>
        /// コマンド実行可能コマンド判定
        /// ポイントロール「74」は個別に実行可能実行確認を行う。
        /// 74以外は軸単位で操作可能コードを取得する
        /// </summary>
        public bool CanFuncExecute(string menuId, List<UInt32> axisIdList, bool IsOnline)
        {
            // The full id is kept because CanTableEditExecute needs its number suffix, while
            // menuId is reduced for parsing.
            string ids = menuId;
            // Any id that contains the TableEdit name collapses to it, so "TableEdit5" parses as
            // TableEdit.
            if (menuId.Contains(SigmaFuncExecuteID.TableEdit.ToString()))
            {
                menuId = SigmaFuncExecuteID.TableEdit.ToString();
            }
            // The ids added at run time for these three functions carry a number suffix. Here they
            // are mapped to fixed enum names so Enum.Parse can succeed.
            if(menuId.Contains(SigmaFuncExecuteID.GAINL_FILTNotchmNCA8.ToString()))
            {
                menuId = SigmaFuncExecuteID.FLTNotchmNNA8.ToString();
            }
            else if(menuId.Contains(SigmaFuncExecuteID.GAINL_FILTNotchmNCA9.ToString()))
            {
                menuId = SigmaFuncExecuteID.FLTNotchmNNA9.ToString();
            }
            else if (menuId.Contains(SigmaFuncExecuteID.GAINL_LOAD_DTCAA.ToString()))
            {
                menuId = SigmaFuncExecuteID.TWIN_GAIN_LOAD_DTCBA.ToString();
            }
            SigmaFuncExecuteID FuncExecuteID;
            
            try
            {
                // An id not reduced above must be an exact enum name or a numeric string.
                // Otherwise the ArgumentException is recorded and the menu counts as not
                // executable.
                FuncExecuteID = (SigmaFuncExecuteID)Enum.Parse(typeof(SigmaFuncExecuteID), menuId);
            }
            catch (ArgumentException ex)
            {
                _errorService.SetErrorException(ex);
                return false;
            }
            // Reading or ending correction parameters is only allowed online.
            if (SigmaFuncExecuteID.ReadCorrectionParam == FuncExecuteID || SigmaFuncExecuteID.EndCorrectionParam == FuncExecuteID)
            {
                if (IsOnline == false)
                {
                    return false;
                }
            }
            // Table edit also needs a registered slot for its number on the first axis.
            if (SigmaFuncExecuteID.TableEdit == FuncExecuteID)
            {
                if (!CanTableEditExecute(ids, axisIdList))
                {
                    return false;
                }
            }

            // Every axis must pass both checks; the first failure returns false. With an empty
            // axis list the loop is skipped and the result is true.
            for (int i = 0; i < axisIdList.Count; i++)
            {
                var aixxInfo = _componentService.GetComponentAxisInfo(axisIdList[i]);
                if (false == axisInfoCheck(FuncExecuteID, aixxInfo))
                {
                    return false;
                }

                // Only the listed codes block execution; any other returned code counts as
                // executable.
                SigmaReturnCode errorCode = (SigmaReturnCode)_funcCallService.CanFuncExecute(FuncExecuteID, axisIdList[i]);

                switch (errorCode)
                {
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_CAN_NOT_EXECUTE:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_LOCAL_TEST:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_NOT_AXIS_ACTIVE:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_STILL_RUNNING:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_TIME_OUT:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_PARSE_ERROR:
                    case SigmaReturnCode.IFFUNC_FUNC_RESULT_OTHERERROR:
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// The only case rejected is TuneLessParamID on an axis whose servo is YDCMH_SERVO_HM8.
        /// </summary>
        public bool axisInfoCheck(SigmaFuncExecuteID FuncExecuteID, EvlavanServoAXIS_INFO axixInfo)
        {
            if (FuncExecuteID == SigmaFuncExecuteID.TuneLessParamID && axixInfo.servo == (Int32)SystemParameter.YDCMH_SERVO_HM8)
            {
                return false;
            }
            return true;
        }

        public bool CanTableEditExecute(string menuId, List<uint> axisIdList)
        {
            // Removes the TableEdit text to leave the number, for example "TableEdit5" gives "5".
            // UInt32.Parse throws if the rest is not a plain number.
            string newMenuId = menuId.ToString().Replace(SigmaFuncExecuteID.TableEdit.ToString(), "");
            EvlavanServoTableEditSlotRegisterINFO tableEditSlotRegisterINFO = new EvlavanServoTableEditSlotRegisterINFO();
            // Queries the first axis only, so axisIdList needs at least one id. A result of 0
            // means not executable, and any other value allows it.
            if (_functionServo.YeGetTableEditSlotRegisterInfoIF(axisIdList[0], UInt32.Parse(newMenuId), EvlavanServoTableEditSlotRegisterSOURCE.YFNCH_EDITSLOTREG_SOURCE_ALL, ref tableEditSlotRegisterINFO) == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 安全機能限定機能の機能実行のチェック
        /// </summary>
        /// <returns></returns>
        public bool CanFuncExecuteSafetyLimit(bool existingStatusLink, string menuId, bool isOnline, bool isConnectedAsmx, bool loggedIn)
        {
            // Without a connection, or once logged in, the existing status is passed through
            // unchanged.
            if (!isConnectedAsmx)
            {
                return existingStatusLink;
            }
            if (loggedIn)
            {
                return existingStatusLink;
            }

            // 74の場合、パラメータIdが間違っていると処理が発生しないので個別にパラメータIdを指定する
            if (menuId.Contains(SigmaFuncExecuteID.TableEdit.ToString()))
            {
                menuId = SigmaFuncExecuteID.TableEdit.ToString();
            }
            // Same suffix mapping as in CanFuncExecute, so both methods parse the same enum value
            // for a given menu id.
            if (menuId.Contains(SigmaFuncExecuteID.GAINL_FILTNotchmNCA8.ToString()))
            {
                menuId = SigmaFuncExecuteID.FLTNotchmNNA8.ToString();
            }
            else if (menuId.Contains(SigmaFuncExecuteID.GAINL_FILTNotchmNCA9.ToString()))
            {
                menuId = SigmaFuncExecuteID.FLTNotchmNNA9.ToString();
            }
            else if (menuId.Contains(SigmaFuncExecuteID.GAINL_LOAD_DTCAA.ToString()))
            {
                menuId = SigmaFuncExecuteID.TWIN_GAIN_LOAD_DTCBA.ToString();
            }
            SigmaFuncExecuteID FuncExecuteID;
            try
            {
                FuncExecuteID = (SigmaFuncExecuteID)Enum.Parse(typeof(SigmaFuncExecuteID), menuId);
            }
            catch (Exception ex)
            {
                // Null, invalid-name and overflow failures are recorded in the error service. Any
                // other exception just returns false.
                if (ex is ArgumentNullException)
                {
                    _errorService.SetErrorException(ex);
                    return false;
                }
                else if (ex is ArgumentException)
                {
                    _errorService.SetErrorException(ex);
                    return false;
                }
                else if (ex is OverflowException)
                {
                    _errorService.SetErrorException(ex); 
                    return false;
                }
                return false;
            }
            // isOnline is either true or false, so one of the branches below always overwrites
            // result. The result is therefore membership of the matching allow-list, not
            // existingStatusLink.
            bool result = existingStatusLink;
            if (isOnline == true)
            {
                // Online allow-list of ten functions; any other function is disallowed.
                if (SigmaFuncExecuteID.OriginSet == FuncExecuteID ||
                    SigmaFuncExecuteID.ReadCorrectionParam == FuncExecuteID ||
                    SigmaFuncExecuteID.InitSafety == FuncExecuteID  ||
                    SigmaFuncExecuteID.AbsMPReset == FuncExecuteID  ||
                    SigmaFuncExecuteID.SafetySettingRead  == FuncExecuteID  ||
                    SigmaFuncExecuteID.GAINL_FILTNotchmNNA8 == FuncExecuteID ||
                    SigmaFuncExecuteID.SafetySettingSetCheck  == FuncExecuteID  ||
                    SigmaFuncExecuteID.InitParameterChangeMonitoring  == FuncExecuteID  ||
                    SigmaFuncExecuteID.MonitoringSetValue  == FuncExecuteID  ||
                    SigmaFuncExecuteID.AxisRepalce  == FuncExecuteID )
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else if (isOnline == false)
            {
                // Offline allow-list: a subset of five functions from the online list.
                if (SigmaFuncExecuteID.OriginSet == FuncExecuteID  ||
                    SigmaFuncExecuteID.InitSafety == FuncExecuteID  ||
                    SigmaFuncExecuteID.GAINL_FILTNotchmNNA8 == FuncExecuteID  ||
                    SigmaFuncExecuteID.SafetySettingSetCheck == FuncExecuteID  ||
                    SigmaFuncExecuteID.AxisRepalce == FuncExecuteID )
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// 各インスタンスの破棄処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Sets only the flag; there are no resources to release.
            if (_disposed)
                return;
            _disposed = true;
        }

        /// <summary>
        /// デストラクタを利用して、忘れたdisposを呼び出します
        /// </summary>
        ~FunctionMenuModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

/*
 * Keeps, for one servo axis, a set of life-assessment monitor items keyed by item type, and
 * refreshes their values through the servo function interface. A derived class fills _monitorDatas
 * from its own constructor through RegisterMonitorDatas. Each read then builds a request whose
 * valid flags name only the registered items, calls the servo interface, caps out-of-range life
 * values, and writes each item's Value or null. Reads come either directly from InitializeData or
 * from a LifeAssessmentGetValueRequestEvent handled on the UI thread, which republishes the result
 * as a LifeAssessmentUpdateRequestEvent; UpdateData takes such a result and writes it into the
 * items. A failed read marks the model as disconnected and keeps the error code.
 */
#region "" class.

#region Using

using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;
using NorroBex.Modules.LifeAssessment.Events;
using NorroBex.Modules.LifeAssessment.Interface;
using static NorroBex.Infrastructure.Interfaces.ComponentInfo;

#endregion

namespace NorroBex.Modules.LifeAssessment.Models
{
    /// <summary>
    /// The base constructor never calls RegisterMonitorDatas, so a derived class must call it in
    /// its own constructor. Until it does, _monitorDatas is empty and every read requests nothing
    /// and updates nothing.
    /// </summary>
    public abstract class LifeAssessmentDataModel : ILifeAssessmentDataModel, IDisposable
    {

        #region Fields
        /// <summary>
        /// Protected so that derived classes can make their own model queries through it, as the
        /// Sigma7 model does.
        /// </summary>
        protected readonly IFunctionServo _functionServo;
        readonly IEventAggregator _eventAggregator;
        readonly IComponentService _componentService;
        readonly uint _axisComponentId;

        /// <summary>
        /// Axis index taken from the component at construction; it is the axis number passed to
        /// every life-assessment read.
        /// </summary>
        ushort _axisNo;
        /// <summary>
        /// Rewritten by every read: true after a failed read, or after a read in which every valid
        /// flag came back false.
        /// </summary>
        private bool _disconnectFlag;
        private uint _disconnectErrorCode;
        protected EvlavanServoAXIS_INFO _axisInfo;
        /// <summary>
        /// The registered items. Their keys decide which valid flags a read requests and which
        /// items a result updates.
        /// </summary>
        protected Dictionary<LifeMonitorItemType, LifeAssessmentMonitorData> _monitorDatas = new Dictionary<LifeMonitorItemType, LifeAssessmentMonitorData>();
        /// <summary>
        /// Never created here. It is assigned from outside through Timer, and StartTimer and
        /// StopTimer only toggle IsEnabled.
        /// </summary>
        DispatcherTimer _timer;
        bool _disposed;
        #endregion

        #region Properties
        public uint AxisComponentId => _axisComponentId;
        // ModelはビューからExtensionModeを取得したい
        // LifeAssessmentGetValue() が必要な情報として呼び出すが、ビューを持たないListModelからも呼ばれるため、
        // ここで定義しておく
        public virtual LifeMonExtensionMode ExtensionMode => LifeMonExtensionMode.SigmaX;
        // ServoType情報が必要なProcessで使用する。
        public virtual bool IsLinearMotor => false;
        public virtual bool IsDDMotor => false;
        public virtual bool IsCACP => false;
        public virtual bool IsSGD72 => false;

        public DispatcherTimer Timer
        {
            get => _timer;
            set => _timer = value;
        }

        public virtual bool IsDisConnectFlag => _disconnectFlag;

        /// <summary>
        /// Holds the last nonzero error code; a later successful read does not reset it.
        /// </summary>
        public uint DisconnectErrorCode => _disconnectErrorCode;
        #endregion

        /// <summary>
        /// The axis index is read once here, so the model stays bound to that axis for its whole
        /// life.
        /// </summary>
        public LifeAssessmentDataModel(IEventAggregator eventAggregator, IUnityContainer container, uint axisComponentId, EvlavanServoAXIS_INFO axisInfo)
        {
            _functionServo = container.Resolve<IFunctionServo>();
            _eventAggregator = eventAggregator;
            _disconnectFlag = false;
            _axisComponentId = axisComponentId;
            _axisInfo = axisInfo;

            _componentService = container.Resolve<IComponentService>();
            var component = _componentService.GetComponent(axisComponentId);
            _axisNo = (ushort)component.GetAxisIndex();

            // Handled on the UI thread, so each requested read runs there. Dispose(true) removes
            // this subscription.
            _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentGetValueRequestEvent>()
                .Subscribe(OnGetValueRequest, ThreadOption.UIThread);
        }

        /// <summary>
        /// Returns null for a type that RegisterMonitorDatas did not add.
        /// </summary>
        public LifeAssessmentMonitorData GetData(LifeMonitorItemType type)
        {
            if (_monitorDatas.ContainsKey(type))
            {
                return _monitorDatas[type];
            }

            return null;
        }

        /// <summary>
        /// Builds a new list on each call, in dictionary enumeration order.
        /// </summary>
        public List<LifeAssessmentMonitorData> GetDataList() => _monitorDatas.Values.ToList();

        /// <summary>
        /// The update runs even when the read fails; in that case every valid flag is false, so
        /// every registered item's Value becomes null. The return value tells the caller whether
        /// the read succeeded.
        /// </summary>
        public bool InitializeData()
        {
            var isGetValue = GetCurrentValue(true, out EvlavanServoLIFEASSESSMENT_INFO info);
            UpdateDataFrom(info, isInitial: true);
            return isGetValue;
        }

        /// <summary>
        /// Applies a result that was already read, for example one carried by the update event.
        /// With isInitial false, the life items keep their current values.
        /// </summary>
        public void UpdateData(bool isInitial, EvlavanServoLIFEASSESSMENT_INFO info)
        {
            UpdateDataFrom(info, isInitial);
        }

        /// <summary>
        /// Does nothing until a timer has been assigned through Timer.
        /// </summary>
        public void StartTimer()
        {
            if (_timer != null)
            {
                _timer.IsEnabled = true;
            }
        }

        public void StopTimer()
        {
            if (_timer != null)
            {
                _timer.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns false and sets the disconnect state on any nonzero error code. On success, it
        /// derives the disconnect flag from the returned valid flags and then caps the life values.
        /// </summary>
        protected bool GetCurrentValue(bool isInitial, out EvlavanServoLIFEASSESSMENT_INFO info)
        {
            info = CreateInfoParameter(isInitial);

            // Zero means no error. It stays zero unless the connection check or the read reports a
            // code.
            uint ret = 0;
            // The connection check runs only for the initial read, and only when the parent device
            // is not a dummy (offline) one. If the check fails, the last error code becomes ret
            // and the read below is skipped.
            if (isInitial)
            {
                var id = _componentService.GetComponentParentID(_axisComponentId);
                var parentType = _componentService.GetComponentDeviceType(id);
                if (parentType != DeviceTypeNum.DEVICE_DUMMY)
                {
                    // A return of 1 counts as success here, as it does for the other servo
                    // interface calls in this file.
                    if (1 != _functionServo.YeCheckConnectServoIF(id))
                    {
                        // If the reported error code is 0, ret stays 0 and the read below still
                        // goes ahead.
                        _functionServo.YeGetLastErrorIF(ref ret);
                    }
                }
            }
            if (ret == 0)
            {
                ret = GetLifeAssessmentInfo(_axisNo, info);
            }
            // Clearing all 20 valid flags makes the later UpdateDataFrom set every registered
            // item's Value to null rather than writing stale numbers.
            if (ret != 0)
            {
                info.bValid_ServoEnv = false;
                info.bValid_MotorEnv = false;
                info.bValid_FanLife = false;
                info.bValid_CondenserLife = false;
                info.bValid_RelayLife = false;
                info.bValid_DBRelayLife = false;
                info.bValid_ServoMotor1Life = false;
                info.bValid_ServoMotor2Life = false;
                info.bValid_ServoOverheatMargin = false;
                info.bValid_ServoEnergizingTime = false;
                info.bValid_ServoEncoderCommErrors = false;
                info.bValid_ServoMLinkCommErros = false;
                info.bValid_MotorOverheatMargin = false;
                info.bValid_MotorPowerSupplyingTime = false;
                info.bValid_MotorLEDLightIntensity = false;
                info.bValid_MotorTotalRotations = false;
                info.bValid_MotorPowerVoltage = false;
                info.bValid_MotorBatteryVoltage = false;
                info.bValid_MotorBearingLife = false;
                info.bValid_MotorOilSealLife = false;
                _disconnectErrorCode = ret;
                _disconnectFlag = true;
                return false;
            }
            // A call can succeed and still mark the axis as disconnected, when the device reports
            // no valid item at all.
            _disconnectFlag = CheckAllInvalidData(info);
            // The caps are applied only to a successful read; a failed read returns before this
            // point with every flag already false.
            CoordinateGetValue(info);
            return true;
        }

        /// <summary>
        /// Returns true only when all 20 valid flags are false. A single valid flag is enough to
        /// return false.
        /// </summary>
        bool CheckAllInvalidData(EvlavanServoLIFEASSESSMENT_INFO info)
        {
            if (!info.bValid_ServoEnv && !info.bValid_MotorEnv && !info.bValid_FanLife
                && !info.bValid_CondenserLife && !info.bValid_RelayLife && !info.bValid_DBRelayLife
                && !info.bValid_ServoMotor1Life && !info.bValid_ServoMotor2Life && !info.bValid_ServoOverheatMargin
                && !info.bValid_ServoEnergizingTime && !info.bValid_ServoEncoderCommErrors
                && !info.bValid_ServoMLinkCommErros && !info.bValid_MotorOverheatMargin
                && !info.bValid_MotorPowerSupplyingTime && !info.bValid_MotorLEDLightIntensity
                && !info.bValid_MotorTotalRotations && !info.bValid_MotorPowerVoltage 
                && !info.bValid_MotorBatteryVoltage && !info.bValid_MotorBearingLife 
                && !info.bValid_MotorOilSealLife)
            {
                return true;
            }
            return false;
        }

        /// <summary>異常値などを調整するための値を変更</summary>
        void CoordinateGetValue(EvlavanServoLIFEASSESSMENT_INFO info)
        {
            // SigmaX
            if (info.bValid_FanLife && info.nValue_FanLife > 10000)
            {
                // A life value is examined only when its flag is valid and it exceeds 10000. For
                // example, 12000 becomes 10000; exactly 65535 clears the flag and zeroes the
                // value; 9000 is left as it is.
                if (info.nValue_FanLife != 65535)
                {
                    info.nValue_FanLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_FanLifeでは見る必要がない
                    info.bValid_FanLife = false;
                    info.nValue_FanLife = 0;
                }
            }
            // The same rule applies to each of the other life items: cap at 10000, except that
            // exactly 65535 makes the item invalid with a value of 0.
            if (info.bValid_CondenserLife && info.nValue_CondenserLife > 10000)
            {
                if (info.nValue_CondenserLife != 65535)
                {
                    info.nValue_CondenserLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_CondenserLifeでは見る必要がない
                    info.bValid_CondenserLife = false;
                    info.nValue_CondenserLife = 0;
                }
            }
            if (info.bValid_RelayLife && info.nValue_RelayLife > 10000)
            {
                if (info.nValue_RelayLife != 65535)
                {
                    info.nValue_RelayLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_RelayLifeでは見る必要がない
                    info.bValid_RelayLife = false;
                    info.nValue_RelayLife = 0;
                }
            }
            if (info.bValid_DBRelayLife && info.nValue_DBRelayLife > 10000)
            {
                if (info.nValue_DBRelayLife != 65535)
                {
                    info.nValue_DBRelayLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_DBRelayLifeでは見る必要がない
                    info.bValid_DBRelayLife = false;
                    info.nValue_DBRelayLife = 0;
                }
            }
            // The motor bearing and oil seal life items follow the same cap-or-invalidate rule.
            if (info.bValid_MotorBearingLife && info.nValue_MotorBearingLife > 10000)
            {
                if (info.nValue_MotorBearingLife != 65535)
                {
                    info.nValue_MotorBearingLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_MotorBearingLifeでは見る必要がない
                    info.bValid_MotorBearingLife = false;
                    info.nValue_MotorBearingLife = 0;
                }
            }
            if (info.bValid_MotorOilSealLife && info.nValue_MotorOilSealLife > 10000)
            {
                if (info.nValue_MotorOilSealLife != 65535)
                {
                    info.nValue_MotorOilSealLife = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_MotorOilSealLifeでは見る必要がない
                    info.bValid_MotorOilSealLife = false;
                    info.nValue_MotorOilSealLife = 0;
                }
            }


            // Sigma7
            if (info.bValid_ServoMotor1Life && info.nValue_ServoMotor1Life > 10000) 
            {
                // The two Sigma7 servo motor life items are handled with the same 10000 cap and
                // 65535 invalidation.
                if (info.nValue_ServoMotor1Life != 65535)
                {
                    info.nValue_ServoMotor1Life = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_ServoMotor1Lifeでは見る必要がない
                    info.bValid_ServoMotor1Life = false;
                    info.nValue_ServoMotor1Life = 0;
                }
            }
            if (info.bValid_ServoMotor2Life && info.nValue_ServoMotor2Life > 10000)
            {
                if (info.nValue_ServoMotor2Life != 65535)
                {
                    info.nValue_ServoMotor2Life = 10000;
                }
                else
                {
                    // 想定ではinvalidになる。invalidの場合はnValue_ServoMotor2Lifeでは見る必要がない
                    info.bValid_ServoMotor2Life = false;
                    info.nValue_ServoMotor2Life = 0;
                }
            }
            // LED light intensity has no invalidating value and is only capped at 1000. For
            // example, 1200 becomes 1000.
            if (info.bValid_MotorLEDLightIntensity && info.nValue_MotorLEDLightIntensity > 1000) 
            {
                info.nValue_MotorLEDLightIntensity = 1000;
            }
        }

        /// <summary>
        /// Returns 0 when the interface call returns 1. Otherwise it returns the interface's last
        /// error code, and a reported code of 0 would be read by the caller as success.
        /// </summary>
        uint GetLifeAssessmentInfo(ushort axisNo, EvlavanServoLIFEASSESSMENT_INFO info)
        {
            var ret = _functionServo.YeGetLifeAssessmentInfoIF(axisNo, ref info);
            if (1 != ret)
            {
                uint servoErrorCode = 0;
                _functionServo.YeGetLastErrorIF(ref servoErrorCode);
                return servoErrorCode;
            }
            return 0;
        }

        /// <summary>
        /// Each read gets a fresh request. Its extension mode comes from the virtual ExtensionMode,
        /// so a derived model that overrides it changes what is requested.
        /// </summary>
        EvlavanServoLIFEASSESSMENT_INFO CreateInfoParameter(bool isInitial)
        {
            var info = new EvlavanServoLIFEASSESSMENT_INFO();
            info.nExtensionMode = (ushort)ExtensionMode;
            foreach (var item in _monitorDatas)
            {
                SetInfoValidParameter(item.Key, isInitial, info);
            }
            return info;
        }

        /// <summary>
        /// Environment, time, count, voltage, margin and intensity items are requested on every
        /// read. The life items (fan, condenser, relay, DB relay, both servo motors, bearing, oil
        /// seal) are requested only when isInitial is true. Types without a case are ignored.
        /// </summary>
        void SetInfoValidParameter(LifeMonitorItemType type, bool isInitial, EvlavanServoLIFEASSESSMENT_INFO info)
        {
            switch (type)
            {
                case LifeMonitorItemType.ServoEnv:
                    info.bValid_ServoEnv = true;
                    break;
                case LifeMonitorItemType.MotorEnv:
                    info.bValid_MotorEnv = true;
                    break;
                case LifeMonitorItemType.FanLife:
                    if (isInitial)
                    {
                        info.bValid_FanLife = true;
                    }
                    break;
                case LifeMonitorItemType.CondenserLife:
                    if (isInitial)
                    {
                        info.bValid_CondenserLife = true;
                    }
                    break;
                case LifeMonitorItemType.RelayLife:
                    if (isInitial)
                    {
                        info.bValid_RelayLife = true;
                    }
                    break;
                case LifeMonitorItemType.DBRelayLife:
                    if (isInitial)
                    {
                        info.bValid_DBRelayLife = true;
                    }
                    break;
                case LifeMonitorItemType.ServoMotor1Life:
                    if (isInitial)
                    {
                        info.bValid_ServoMotor1Life = true;
                    }
                    break;
                case LifeMonitorItemType.ServoMotor2Life:
                    if (isInitial)
                    {
                        info.bValid_ServoMotor2Life = true;
                    }
                    break;
                case LifeMonitorItemType.ServoOverheatMargin:
                    info.bValid_ServoOverheatMargin = true;
                    break;
                case LifeMonitorItemType.ServoEnergizingTime:
                    info.bValid_ServoEnergizingTime = true;
                    break;
                case LifeMonitorItemType.ServoEncoderCommErrors:
                    info.bValid_ServoEncoderCommErrors = true;
                    break;
                case LifeMonitorItemType.ServoMLinkCommErros:
                    info.bValid_ServoMLinkCommErros = true;
                    break;
                case LifeMonitorItemType.MotorOverheatMargin:
                    info.bValid_MotorOverheatMargin = true;
                    break;
                case LifeMonitorItemType.MotorPowerSupplyingTime:
                    info.bValid_MotorPowerSupplyingTime = true;
                    break;
                case LifeMonitorItemType.MotorLEDLightIntensity:
                    info.bValid_MotorLEDLightIntensity = true;
                    break;
                case LifeMonitorItemType.MotorTotalRotations:
                    info.bValid_MotorTotalRotations = true;
                    break;
                case LifeMonitorItemType.MotorPowerVoltage:
                    info.bValid_MotorPowerVoltage = true;
                    break;
                case LifeMonitorItemType.MotorBatteryVoltage:
                    info.bValid_MotorBatteryVoltage = true;
                    break;
                case LifeMonitorItemType.MotorBearingLife:
                    if (isInitial)
                    {
                        info.bValid_MotorBearingLife = true;
                    }
                    break;
                case LifeMonitorItemType.MotorOilSealLife:
                    if (isInitial)
                    {
                        info.bValid_MotorOilSealLife = true;
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Only registered items are touched, so values the device returns for unregistered types
        /// are dropped.
        /// </summary>
        void UpdateDataFrom(EvlavanServoLIFEASSESSMENT_INFO info, bool isInitial)
        {
            foreach (var item in _monitorDatas)
            {
                SetDataValue(item.Key, item.Value, isInitial, info);
            }
        }

        /// <summary>
        /// Mirrors SetInfoValidParameter. On non-initial reads the life items are skipped, so they
        /// keep the Value from the last initial read instead of being set to null.
        /// </summary>
        void SetDataValue(LifeMonitorItemType type, LifeAssessmentMonitorData data, bool isInitial, EvlavanServoLIFEASSESSMENT_INFO info)
        {
            switch (type)
            {
                case LifeMonitorItemType.ServoEnv:
                    SetDataValueOf(info.bValid_ServoEnv, data, info.nValue_ServoEnv);
                    break;
                case LifeMonitorItemType.MotorEnv:
                    SetDataValueOf(info.bValid_MotorEnv, data, info.nValue_MotorEnv);
                    break;
                case LifeMonitorItemType.FanLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_FanLife, data, info.nValue_FanLife);
                    }
                    break;
                case LifeMonitorItemType.CondenserLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_CondenserLife, data, info.nValue_CondenserLife);
                    }
                    break;
                case LifeMonitorItemType.RelayLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_RelayLife, data, info.nValue_RelayLife);
                    }
                    break;
                case LifeMonitorItemType.DBRelayLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_DBRelayLife, data, info.nValue_DBRelayLife);
                    }
                    break;
                case LifeMonitorItemType.ServoMotor1Life:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_ServoMotor1Life, data, info.nValue_ServoMotor1Life);
                    }
                    break;
                case LifeMonitorItemType.ServoMotor2Life:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_ServoMotor2Life, data, info.nValue_ServoMotor2Life);
                    }
                    break;
                case LifeMonitorItemType.ServoOverheatMargin:
                    SetDataValueOf(info.bValid_ServoOverheatMargin, data, info.nValue_ServoOverheatMargin);
                    break;
                case LifeMonitorItemType.ServoEnergizingTime:
                    SetDataValueOf(info.bValid_ServoEnergizingTime, data, info.nValue_ServoEnergizingTime);
                    break;
                case LifeMonitorItemType.ServoEncoderCommErrors:
                    SetDataValueOf(info.bValid_ServoEncoderCommErrors, data, info.nValue_ServoEncoderCommErrors);
                    break;
                case LifeMonitorItemType.ServoMLinkCommErros:
                    SetDataValueOf(info.bValid_ServoMLinkCommErros, data, info.nValue_ServoMLinkCommErros);
                    break;
                case LifeMonitorItemType.MotorOverheatMargin:
                    SetDataValueOf(info.bValid_MotorOverheatMargin, data, info.nValue_MotorOverheatMargin);
                    break;
                case LifeMonitorItemType.MotorPowerSupplyingTime:
                    SetDataValueOf(info.bValid_MotorPowerSupplyingTime, data, info.nValue_MotorPowerSupplyingTime);
                    break;
                case LifeMonitorItemType.MotorLEDLightIntensity:
                    SetDataValueOf(info.bValid_MotorLEDLightIntensity, data, info.nValue_MotorLEDLightIntensity);
                    break;
                case LifeMonitorItemType.MotorTotalRotations:
                    SetDataValueOf(info.bValid_MotorTotalRotations, data, info.nValue_MotorTotalRotations);
                    break;
                case LifeMonitorItemType.MotorPowerVoltage:
                    SetDataValueOf(info.bValid_MotorPowerVoltage, data, info.nValue_MotorPowerVoltage);
                    break;
                case LifeMonitorItemType.MotorBatteryVoltage:
                    SetDataValueOf(info.bValid_MotorBatteryVoltage, data, info.nValue_MotorBatteryVoltage);
                    break;
                case LifeMonitorItemType.MotorBearingLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_MotorBearingLife, data, info.nValue_MotorBearingLife);
                    }
                    break;
                case LifeMonitorItemType.MotorOilSealLife:
                    if (isInitial)
                    {
                        SetDataValueOf(info.bValid_MotorOilSealLife, data, info.nValue_MotorOilSealLife);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The value is stored boxed as object, and null marks an invalid reading for the item.
        /// </summary>
        void SetDataValueOf(bool isValid, LifeAssessmentMonitorData data, object value)
        {
            if (isValid)
            {
                data.Value = value;
            }
            else
            {
                data.Value = null;
            }
        }

        /// <summary>
        /// A failed read publishes nothing, so subscribers to the update event only ever receive
        /// successful results. The disconnect state is still updated.
        /// </summary>
        async void OnGetValueRequest(bool isInitial)
        {
            var isGetValue = GetCurrentValue(isInitial, out EvlavanServoLIFEASSESSMENT_INFO info);
            if (!isGetValue)
            {
                return;
            }

            // The read itself runs synchronously on the UI thread; only the publish is handed to a
            // thread-pool thread.
            await Task.Run(() =>
            {
                OnUpdated(isInitial, info);
            });
        }

        void OnUpdated(bool isInitial, EvlavanServoLIFEASSESSMENT_INFO info)
        {
            // The payload pairs the isInitial flag with the read result, the same two values that
            // UpdateData takes.
            _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentUpdateRequestEvent>().Publish(new Tuple<bool, EvlavanServoLIFEASSESSMENT_INFO>(isInitial, info));
        }

        /// <summary>
        /// The _disposed guard makes repeated calls harmless. The finalizer path only sets the
        /// flag, because the timer and the event subscription are touched only when disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            if (disposing)
            {
                StopTimer();
                _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentGetValueRequestEvent>().Unsubscribe(OnGetValueRequest);
            }
        }

        ~LifeAssessmentDataModel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once the explicit Dispose has run, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implementations add entries to _monitorDatas. Dictionary.Add throws ArgumentException if
        /// the same type is added twice, so each type may be registered only once.
        /// </summary>
        protected abstract void RegisterMonitorDatas();
    }
}
#endregion //" class."

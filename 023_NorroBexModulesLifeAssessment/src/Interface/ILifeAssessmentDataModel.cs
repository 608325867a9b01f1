/*
 * Declares the contract for a life-assessment data source tied to one axis component, together
 * with two enums it uses. An implementation reports the axis ID, the drive generation and several
 * motor or drive flags, and its disconnect state with an error code. It hands out monitor data
 * either per item, by LifeMonitorItemType, or as a whole list. It owns a replaceable
 * DispatcherTimer with start and stop calls, and it refreshes its data from an info structure
 * passed into UpdateData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;

namespace NorroBex.Modules.LifeAssessment.Interface
{
    public interface ILifeAssessmentDataModel : IDisposable
    {
        uint AxisComponentId { get; }
        LifeMonExtensionMode ExtensionMode { get; }
        bool IsLinearMotor { get; }
        bool IsDDMotor { get; }
        bool IsCACP { get; }
        bool IsSGD72 { get; }
        DispatcherTimer Timer { get; set; }
        bool IsDisConnectFlag { get; }
        uint DisconnectErrorCode { get; }

        LifeAssessmentMonitorData GetData(LifeMonitorItemType type);
        List<LifeAssessmentMonitorData> GetDataList();
        /// <summary>
        /// Returns whether initialization succeeded, so callers can tell whether the data is
        /// usable.
        /// </summary>
        bool InitializeData();
        /// <summary>
        /// The isInitial flag tells the implementation whether this update is the first fill of the
        /// data or a later refresh.
        /// </summary>
        void UpdateData(bool isInitial, EvlavanServoLIFEASSESSMENT_INFO info);
        void StartTimer();
        void StopTimer();
    }

    /// <summary>
    /// Sigma7 is member 0, so a default or unset value of this enum reads as Sigma7.
    /// </summary>
    public enum LifeMonExtensionMode
    {
        Sigma7,
        SigmaV,
        SigmaX,
    }

    /// <summary>
    /// The numbers are fixed explicitly from 1 to 20, so casts from stored integers keep their
    /// meaning; 0 is not a named member, so the default value matches no item.
    /// </summary>
    public enum LifeMonitorItemType
    {
        ServoEnv = 1,
        MotorEnv = 2,
        FanLife = 3,
        CondenserLife = 4,
        RelayLife = 5,
        DBRelayLife = 6,
        ServoMotor1Life = 7,
        ServoMotor2Life = 8,
        ServoOverheatMargin = 9,
        ServoEnergizingTime = 10,
        ServoEncoderCommErrors = 11,
        ServoMLinkCommErros = 12,
        MotorOverheatMargin = 13,
        MotorPowerSupplyingTime = 14,
        MotorLEDLightIntensity = 15,
        MotorTotalRotations = 16,
        MotorPowerVoltage = 17,
        MotorBatteryVoltage = 18,
        MotorBearingLife = 19,
        MotorOilSealLife = 20,
    }
}

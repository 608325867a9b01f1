/*
 * Declares an observable, axis-bound version of the life-assessment data model with the same
 * properties and queries as ILifeAssessmentDataModel. It adds IsInitialized. Initialization here
 * receives a Unity container and the axis ID, and UpdateData takes only the isInitial flag, with
 * no info structure, so the implementation must obtain fresh data on its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

using Microsoft.Practices.Unity;

using NorroBex.Modules.LifeAssessment.DataItem;

namespace NorroBex.Modules.LifeAssessment.Interface
{
    /// <summary>
    /// Monitor data model definition
    /// </summary>
    public interface IObservableLifeAssessmentModel : IDisposable
    {
        bool IsInitialized { get; }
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
        /// The container and axis ID come in here rather than through a constructor, so the model
        /// is not bound to an axis until this call.
        /// </summary>
        bool InitializeData(IUnityContainer container, uint axisComponentId);
        void UpdateData(bool isInitial);
        void StartTimer();
        void StopTimer();
    }
}

/*
 * Serves as the single object that callers use for one axis's life assessment, passing work on to
 * a series-specific data model chosen at initialization. InitializeData reads the axis info,
 * builds a SigmaV, Sigma7 or SigmaX model on a private event aggregator, and subscribes
 * OnUpdateRequest to that aggregator's update event. UpdateData publishes a get-value request on
 * the same aggregator. Update events published there reach the model's UpdateData on the UI
 * thread. Dispose releases the model and removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment.DataItem;
using NorroBex.Modules.LifeAssessment.Events;
using NorroBex.Modules.LifeAssessment.Interface;

namespace NorroBex.Modules.LifeAssessment.Models
{
    public class ObservableLifeAssessmentModel : BindableBase, IObservableLifeAssessmentModel, IDisposable
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;

        private ILifeAssessmentDataModel _model = null;
        private bool _disposed = false;

        public bool IsInitialized
        {
            // True from InitializeData until disposal, which sets _model back to null.
            get { return _model != null; }
        }

        /// <summary>
        /// This property and the ones down to DisconnectErrorCode, as well as GetDataList, read
        /// _model without a null check. They therefore need InitializeData to have run; check
        /// IsInitialized first.
        /// </summary>
        public uint AxisComponentId
        {
            get { return _model.AxisComponentId; }
        }

        public LifeMonExtensionMode ExtensionMode
        {
            get { return _model.ExtensionMode; }
        }

        public bool IsLinearMotor
        {
            get { return _model.IsLinearMotor; }
        }

        public bool IsDDMotor
        {
            get { return _model.IsDDMotor; }
        }

        public bool IsCACP
        {
            get { return _model.IsCACP; }
        }

        public bool IsSGD72
        {
            get { return _model.IsSGD72; }
        }

        public DispatcherTimer Timer
        {
            get { return _model.Timer; }
            set { _model.Timer = value; }
        }

        public bool IsDisConnectFlag
        {
            get { return _model.IsDisConnectFlag; }
        }

        public uint DisconnectErrorCode
        {
            get { return _model.DisconnectErrorCode; }
        }

        public ObservableLifeAssessmentModel(IUnityContainer container)
        {
            this._componentService = container.Resolve<IComponentService>();
            // Each instance gets a new aggregator rather than one resolved from the container. The
            // two life assessment events used here only reach subscribers that hold this
            // aggregator, such as the data model it is handed to.
            this._eventAggregator = new EventAggregator();
        }

        public LifeAssessmentMonitorData GetData(LifeMonitorItemType type)
        {
            // Returns null before initialization or after disposal instead of throwing.
            if (_model == null)
            {
                return null;
            }

            return _model.GetData(type);
        }

        public List<LifeAssessmentMonitorData> GetDataList()
        {
            return _model.GetDataList();
        }

        public bool InitializeData(IUnityContainer container, uint axisComponentId)
        {
            // The model is built before the subscription is made, and the method returns the
            // model's own InitializeData result.
            _model = CreateDataModel(container, axisComponentId);
            // With ThreadOption.UIThread, Prism runs OnUpdateRequest on the UI thread whatever
            // thread publishes the update.
            _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentUpdateRequestEvent>().Subscribe(OnUpdateRequest, ThreadOption.UIThread);

            return _model.InitializeData();
        }

        /// <summary>
        /// Update the monitor data.
        /// </summary>
        public void UpdateData(bool isInitial)
        {
            // Only publishes the request with isInitial as its payload. Any data that results
            // comes back later through OnUpdateRequest.
            _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentGetValueRequestEvent>().Publish(isInitial);
        }

        public void StartTimer()
        {
            if (_model != null)
            {
                _model.StartTimer();
            }
        }

        public void StopTimer()
        {
            if (_model != null)
            {
                _model.StopTimer();
            }
        }

        private void OnUpdateRequest(Tuple<bool, EvlavanServoLIFEASSESSMENT_INFO> arg)
        {
            // Updates that arrive after disposal has cleared _model are dropped.
            if (_model != null)
            {
                _model.UpdateData(arg.Item1, arg.Item2);
            }
        }

         private ILifeAssessmentDataModel CreateDataModel(IUnityContainer container, uint axisComponentId)
         {
             var axisInfo = _componentService.GetComponentAxisInfo(axisComponentId);

             // Values 6 and 7 give the SigmaV model; 4, 5 and 9 through 12 give Sigma7. Values 13,
             // 14 and any other value, 8 for example, give SigmaX.
             switch (axisInfo.lSeriesID)
             {
                 case 6:
                 case 7:
                     return new LifeAssessmentSigmaVDataModel(_eventAggregator, container, axisComponentId, axisInfo);
                 case 4:
                 case 5:
                 case 9:
                 case 10:
                 case 11:
                 case 12:
                     return new LifeAssessmentSigma7DataModel(_eventAggregator, container, axisComponentId, axisInfo);
                 case 13:
                     return new LifeAssessmentSigmaXDataModel(_eventAggregator, container, axisComponentId, axisInfo);
                 case 14:
                     return new LifeAssessmentSigmaXDataModel(_eventAggregator, container, axisComponentId, axisInfo);
                 default:
                     return new LifeAssessmentSigmaXDataModel(_eventAggregator, container, axisComponentId, axisInfo);
             }
         }

         protected virtual void Dispose(bool disposing)
         {
             if (_disposed)
             {
                 return;
             }

             // The flag is set before cleanup, so a second Dispose call returns at once.
             _disposed = true;

             if (disposing)
             {
                 // Free other state (managed objects) here.
                 if (_model != null)
                 {
                     _model.Dispose();
                     _model = null;
                     // The unsubscribe sits inside the model check. If InitializeData never ran,
                     // there is no subscription to remove.
                     _eventAggregator.GetEvent<LifeAssessmentEvents.LifeAssessmentUpdateRequestEvent>().Unsubscribe(OnUpdateRequest);
                 }
             }
         }

         ~ObservableLifeAssessmentModel()
         {
             // The finalizer passes false, which only marks the object disposed and leaves the
             // model and the subscription untouched.
             Dispose(false);
         }

         public void Dispose()
         {
             Dispose(true);
             // After an explicit Dispose the finalizer has nothing left to do, so it is
             // suppressed.
             GC.SuppressFinalize(this);
         }
    }
}

/*
 * Reads and writes a servo inertia parameter through IFunctionServo, using services resolved from
 * the Unity container at construction. Call SetAxisCompID first, because both methods address the
 * axis it stores. GetInertiaPrmInfo finds the parameter's ID, fetches its info and reads its
 * current value. SetInertiaValue writes a new value keyed by info.id, the field GetInertiaPrmInfo
 * fills. A servo call counts as successful only when it returns 1u.
 */
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.Models.Inertia
{
    public class InertiaWizardModel
    {
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IFunctionServo _functionServo;
        private readonly IMessageBoxService _msgboxService;
        private readonly IErrorService _errorService;
        private readonly IFunctionService _funcCallService;

        #region Constants

        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        #endregion

        #region Members

        /// <summary>
        /// Passed to every servo call; stays 0 until SetAxisCompID sets it.
        /// </summary>
        private uint m_AxisCompID;
        private string m_strColon = string.Empty;

        #endregion

        #region Lifecycle

        public InertiaWizardModel(IUnityContainer container)
        {
            _container = container;
            _resourceService = container.Resolve<IResourceService>();
            _functionServo = container.Resolve<IFunctionServo>();
            _msgboxService = container.Resolve<IMessageBoxService>();
            _errorService = container.Resolve<IErrorService>();
            _funcCallService = container.Resolve<IFunctionService>();

            m_strColon = _resourceService.GetResourceString(_resxName, "LABEL_COLON");
        }

        public void SetAxisCompID(uint axisCompID)
        {
            m_AxisCompID = axisCompID;
        }

        #endregion

        #region Methods

        public bool GetInertiaPrmInfo(ref EvlavanServoPRMINFO info, ref uint inertiaVal)
        {
            bool result = false;
            uint nID = 0;

            // The && chain short-circuits, so each call runs only if the one before returned 1u.
            // nID from the first call feeds the second, and info.id from the second feeds the
            // third.
            if((_functionServo.YeGetMormentOfInertiaIDIF(m_AxisCompID, ref nID) == 1u) &&
                (_functionServo.YeGetPrmInfoIF(m_AxisCompID, nID, ref info) == 1u) &&
                (_functionServo.YeGetPrmValueIF(m_AxisCompID, 0, info.id, ref inertiaVal) == 1u))
            {
                result = true;
            }

            return result;
        }

        public bool SetInertiaValue(EvlavanServoPRMINFO info, uint inertiaVal)
        {
            bool result = false;

            // Only info.id is read from info; any return other than 1u gives false.
            if(_functionServo.YeSetPrmValueIF(m_AxisCompID, 0, info.id, inertiaVal) == 1u)
            {
                result = true;
            }

            return result;
        }
        #endregion


        #region Dispose
        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            // Disposing only sets this flag, so repeated calls do nothing further.
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}

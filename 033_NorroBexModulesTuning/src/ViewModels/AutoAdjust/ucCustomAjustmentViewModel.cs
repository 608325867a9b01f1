/*
 * Popup content for choosing one of two custom-adjustment functions on an axis. Each of the two
 * lazily built commands resolves the axis index from the component ID given to the constructor and
 * asks the function service to run the matching function. It then closes the popup through
 * CommandPopupClose, but only if the host has set it. When the stored component reports
 * UInt32.MaxValue as its parent, its first child component is used to read the axis index instead.
 * A nonzero result from the function call is reported to the user with a resource-string message
 * box.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Views.AutoAdjust;
using System;
using System.Windows;
using System.Windows.Input;

using System.Windows.Forms;

using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Tuning.Controls;
using NorroBex.Modules.Tuning.Views;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using NorroBex.Modules.Tuning.Interface;
using NorroBex.Modules.Tuning.DataItem;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    /// <summary>
    /// Services are resolved once in the constructor; m_AxisCompID is an inherited field that holds
    /// the component the adjustment targets.
    /// </summary>
    public class ucCustomAjustmentViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        private readonly IUnityContainer _container;
        private readonly IResourceService _resourceService;
        private readonly IComponentService _componentService;
        private readonly IFunctionCompatible _functionCompatible;
        private readonly IMessageBoxService _msgboxService;

        // UCリソースキー
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        #region Public Properties

        /// <summary>
        /// Popup Close Command
        /// </summary>
        public ICommand CommandPopupClose { get; set; }

        /// <summary>
        /// Popup window
        /// </summary>
        public Window ParentPopWindow { get; set; }

        /// <summary>
        /// Command: Custom 
        /// </summary>
        private DelegateCommand _CommandCustom;
        public ICommand CommandCustom
        {
            get
            {
                // The command is created on first read and reused, so every binding that reads the
                // property shares one instance.
                if (this._CommandCustom == null) this._CommandCustom = new DelegateCommand(OnOpenCustom);
                return this._CommandCustom;
            }
        }

        /// <summary>
        /// Command: Gain switch 
        /// </summary>
        private DelegateCommand _CommandGainSw;
        public ICommand CommandGainSw
        {
            get
            {
                if (this._CommandGainSw == null) this._CommandGainSw = new DelegateCommand(OnOpenGainSw);
                return this._CommandGainSw;
            }
        }

        #endregion


        #region コンストラクタ
        /// <summary>
        /// The container must already have IComponentService, IFunctionCompatible,
        /// IMessageBoxService and IResourceService registered; nothing is sent to the device until
        /// a command runs.
        /// </summary>
        public ucCustomAjustmentViewModel(IUnityContainer container, uint axisCompID)
        {
            _container = container;
            _componentService = _container.Resolve<IComponentService>();
            _functionCompatible = container.Resolve<IFunctionCompatible>();
            _msgboxService = _container.Resolve<IMessageBoxService>();
            _resourceService = _container.Resolve<IResourceService>();

            m_AxisCompID = axisCompID;
        }

        /// <summary>
        /// This view model has nothing to confirm, so it answers false to every close query from
        /// the popup host.
        /// </summary>
        public bool PopupClose()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Open Custom
        /// </summary>
        private void OnOpenCustom()
        {
            // The popup is closed only after the function call returns, including when it failed
            // and a message was shown.
            CallCustomAjustment((int)MenuType.Custom);
            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }

        /// <summary>
        /// Open GainSw
        /// </summary>
        private void OnOpenGainSw()
        {
            CallCustomAjustment((int)MenuType.GainSw);
            if (this.CommandPopupClose != null) this.CommandPopupClose.Execute(null);
        }

        /// <summary>
        /// Call custom ajustment. 
        /// </summary>
        /// <param name="MenuID"></param>
        private void CallCustomAjustment(int MenuID)
        {
            ushort axis = 0;

            //ポジションのGにはCompIDが来ない。
            var axisCompID = m_AxisCompID;
            // When the parent lookup returns UInt32.MaxValue, the loop takes just the first child
            // and breaks; if there are no children, the original ID is kept.
            if (_componentService.GetComponentParentID(axisCompID) == UInt32.MaxValue)
            {
                foreach (var chiledCompId in _componentService.GetComponentList(axisCompID))
                {
                    axisCompID = chiledCompId;
                    break;
                }
            }
            axis = (ushort)_componentService.GetComponent(axisCompID).GetAxisIndex();

            // POPUP_SERVO_CUST_FUNC_ID is the fallback for any MenuID other than Custom or GainSw;
            // for example, MenuType.Custom maps to ONE_PARA and MenuType.GainSw maps to GAIN_SW.
            SigmaFuncExecuteID cmd = SigmaFuncExecuteID.POPUP_SERVO_CUST_FUNC_ID;
            if (MenuID == (int)MenuType.Custom)
            {
                cmd = SigmaFuncExecuteID.ONE_PARA;
            }
            else if (MenuID == (int)MenuType.GainSw)
            {
                cmd = SigmaFuncExecuteID.GAIN_SW;
            }
            // The call side is registered for the same command and axis before the function itself
            // is executed.
            _functionCompatible.SwSetCallSideID(cmd, axis);

            // Any nonzero return counts as failure; only then is the PRGJOG_EXECUTE resource text
            // shown as an information box with a single OK button.
            if (_functionCompatible.SigmaFuncExecute(cmd, axis) != 0)
            {
                // MFG 実行失敗メッセージ
                _msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "PRGJOG_EXECUTE"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Holds no resources; the flag only makes repeated Dispose calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
        }
        #endregion
    }
}

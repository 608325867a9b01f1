using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// This class controls the display of the message box. 
    /// This service is an independent class that directly calls Win32API. 
    /// It is injected into other views (or viewmodels) to control the display of the message box.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        /// <summary>
        /// Window type
        /// </summary>
        public enum WarningType
        {
            Caution = 0,
            Danger = 1,
            // Other names the parts use for the caution window:
            Binary = Caution, WARN_ONESIDE = Caution, OVER_WRITE = Caution,
        }

        /// <summary>
        /// Icon type
        /// </summary>
        public enum IconType
        {
            Information = 0, Question = 1, Warning = 2, Error = 3
        }

        /// <summary>
        /// _container
        /// </summary>
        private readonly IUnityContainer container;

        /// <summary>
        /// _applicationInfoService
        /// </summary>
        private readonly IApplicationInfoService applicationInfoService;

        /// <summary>
        /// _progressWindowService
        /// </summary>
        private readonly IProgressWindowService progressWindowService;

        /// <summary>
        /// Title
        /// </summary>
        private string title;

        /// <summary>
        /// Busy
        /// </summary>
        private bool _busy = false;

        /// <summary>
        /// Busy
        /// </summary>
        /// <remarks>
        /// getter and setter for Busy.
        /// </remarks>
        public bool Busy
        {
            get
            {
                return _busy;
            }

            set
            {
                _busy = value;
            }
        }

        /// <summary>
        /// MessageBoxService Contractor
        /// </summary>
        /// <param name="container">Container</param>
        public MessageBoxService(IUnityContainer container)
        {
            this.container = container;
            this.applicationInfoService = container.Resolve<IApplicationInfoService>();
            this.progressWindowService = container.Resolve<IProgressWindowService>();
            this.title = this.applicationInfoService.GetApplicationTitle();
        }

        /// <summary>
        /// Display of message box and pulling focus
        /// </summary>
        /// <param name="msg">Character string</param>
        /// <param name="btn">The button displayed by MessageBox</param>
        /// <param name="icon">The icon displayed by MessageBox</param>
        /// <param name="defaultBtn">Default selected by MessageBox</param>
        /// <returns>Return value</returns>
        public DialogResult ShowMsg(string msg, MessageBoxButtons btn, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            DialogResult result;
            // The caller's module name, with ".dll" removed, picks the owner window; it reads the
            // frame one level up, so this must stay called directly by the code whose view should
            // own the dialog.
            string className = new StackFrame(1).GetMethod().ReflectedType.Module.Name.Replace(".dll", string.Empty);

            // The main window is the owner unless a floating docked pane hosts a view whose type
            // name contains the caller's module name.
            Window activeWindow = System.Windows.Application.Current.MainWindow;

            // Detach the window type
            foreach (var window in System.Windows.Application.Current.Windows.OfType<LayoutAnchorableFloatingWindowControl>())
            {
                LayoutAnchorableFloatingWindow model = window.Model as LayoutAnchorableFloatingWindow;
                if (model != null)
                {
                    // Check whether the detachment window is the view we have created.
                    foreach (var anchorabled in model.Descendents().OfType<Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable>())
                    {
                        // A substring match, so any content type whose full name contains the
                        // module name counts; the inner break leaves only the inner loop, so a
                        // later floating window that also matches wins.
                        if (anchorabled.Content.GetType().ToString().IndexOf(className) > -1)
                        {
                            activeWindow = window;
                            break;
                        }
                    }
                }
            }

            // focus
            if (activeWindow != null)
            {
                // Setting Topmost on and then off again brings the owner to the front without
                // leaving it pinned above other windows.
                activeWindow.Topmost = true;
                activeWindow.Activate();
                activeWindow.Topmost = false;
            }

            // Display of a message box without the safety
            result = progressWindowService.ShowMsg(msg, title, btn, icon, defaultBtn);
            if (result == DialogResult.None)
            {
                // Display of general-purpose message box
                result = System.Windows.Forms.MessageBox.Show(new WpfConvertWin32Window(activeWindow), msg, title, btn, icon, defaultBtn);
            }


            // Pending input and render work is drained before returning, so the closed dialog is
            // repainted away before the caller continues.
            DoEvents();

            return result;
        }

        /// <summary>
        /// Display Message Warning
        /// </summary>
        /// <param name="summary">Summary</param>
        /// <param name="msg">Message</param>
        /// <param name="type">Window type</param>
        /// <param name="btn">Button of MessageBox</param>
        /// <param name="defaultResult">The button initially displayed in message box</param> 
        /// <returns>Dialog Result</returns>
        public DialogResult ShowWarningMsg(string summary, string msg, WarningType type = WarningType.Caution, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None)
        {
            IWarningMessageBoxViewModel view = new IWarningMessageBoxViewModel();
            WarningMessageBoxViewModel viewModel = new WarningMessageBoxViewModel(this.container, type, title, summary, msg, btn, defaultResult);

            // Display createchild view
            view.ShowModalView(viewModel);

            DoEvents();

            return viewModel.Result;
        }

        /// <summary>
        /// Error Message Display
        /// </summary>
        /// <param name="info">Axis error information</param>
        /// <param name="list">Warning code list</param>
        public void ShowErrorMsg(ErrorInfo info, List<uint> list)
        {
            // Busy stays true only while the modal error dialog is open; if showing it throws,
            // Busy is left true.
            Busy = true;

            // The code is shown as eight lowercase hex digits, so 255 becomes "0x000000ff",
            // followed by a new line and the description.
            string summary = Properties.Resources.ErrMsgBoxHeader + string.Format("0x{0:x8}", info.Code) + "\n" + info.Description;

            // The axis view and view model are registered again on every call, so the error dialog
            // can resolve them when it is built.
            this.container.RegisterType<IErrorMessageBoxAxisView, Views.ErrorMessageBoxAxisView>();
            this.container.RegisterType<IErrorMessageBoxAxisViewModel, ViewModels.ErrorMessageBoxAxisViewModel>();

            IErrorMessageBoxViewModel view = new IErrorMessageBoxViewModel();
            ErrorMessageBoxViewModel viewModel = new ErrorMessageBoxViewModel(container, title, summary, info.Cause, info.Measure, list);

            // Display createchild view
            view.ShowModalView(viewModel);

            Busy = false;

            DoEvents();
        }

        /// <summary>
        /// DoEvents to wait the release
        /// </summary>
        private void DoEvents()
        {
            // A nested message loop runs until a Background-priority callback ends the frame,
            // which processes every queued item of higher priority first.
            DispatcherFrame frame = new DispatcherFrame();

            DispatcherOperationCallback callback = new DispatcherOperationCallback((obj) =>
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            });

            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, callback, frame);

            try
            {
                // Exceptions from the nested loop are swallowed, so a failure while draining never
                // reaches the caller of a dialog method.
                System.Windows.Threading.Dispatcher.PushFrame(frame);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reset Message Box Title
        /// </summary>
        public void ReSetTitle()
        {
            // Only dialogs opened after this call use the new title; the constructor reads it
            // once.
            this.title = this.applicationInfoService.GetApplicationTitle();
        }

        /// <summary>
        /// Display message box with safety mark
        /// </summary>
        /// <param name="summary">Summary</param>
        /// <param name="msg">Message</param>
        /// <param name="SafetyTarget">Risk target</param>
        /// <param name="type">The icon displayed by MessageBox</param>
        /// <param name="btn">The button displayed by MessageBox</param>
        /// <param name="defaultResult">Default selected by MessageBox</param>
        /// <returns>Return value</returns>
        public DialogResult SafetyShowMsg(string summary, string msg, ref bool SafetyTarget, MessageBoxIcon type, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None)
        {
            ISafetyMessageBoxViewModel view = new ISafetyMessageBoxViewModel();
            SafetyMessageBoxViewModel viewModel = new SafetyMessageBoxViewModel(container, type, title, summary, msg, btn, defaultResult);

            // display createchild view
            view.ShowModalView(viewModel);

            // The ref flag is written only after the modal dialog has closed, with the value the
            // dialog left in Starget.
            SafetyTarget = viewModel.Starget;

            DoEvents();

            return viewModel.Result;
        }

        /// <summary>
        /// Asmx connection to AvalonDock, the HTML control is overwritten with an error. Display a message indicating this.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <returns>Dialog Result</returns>
        public DialogResult AsmxSafetyShowMsg(string msg)
        {
            IAsmxSafetyMessageBoxViewModel view = new IAsmxSafetyMessageBoxViewModel();
            AsmxSafetyMessageBoxViewModel viewModel = new AsmxSafetyMessageBoxViewModel(container, title, msg);

            // Display createchild view
            view.ShowModalView(viewModel);

            DoEvents();

            return viewModel.Result;
        }

        /// <summary>
        /// Display Safety Message Warning
        /// </summary>
        /// <param name="summary">Summary</param>
        /// <param name="msg">Message</param>
        /// <param name="SafetyTarget">Risky target</param>
        /// <param name="type">Window type</param>
        /// <param name="btn">Button of MessageBox</param>
        /// <param name="defaultResult">The button initially displayed in message box</param> 
        /// <returns>Dialog Result</returns>
        public DialogResult SafetyShowWarningMsg(string summary, string msg, ref bool SafetyTarget, WarningType type = WarningType.Caution, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None)
        {
            ISafetyWarningMessageBoxViewModel view = new ISafetyWarningMessageBoxViewModel();
            SafetyWarningMessageBoxViewModel viewModel = new SafetyWarningMessageBoxViewModel(container, type, title, summary, msg, btn, defaultResult);

            // Display createchild view
            view.ShowModalView(viewModel);

            // The ref flag is written only after the modal dialog has closed, with the value the
            // dialog left in Starget.
            SafetyTarget = viewModel.Starget;

            DoEvents();

            return viewModel.Result;
        }

        /// <summary>
        /// Display of Safety Measures
        /// </summary>
        /// <param name="sDangerDesc">Dangercontents</param>
        /// <param name="bGroup1TitleDisp">Whether to display group title 1</param>
        /// <param name="listGroup1">Groupcontents 1</param>
        /// <param name="bGroup2TitleDisp">Whether to display group title 2</param>
        /// <param name="listGroup2">Groupcontents 2</param>
        /// <param name="bGroup3TitleDisp">Whether to display group title 3</param>
        /// <param name="listGroup3">Groupcontents 3</param>
        /// <param name="sSampleNote">Sample message</param>
        /// <param name="sDangerDescNote">Contents Message</param>
        /// <param name="btn">Button</param>
        /// <param name="defaultResult">Default button</param>
        /// <param name="buttonAlignment">Button alignment field</param>
        /// <returns>Dialog Result</returns>
        public DialogResult ShowDangerMsg(string sDangerDesc,
                                          bool bGroup1TitleDisp = false,
                                          List<SAFETY_NOTES> listGroup1 = null,
                                          bool bGroup2TitleDisp = false,
                                          List<ADJUSTMEN_NOTES> listGroup2 = null,
                                          bool bGroup3TitleDisp = false,
                                          List<OTHER_NOTES> listGroup3 = null,
                                          string sSampleNote = "",
                                          MessageBoxButtons btn = MessageBoxButtons.OK,
                                          DialogResult defaultResult = DialogResult.OK,
                                          System.Windows.HorizontalAlignment buttonAlignment = System.Windows.HorizontalAlignment.Right,
                                          string sDangerDescNote = "",
                                          WarningType type = WarningType.Danger)
        {
            IDangerMessageBoxViewModel view = new IDangerMessageBoxViewModel();
            DangerMessageBoxViewModel viewModel = new DangerMessageBoxViewModel(container, title, sDangerDesc,
                                                                                bGroup1TitleDisp, listGroup1,
                                                                                bGroup2TitleDisp, listGroup2,
                                                                                bGroup3TitleDisp, listGroup3,
                                                                                sSampleNote, btn, defaultResult,
                                                                                buttonAlignment, sDangerDescNote, type);

            // Display createchild view
            view.ShowModalView(viewModel);

            DoEvents();

            return viewModel.Result;
        }

        /// <summary>
        /// Display modified parameters
        /// </summary>
        /// <param name="summary">Summary</param>
        /// <param name="msg">Message</param>
        /// <param name="isError">Judgement of warning or error</param>
        /// <param name="dataList">List of parameters</param>
        /// <param name="btn">Button of MessageBox</param>
        /// <param name="defaultResult">The button initially displayed in message box</param> 
        /// <returns>Dialog Result</returns>
        public DialogResult ShowUpdatedParameterMsg(string summary, string msg, bool isError, List<ParameterListItem> dataList, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None)
        {
            IUpdatedParameterMessageBoxViewModel view = new IUpdatedParameterMessageBoxViewModel();
            UpdatedParameterMessageBoxViewModel viewModel = 
                new UpdatedParameterMessageBoxViewModel(this.container, title, summary, msg, isError, dataList, btn, defaultResult);

            // Display createchild view
            view.ShowModalView(viewModel);

            DoEvents();

            // This always returns OK, whatever the dialog's own result was.
            return DialogResult.OK;
        }
    }
}

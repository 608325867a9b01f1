/*
 * Supplies bindable state for a parameter-change confirmation window: a title, a header line, a
 * list of ChangeParamInfo and a detail string, plus OK and Cancel commands. The constructor
 * resolves IResourceService from the Unity container and builds TitleComment by formatting the
 * LABEL_CHANGEPARAM_HEADER resource with TITLE_MAIN. Either command records the choice in OKFlg
 * and then sets CloseWindow to true. The nested attached behavior closes a Window when its Close
 * property becomes true, so a window whose Close is bound to CloseWindow shuts itself.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.Controls
{
    internal class ucDevlessParamChangeWindowViewModel : BindableBase
    {
        private readonly IResourceService _resourceService;

        #region プロパティ

        public string WindowTitle
        {
            get
            {
                return _WindowTitle;
            }
            set
            {
                SetProperty(ref _WindowTitle, value);
            }
        }
        public string TitleComment
        {
            get
            {
                return _TitleComment;
            }
            set
            {
                SetProperty(ref _TitleComment, value);
            }
        }
        public List<ChangeParamInfo> Parameters
        {
            get
            {
                return _Parameters;
            }
            set
            {
                SetProperty(ref _Parameters, value);
            }
        }
        public string ParamChangeDetail
        {
            get { return _ParamChangeDetail; }
            set
            {
                SetProperty(ref _ParamChangeDetail, value);
            }
        }

        /// <summary>
        /// Starts as true from its field, while IscheckedChangeNg starts false; no code in this
        /// class reads either.
        /// </summary>
        public bool IscheckedChangeOk
        {
            get { return _IscheckedChangeOk; }
            set
            {
                SetProperty(ref _IscheckedChangeOk, value);
            }
        }

        private bool _IscheckedChangeNg;
        public bool IscheckedChangeNg
        {
            get { return _IscheckedChangeNg; }
            set
            {
                SetProperty(ref _IscheckedChangeNg, value);
            }
        }

        private bool _closeWindow;
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set
            {
                SetProperty(ref _closeWindow, value);
            }
        }
        /// <summary>
        /// A plain auto-property that raises no change notification, unlike the properties above.
        /// </summary>
        public bool OKFlg { get; set; }
        #endregion

        #region ボタン定義

        private const string BTN_OK = "OK";
        private DelegateCommand _OKCommand;
        /// <summary>
        /// Each command is created on its first read and the same instance is returned afterwards.
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                if (_OKCommand == null)
                {
                    _OKCommand = new DelegateCommand(ClickOKBtn);
                }
                return _OKCommand;
            }
        }
        private DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new DelegateCommand(ClickCancelBtn);
                }
                return _CancelCommand;
            }
        }
        #endregion

        public ucDevlessParamChangeWindowViewModel(IUnityContainer container)
        {
            // Resolve throws if the container has no IResourceService registered.
            _resourceService = container.Resolve<IResourceService>();

            // _resxName is declared below but is a field initializer, and C# runs those before the
            // constructor body, so it is already set here.
            TitleComment = String.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_HEADER")
                , _resourceService.GetResourceString(_resxName, "TITLE_MAIN"));
        }
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        private string _WindowTitle = String.Empty;
        private string _TitleComment = String.Empty;
        private List<ChangeParamInfo> _Parameters = new List<ChangeParamInfo>();
        private string _ParamChangeDetail = String.Empty;
        private bool _IscheckedChangeOk = true;

        private void ClickOKBtn()
        {
            OKFlg = true;
            // OKFlg is assigned first, so it already holds the choice by the time CloseWindow
            // changes.
            CloseWindow = true;
        }

        private void ClickCancelBtn()
        {
            OKFlg = false;
            CloseWindow = true;
        }


        public class CloseProcessingConfirmationWindowAttachedBehavior
        {
            public static readonly DependencyProperty CloseProperty =
                DependencyProperty.RegisterAttached(
                    "Close", typeof(bool), typeof(ucDevlessParamChangeWindowViewModel.CloseProcessingConfirmationWindowAttachedBehavior),
                    new PropertyMetadata(false, OnCloseChanged)
                );

            public static bool GetClose(DependencyObject obj)
                => (bool)obj.GetValue(CloseProperty);

            public static void SetClose(DependencyObject obj, bool value)
                => obj.SetValue(CloseProperty, value);

            static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                // Only a true value on a Window closes anything; other targets and false are
                // ignored. Setting true again while it is already true raises no change and closes
                // nothing.
                if ((d as Window) is Window window && GetClose(d))
                    window.Close();
            }
        }
    }
}

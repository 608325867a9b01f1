/*
 * View model for a dialog that picks the UI language from the cultures the resource service
 * supports. Loaded fetches those cultures, turns each into a localized label with
 * GetLanguageByCultureInfo, preselects the current culture's label and records it. OkClick
 * compares the chosen label with the recorded one. On a change it shows a restart notice and asks
 * the resource service to switch to the first supported culture with that label. The view binds to
 * labels rather than cultures, and both buttons close the dialog through CloseWindow.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Input;

namespace NorroBex.ViewModels
{
    class LangSettingViewModel : BindableBase, ILangSettingViewModel, IDisposable
    {
        #region -- 定数

        #endregion

        #region -- メンバ変数

        /// <summary>DI Container</summary>
        private readonly IUnityContainer _container;
        /// <summary>イベントアグリゲータ</summary>
        private readonly IEventAggregator _eventAggregator;
        private readonly IResourceService _resourceService;
        private readonly IMessageBoxService _msgboxService;

        CultureInfo _cultureInfoEn = CultureInfo.CreateSpecificCulture("en");
        CultureInfo _cultureInfoJa = CultureInfo.CreateSpecificCulture("ja");
        CultureInfo _cultureInfoZhHans = CultureInfo.CreateSpecificCulture("zh-Hans");
        /// <summary>
        /// Label selected when the dialog loaded; OkClick acts only if the current label differs
        /// from it.
        /// </summary>
        private string _selectLanguageTemp;

        /// <summary>
        /// Set true by both buttons; the property raises a change notification for the bound view.
        /// </summary>
        bool _closeWindow;

        #region - 現状
        /// <summary>IsDisposed</summary>
        private bool _disposed;
        #endregion
        #endregion

        #region -- プロパティ変数

        /// <summary>Windowクローズ</summary>
        public bool CloseWindow
        {
            get
            {
                return _closeWindow;
            }
            set
            {
                SetProperty(ref _closeWindow, value);
            }
        }

        /// <summary>言語リストを返すプロパティ</summary>
        public List<string> LangList
        {
            get { return _langList; }
            set { SetProperty(ref _langList, value); }
        }

        /// <summary>選択されている言語を返すプロパティ</summary>
        public string SelectLanguage
        {
            get
            {
                return _selectLanguage;
            }
            set
            {
                SetProperty(ref _selectLanguage, value);
            }
        }
        #endregion

        #region -- プロパティ変数
        #region - 言語
        /// <summary>言語リスト</summary>
        List<string> _langList;
        /// <summary>選択されている言語</summary>
        string _selectLanguage;
        #endregion
        #endregion

        #region -- コマンド宣言
        private DelegateCommand _loadedCommand;                     //< 起動時イベント 
        private DelegateCommand _okClickCommand;     //< OKボタンクリックイベント
        private DelegateCommand _cancelClickCommand;     //< Cancel button click event
        #endregion

        #region -- コマンド
        #region - 表示
        /// <summary>起動時イベント</summary>
        public ICommand LoadedCommand
        {
            get
            {
                return _loadedCommand ?? (_loadedCommand = new DelegateCommand(Loaded, CanLoaded));
            }
        }
        private bool CanLoaded()
        {
            return true;
        }

        /// <summary>
        /// Set by Loaded and read by OkClick, so OK needs Loaded to have run first.
        /// </summary>
        List<CultureInfo> _cultureList;
        private void Loaded()
        {
            string langsString;
            List<string> langsList = new List<string>();
            // Labels are added in the same order as the cultures, so LangList[i] describes
            // _cultureList[i].
            _cultureList = _resourceService.GetSupportCultureInfo();
            foreach (CultureInfo selectInfo in _cultureList)
            {
                langsString = GetLanguageByCultureInfo(selectInfo);
                langsList.Add(langsString);
            }

            LangList = langsList;

            // If the current culture is none of the three known ones, the English label is
            // preselected.
            CultureInfo selInfo = _resourceService.GetSelectCultureInfo();
            SelectLanguage = GetLanguageByCultureInfo(selInfo);
            _selectLanguageTemp = this.SelectLanguage;
        }

        /// <summary>
        /// CultureInfoに応じて、言語名を返す。
        /// </summary>
        /// <param name="selectInfo"></param>
        /// <returns></returns>
        private string GetLanguageByCultureInfo(CultureInfo selectInfo)
        {
            // Matches on Name against specific cultures; CreateSpecificCulture turns a neutral
            // name into a specific one, e.g. "en" into "en-US". Any other culture, including a
            // neutral one, gets the English label, so several cultures can share that label.
            string retStr;

            if (selectInfo.Name == _cultureInfoEn.Name)
            {
                retStr = _resourceService.GetResourceString("NorroBex.Properties.Resources", "SetLangEnglish");
            }
            else if (selectInfo.Name == _cultureInfoJa.Name)
            {
                retStr = _resourceService.GetResourceString("NorroBex.Properties.Resources", "SetLangJapanese");
            }
            else if (selectInfo.Name == _cultureInfoZhHans.Name)
            {
                retStr = _resourceService.GetResourceString("NorroBex.Properties.Resources", "SetLangZhHans");
            }
            else
            {
                retStr = _resourceService.GetResourceString("NorroBex.Properties.Resources", "SetLangEnglish");
            }

            return retStr;
        }
        #endregion

        #region - OK
        /// <summary>OKボタンクリックイベント</summary>
        public ICommand OkClickCommand
        {
            get
            {
                return _okClickCommand ?? (_okClickCommand = new DelegateCommand(OkClick, CanOkClick));
            }
        }
        private bool CanOkClick()
        {
            return true;
        }
        private void OkClick()
        {
            // Labels are compared, so choosing a different culture that has the same label counts
            // as no change.
            if (_selectLanguageTemp != this.SelectLanguage)
            {
                string msg = _resourceService.GetResourceString("NorroBex.Properties.Resources", "msgSetLangOK");
                DialogResult msgBtn;
                msgBtn = _msgboxService.ShowMsg(msg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);

                // The first culture whose label matches wins; when several cultures are shown as
                // English, the earliest in _cultureList is applied.
                foreach (CultureInfo selectInfo in _cultureList)
                {
                    if (GetLanguageByCultureInfo(selectInfo) == this.SelectLanguage)
                    {
                        _resourceService.ChangeUICulture(selectInfo.Name,false);
                        break;
                    }
                }
            }

            // Closes whether or not anything changed.
            CloseWindow = true;
        }
        #endregion

        #region - Cancel
        /// <summary>Cancel button click event</summary>
        public ICommand CancelClickCommand
        {
            get
            {
                return _cancelClickCommand ?? (_cancelClickCommand = new DelegateCommand(CancelClick, CanCancelClick));
            }
        }
        private bool CanCancelClick()
        {
            return true;
        }
        private void CancelClick()
        {
            CloseWindow = true;
        }
        #endregion
        #endregion

        #region -- コンストラクタ
        /// <summary>
        /// The container must resolve these three services; _cultureList stays null until Loaded
        /// runs.
        /// </summary>
        public LangSettingViewModel(IUnityContainer container)
        {
            this._container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _resourceService = container.Resolve<IResourceService>();
            _msgboxService = container.Resolve<IMessageBoxService>();
        }

        #endregion

        #region -- IDisposable
        /// <summary>Resources release process</summary>
        /// <param name="disposing">True: dispose managed resources</param>
        /// <remarks>
        ///   If the derived class release by the overriding does not require,
        ///  it is not necessary to call this method.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. Only an explicit Dispose clears and drops LangList,
            // leaving _cultureList to the garbage collector.
            if (_disposed) return;
            _disposed = true;
            if (disposing)
            {
                if (this.LangList != null)
                {
                    this.LangList.Clear();
                    this.LangList = null;
                }
            }
        }

        /// <summary>Destructor</summary>
        ~LangSettingViewModel()
        {
            Dispose(false);
        }

        /// <summary>Resources release process</summary>
        /// <remarks>
        ///   It's not necessary to should compel override
        ///   this method in the derived class.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

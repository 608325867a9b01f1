/*
 * View model for a language dialog that either follows the current UI culture or stores a fixed
 * language ID. Loaded lists the display names of every culture whose LCID fits in one byte,
 * keeping a parallel list of their IDs. It then preselects the stored language, or, when the
 * stored ID is 0, the current culture with the follow option ticked. OkClick compares the choice
 * with what Loaded recorded, shows a restart notice on a change and stores either 0 or the ID
 * found by display name. Both buttons close the window through the CloseWindow flag.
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
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Input;
using NorroBex.Functions.Jaltavia;

namespace NorroBex.ViewModels
{
    class DispLangSettingViewModel : BindableBase, IDispLangSettingViewModel, IDisposable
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
        private string _selectLanguageTemp;
        /// <summary>
        /// Empty string that _selectLanguageTemp is set to when the dialog opens in follow mode;
        /// OkClick compares against it to tell the two opening modes apart.
        /// </summary>
        private string _selectLanguageTempDummy = "";

        /// <summary>
        /// A separate list holding the same element references as the constructor's argument.
        /// </summary>
        List<ItemIncDB> _modelList;

        /// <summary>
        /// Set true by both buttons; the property raises a change notification for the bound view.
        /// </summary>
        bool _closeWindow;
        /// <summary>
        /// Set to false by Loaded in follow mode, which writes this field rather than the property.
        /// </summary>
        bool _cbxLanguageEnabled;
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

        public bool CbxLanguageEnabled
        {
            get
            {
                return _cbxLanguageEnabled;
            }
            set
            {
                SetProperty(ref _cbxLanguageEnabled, value);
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
        /// <summary>
        /// Follow-current-culture option; when true, OkClick stores 0 instead of a specific ID.
        /// </summary>
        bool optionCheckStatus;

        public bool OptionCheckStatus
        {
            get { return optionCheckStatus; }
            set { SetProperty(ref optionCheckStatus, value); }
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
        private DelegateCommand _loadedCommand;                     // 起動時イベント 
        private DelegateCommand _okClickCommand;     // OKボタンクリックイベント
        private DelegateCommand _cancelClickCommand;     // Cancel button click event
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
        /// Parallel lists built by Loaded: list[i] is a display name and lcidlist[i] is its LCID.
        /// LangList refers to the same list object, so disposing the view model empties this one
        /// too.
        /// </summary>
        List<string> list;
        List<int> lcidlist;
        private void Loaded()
        {
            list = new List<string>();
            lcidlist = new List<int>();
            CultureInfo culture;
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
            for (int i = 0; i < cultures.Count(); i++)
            {
                // Keeps cultures whose LCID is between 0 and 255, the one-byte form produced by
                // the & 255 masks below, and that have both a display name and a culture name.
                // Cultures that share a display name both stay, but OkClick only ever finds the
                // first.
                if ( (cultures[i].LCID >= 0) && (cultures[i].LCID <= 255) &&  !string.IsNullOrEmpty(cultures[i].DisplayName)
                    && !string.IsNullOrEmpty(cultures[i].TextInfo.CultureName))
                {
                    list.Add(cultures[i].DisplayName);
                    lcidlist.Add(cultures[i].LCID);
                }
            }

            LangList = list;

            // A stored 0 means follow the current culture.
            int langId = _resourceService.GetSelectLanguage();
            if(langId == 0)
            {
                // Masking keeps the low byte of the current culture's LCID, e.g. 1033 & 255 = 9,
                // which is the LCID of neutral English, so the name shown here is one of the
                // listed entries.
                langId = _resourceService.GetSelectCultureInfo().LCID & 255;
                culture = new CultureInfo(langId, false);
                SelectLanguage = culture.DisplayName;
                // Marks the dialog as opened in follow mode; OkClick relies on this.
                _selectLanguageTemp = _selectLanguageTempDummy;
                OptionCheckStatus = true;
                _cbxLanguageEnabled = false;
            }
            else
            {
                culture = new CultureInfo(langId, false);
                SelectLanguage = culture.DisplayName;
                // Records the preselected name so OkClick can detect a change.
                _selectLanguageTemp = this.SelectLanguage;
            }
        }

        /// <summary>
        /// CultureInfoに応じて、言語名を返す。
        /// </summary>
        /// <param name="selectInfo"></param>
        /// <returns></returns>
        private string GetLanguageByCultureInfo(CultureInfo selectInfo)
        {
            // Maps one of three cultures to a localized label by Name and falls back to the
            // English label for any other. CreateSpecificCulture turns a neutral name into a
            // specific one, e.g. "en" into "en-US", so the comparison is against specific names.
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
            // In follow mode the selection is reset to the current culture, so whatever was picked
            // in the box is not what gets stored.
            if(this.OptionCheckStatus == true)
            {
                int langId = _resourceService.GetSelectCultureInfo().LCID & 255;
                var culture = new CultureInfo(langId, false);
                SelectLanguage = culture.DisplayName;
            }
            // With the follow option on, only a change from a stored ID shows the restart notice
            // and stores 0. Otherwise display names are compared, and only a differing name shows
            // the restart notice and stores a new ID.
            if (this.OptionCheckStatus == true
                ? _selectLanguageTemp != _selectLanguageTempDummy
                : _selectLanguageTemp != this.SelectLanguage)
            {
                string msg = _resourceService.GetResourceString("NorroBex.Properties.Resources", "msgSetLangOK");
                DialogResult msgBtn;
                // The notice only offers OK; the store below runs once it closes.
                msgBtn = _msgboxService.ShowMsg(msg,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    MessageBoxDefaultButton.Button1);

                if (this.OptionCheckStatus == true)
                {
                    // 0 is the stored value that Loaded reads as follow mode.
                    _resourceService.SetSelectLanguage(0);
                }
                else for(int i=0; i < list.Count; i++)
                {
                    // Matches by display name in list order; the LCID at the first equal index is
                    // stored, and if no name matches, nothing is stored even though the notice was
                    // already shown.
                    if (list[i] == this.SelectLanguage)
                    {
                        _resourceService.SetSelectLanguage(lcidlist[i]);
                        break;
                    }
                }
            }

            // Set whether or not anything changed, so OK always closes the dialog.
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
        /// The container must resolve the three services used here. modelList must not be null. Its
        /// elements are copied by reference into a new list, so later adds or removes on the
        /// caller's list leave _modelList unchanged, while changes to the elements themselves are
        /// shared.
        /// </summary>
        public DispLangSettingViewModel(
                            IUnityContainer container,
                            List<ItemIncDB> modelList)
        {
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _resourceService = container.Resolve<IResourceService>();
            _msgboxService = container.Resolve<IMessageBoxService>();

            _modelList = new List<ItemIncDB>();
            for (int i = 0; i < modelList.Count; i++)
            {
                ItemIncDB tempModel = new ItemIncDB();
                tempModel = modelList[i];
                _modelList.Add(tempModel);
            }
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
            // The flag turns later calls into no-ops. Only an explicit Dispose clears LangList,
            // which also empties the list field that OkClick searches, and setting it to null
            // raises a change notification.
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
        ~DispLangSettingViewModel()
        {
            // The finalizer path only sets the flag and leaves the lists to the garbage collector.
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

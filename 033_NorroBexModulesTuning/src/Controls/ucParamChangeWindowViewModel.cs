/*
 * View model for a dialog that warns when a parameter's switch setting differs from the value a
 * function expects. checkParamChangeView calls GetParamsInfo, which chains servo queries to fill
 * the switch info, parameter info, nibble table and current parameter value into fields. It then
 * extracts one hex digit of that value and compares it with the switch's expected value; on a
 * mismatch it fills the before/after display strings and returns false. The OK and Cancel commands
 * record the choice in OKFlg and raise CloseWindow. The constructor must run first, and
 * checkParamChangeView must run before the display properties or GetChangedTuneRessMessage are
 * read.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System.Windows.Input;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Tuning.Controls
{
    /// <summary>
    /// パラメータ変更報知ウィンドウViewModelクラス
    /// </summary>
    class ucParamChangeWindowViewModel : BindableBase
    {

        #region Private フィールド

        /// <summary>リソース文字列用定数クラス</summary>
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        /// <summary>リソースサービス</summary>
        private readonly IResourceService _resourceService;

        /// <summary>アプリケーション情報管理クラス</summary>
        private readonly IApplicationInfoService _applicationInfoService;

        /// <summary>機能共通アクセスクラス</summary>
        private readonly IFunctionServo _functionServo;

        /// <summary>イベント集約インスタンス</summary>
        private readonly IEventAggregator _eventAggregator;

        /// <summary>開始コンポーネント取得クラス</summary>
        private readonly IComponentService _componentService;

        /// <summary> スイッチ変更後の値 </summary>
        private uint m_servoVal;

        /// <summary> 現在処理しているコンポーネント </summary>
        private uint m_AxisCompID;

        /// <summary> スイッチ変更情報 </summary>
        public EvlavanServoNIBBLEPRM_INFO m_nibbleSwInfo;

        /// <summary> ニブル情報  </summary>
        private EvlavanServoNIBBLE_EX_INFO[] m_nibbleinfo;

        /// <summary>OKを表示するボタンの文字出力変数</summary>
        private const string BTN_OK = "OK";

        /// <summary>パラメータ情報</summary>
        public EvlavanServoPRMINFO m_prmInfo = new EvlavanServoPRMINFO();

        #endregion

        #region Public プロパティ

        /// <summary>タイトル</summary>
        private string _WindowTitle = string.Empty;
        public string WindowTitle
        {
            get { return _WindowTitle; }
            // SetProperty from BindableBase only raises PropertyChanged when the new value
            // differs, and every bindable property here follows this pattern.
            set { SetProperty(ref _WindowTitle, value); }
        }

        /// <summary>ヘッダー</summary>
        private string _Header = string.Empty;
        public string Header
        {
            get { return _Header; }
            set { SetProperty(ref _Header, value); }
        }

        /// <summary>パラメータ番号</summary>
        private string _ParamId = string.Empty;
        /// <summary>パラメータ番号</summary>
        public string ParamId
        {
            get { return _ParamId; }
            set { SetProperty(ref _ParamId, value); }
        }

        /// <summary>パラメータ名</summary>
        private string _ParamName = string.Empty;
        public string ParamName
        {
            get { return _ParamName; }
            set { SetProperty(ref _ParamName, value); }
        }

        /// <summary>スイッチ番号</summary>
        private string _NibbleId = string.Empty;
        public string NibbleId
        {
            get { return _NibbleId; }
            set { SetProperty(ref _NibbleId, value); }
        }

        /// <summary>スイッチ名</summary>
        private string _NibbleName = string.Empty;
        public string NibbleName
        {
            get { return _NibbleName; }
            set { SetProperty(ref _NibbleName, value); }
        }
        /// <summary>スイッチ番号(変更後)</summary>
        private string _NibbleIdChange = string.Empty;
        public string NibbleIdChange
        {
            get { return _NibbleIdChange; }
            set { SetProperty(ref _NibbleIdChange, value); }
        }

        /// <summary>スイッチ名(変更後)</summary>
        private string _NibbleNameChange = string.Empty;
        public string NibbleNameChange
        {
            get { return _NibbleNameChange; }
            set { SetProperty(ref _NibbleNameChange, value); }
        }

        /// <summary>部分変更パラメータ変更詳細ラベル</summary>
        private string _ParamChangeDetail = string.Empty;
        public string ParamChangeDetail
        {
            get { return _ParamChangeDetail; }
            set { SetProperty(ref _ParamChangeDetail, value); }
        }

        /// <summary>OKチェックボタン</summary>
        private bool _IscheckedChangeOk = false;
        public bool IscheckedChangeOk
        {
            get { return _IscheckedChangeOk; }
            set { SetProperty(ref _IscheckedChangeOk, value); }
        }

        /// <summary>NGチェックボタン</summary>
        private bool _IscheckedChangeNg = false;
        public bool IscheckedChangeNg
        {
            get { return _IscheckedChangeNg; }
            set { SetProperty(ref _IscheckedChangeNg, value); }
        }

        /// <summary>ウィンドウ閉じる指示用</summary>
        private bool _closeWindow = false;
        /// <summary>
        /// Raises PropertyChanged when set to true; a view can bind it to the attached Close
        /// property, whose change handler closes the window once the value is true.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        /// <summary>フック処理キャンセルフラグ</summary>
        public bool OKFlg { get; set; }

        /// <summary>ボタンに適用するコマンド（OKボタン）</summary>
        private DelegateCommand _OKCommand;
        public ICommand OKCommand
        {
            get
            {
                // Created lazily on first read, and the same command instance is returned
                // afterwards.
                if (_OKCommand == null)
                {
                    _OKCommand = new DelegateCommand(this.ClickOKBtn);
                }
                return _OKCommand;
            }
        }

        /// <summary>ボタンに適用するコマンド（キャンセルボタン）</summary>
        private DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new DelegateCommand(this.ClickCancelBtn);
                }
                return _CancelCommand;
            }
        }

        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        ///  <param name="container">Unityインスタンス</param>
        ///  <param name="axisCompID">現在処理しているコンポーネント</param>
        public ucParamChangeWindowViewModel(IUnityContainer container, uint axisCompID)
        {
            // ビューモデル
            _resourceService = container.Resolve<IResourceService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();
            _functionServo = container.Resolve<IFunctionServo>();
            _eventAggregator = container.Resolve<IEventAggregator>();
            _componentService = container.Resolve<IComponentService>();
            // The header resource is a format string whose placeholder receives the main title
            // text.
            Header = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_HEADER"), _resourceService.GetResourceString(_resxName, "TITLE_MAIN"));
            // Every servo query in GetParamsInfo is made for this component.
            m_AxisCompID = axisCompID;
        }

        /// <summary>
        /// パラメータ変更報知Window起動判定
        /// </summary>
        /// <param name="funcId">functionID</param>
        /// <returns>スイッチ値に変更がない場合true、変更がある場合false</returns>
        public bool checkParamChangeView(ushort funcId)
        {
            // Stays true, meaning no dialog is needed, when the queries fail or the digit already
            // matches.
            bool returnFlg = true;
            string fixedText = string.Empty;
            string nibbleId = string.Empty;
            string nibbleName = string.Empty;

            ushort servoVal = 0;
            // Filled by GetParamsInfo with the number of nibble entries; it bounds the digit
            // search afterwards.
            ushort NibNum = 0;

            // Refreshes m_nibbleSwInfo, m_prmInfo, m_nibbleinfo and m_servoVal; on failure the
            // method skips straight to the radio-button defaults.
            if (GetParamsInfo(ref NibNum, funcId))
            {
                // Each digit occupies four bits, counted from the least significant end. For
                // example, m_servoVal 0x1234 with digit 1 shifts right by 4 to 0x123, and masking
                // with 0xF gives 3.
                servoVal = (ushort)((m_servoVal >> m_nibbleSwInfo.digit * 4) & 0xF);
                if (servoVal != m_nibbleSwInfo.value)
                {
                    // Used as the placeholder text whenever a nibble name or value name can't be
                    // found.
                    fixedText = _resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_FIXED");

                    //パラメータ番号とパラメータ名取得
                    ParamId= m_prmInfo.prm_number;
                    ParamName = m_prmInfo.prm_name;

                    //スイッチ番号とスイッチ名取得変更前
                    EvlavanServoNIBBLE_EX_INFO infoNib = new EvlavanServoNIBBLE_EX_INFO();
                    // Fallback built from the digit number and the placeholder; it is replaced
                    // only if an entry for this digit exists.
                    nibbleId = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"),m_nibbleSwInfo.digit, fixedText);      //スイッチ番号

                    // Searches the nibble table by position; when nothing matches, infoNib stays
                    // the freshly created instance.
                    if (GetNibbleDigitInfo(m_nibbleSwInfo.digit, NibNum, ref infoNib))
                    {
                        nibbleId = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), m_nibbleSwInfo.digit, infoNib.nibble_name);            //スイッチ名
                    }

                    NibbleId = nibbleId;

                    EvlavanServoNIBBLE_ELEM infoElem = new EvlavanServoNIBBLE_ELEM();
                    // Fallback for the current-value label; it formats the expected switch value
                    // together with the placeholder.
                    nibbleName = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), m_nibbleSwInfo.value, fixedText);

                    // The current digit taken from the parameter value is the "before" side of the
                    // change.
                    if (GetNibbleElemValInfo(infoNib, servoVal, ref infoElem))
                    {
                        // Builds a label such as "3", the colon resource, then the element's name.
                        nibbleName = servoVal + _resourceService.GetResourceString(_resxName, "LABEL_COLON") + infoElem.nibble_val_name;
                    }

                    NibbleName = nibbleName;

                    //スイッチ番号とスイッチ名取得変更後
                    infoNib = new EvlavanServoNIBBLE_EX_INFO();
                    nibbleId = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), m_nibbleSwInfo.digit, fixedText);      //スイッチ番号
                    if (GetNibbleDigitInfo(m_nibbleSwInfo.digit, NibNum, ref infoNib))
                    {
                        nibbleId = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), m_nibbleSwInfo.digit, infoNib.nibble_name);            //スイッチ名
                    }

                    NibbleIdChange = nibbleId;

                    infoElem = new EvlavanServoNIBBLE_ELEM();
                    nibbleName = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_NIBTITLE"), m_nibbleSwInfo.value, fixedText);

                    // The "after" value is the switch's expected value, which differs from
                    // servoVal on this path.
                    if (GetNibbleElemValInfo(infoNib, m_nibbleSwInfo.value, ref infoElem))
                    {
                        nibbleName = m_nibbleSwInfo.value + _resourceService.GetResourceString(_resxName, "LABEL_COLON") + infoElem.nibble_val_name;
                    }
                    
                    NibbleNameChange = nibbleName;

                    // The detail text names the main title, the OK radio-button label and the
                    // literal OK button caption.
                    ParamChangeDetail = string.Format(_resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_DETAIL"), _resourceService.GetResourceString(_resxName, "TITLE_MAIN"), _resourceService.GetResourceString(_resxName, "LABEL_CHANGEPARAM_RDO_OK"), BTN_OK);

                    // スイッチ値の変更あり
                    returnFlg = false;
                }
            }

            // OKボタン初期選択
            IscheckedChangeOk = true;
            IscheckedChangeNg = false;

            return returnFlg;

        }

        /// <summary>
        /// OK　button event 処理.
        /// </summary>
        private void ClickOKBtn()
        {
            // Set before CloseWindow, so anything reacting to the close already sees the choice.
            OKFlg = true;
            CloseWindow = true;
        }

        /// <summary>
        /// Cancel　button event 処理.
        /// </summary>
        private void ClickCancelBtn()
        {
            // Cancel records a false choice and then requests the close in the same way as OK.
            OKFlg = false;
            CloseWindow =true;
        }

        /// <summary>
        /// パラメータ情報を取得する
        /// </summary>
        private bool GetParamsInfo(ref ushort NibNum, ushort nibbleSwFuncId)
        {
            // Each servo query must return 1 for the next one to run; any other result stops the
            // chain and returns false, leaving later fields as they were.
            bool returnFlg =false;
            //パラメータswitch情報取得
            m_nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            m_prmInfo = new EvlavanServoPRMINFO();

            // パラメータswitch変更前情報取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID, nibbleSwFuncId, ref m_nibbleSwInfo) == 1)
            {
                // パラメータ情報取得(SW表示の情報から取得取得)
                if (_functionServo.YeGetPrmInfoIF(m_AxisCompID, m_nibbleSwInfo.prm_id, ref m_prmInfo) == 1)
                {
                    // ニブルSW数取得
                    if (_functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID, (uint)m_prmInfo.nibble_id, ref NibNum) == 1)
                    {
                        // ニブル情報変数初期化
                        m_nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[NibNum];
                        for (int i = 0; i < NibNum; ++i)
                        {
                            m_nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                        }
                        // ニブル情報ベースの取得
                        if (_functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID, (uint)m_prmInfo.nibble_id, ref m_nibbleinfo) == 1)
                        {
                            // SW数 分のニブルentryを作成
                            for (int i = 0; i < NibNum; ++i)
                            {
                                int index = m_nibbleinfo[i].num;
                                // A num of zero gives an empty element array and skips the inner
                                // loop.
                                m_nibbleinfo[i].nibble = new EvlavanServoNIBBLE_ELEM[m_nibbleinfo[i].num];
                                for (int j = 0; j < index; ++j)
                                {
                                    m_nibbleinfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                                }
                            }
                            // ニブル情報の取得
                            if ((_functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID, (uint)m_prmInfo.nibble_id, ref m_nibbleinfo) == 1)
                               && (_functionServo.YeGetPrmValueIF(m_AxisCompID, 0, m_prmInfo.id, ref m_servoVal) == 1))
                            {
                                returnFlg = true;
                            }
                        }
                    }
                }
            }
            return returnFlg;
        }

        /// <summary>
        /// ニブルSW情報：関数内でスイッチIDを比較して該当情報を返却する
        /// </summary>
        /// <param name="infoNib">取得情報格納構造体</param>
        /// <param name="Digit">取得対象スイッチID</param>
        /// <returns>処理結果</returns>
        private bool GetNibbleDigitInfo(uint Digit, int NibNum, ref EvlavanServoNIBBLE_EX_INFO infoNib)
        {
            // Linear search that returns the first entry whose pos equals Digit; infoNib is left
            // untouched when none matches. NibNum must not exceed the length of m_nibbleinfo.
            bool returnFlg = false;
            //指定スイッチID存在確認
            for (int i = 0; i < NibNum; i++)
            {
                if (m_nibbleinfo[i].pos == Digit)
                {
                    infoNib = m_nibbleinfo[i];
                    returnFlg = true;
                    break;
                }
            }
            return returnFlg;
        }
        /// <summary>
        /// ニブル情報：スイッチの値を比較して該当情報を返却する
        /// </summary>
        /// <param name="infoNib">取得情報格納構造体</param>
        /// <param name="value">取得対象スイッチ値</param>
        /// <returns>処理結果</returns>
        private bool GetNibbleElemValInfo(EvlavanServoNIBBLE_EX_INFO infoNib, int value, ref EvlavanServoNIBBLE_ELEM infoElem)
        {
            // Scans the first num elements and returns the first one whose value matches; infoElem
            // is left untouched otherwise.
            bool returnFlg = false;
            //指定スイッチ値存在確認
            for (int i = 0; i < infoNib.num; i++)
            {
                if (infoNib.nibble[i].value == value)
                {
                    infoElem = infoNib.nibble[i];
                    returnFlg = true;
                    break;
                }
            }
            return returnFlg;
        }

        /// <summary>
        /// パラメータ部分リセットメッセージの取得
        /// </summary>
        /// <returns>メッセージ文字列</returns>
        public string GetChangedTuneRessMessage(int iFuncType)
        {
            // Relies on m_prmInfo from the latest GetParamsInfo call, which is blank until a check
            // has run. An iFuncType of 0 selects the main title, and any other value selects the
            // multi-tuning window title. The resource set is the same one named by _resxName.
            return string.Format(_resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_SRESET_CAUTION"),
                             m_prmInfo.prm_number, m_prmInfo.prm_name,
                             (iFuncType == 0 ? _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "TITLE_MAIN") :
                                               _resourceService.GetResourceString("NorroBex.Modules.Tuning.Properties.Resources", "MULTITUNING_WINDOW_TITLE")));

        }

    }
}

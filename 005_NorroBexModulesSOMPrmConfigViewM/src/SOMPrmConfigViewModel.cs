/*
 * Drives a modal dialog for two jobs: writing safety parameters to a servo (mode 1) and showing
 * mismatched parameters before an axis alarm is cleared (mode 2). Each finished step is marked by
 * recoloring fixed borders and text blocks on the view. SOMPrmDataSetEnd or AlarmExecute starts
 * the model, builds grid rows from its SOMServoPrm array and shows the view; the view's Loaded
 * command then shows the read results. Pressing Write passes the inputs to the model and hides the
 * view with WRITE. ServoWriteSetAfter then reads the servo back and marks each row OK or NG, and
 * the Activated handler shows the matching message. The model gets this instance in its
 * constructor and shares the status, count and error-flag fields, so SOMPrmConfigBegin must set
 * m_nStatus before any list or check method runs.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NorroBex.Modules.SOMPrmConfig.Interface;
using NorroBex.Modules.SOMPrmConfig.Views;
using NorroBex.Modules.SOMPrmConfig.Models;
using NorroBex.Modules.SOMPrmConfig.Properties;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.SOMPrmConfig.ViewModels
{
    // SOMPrmConfigのビューモデルのクラスです
    public class SOMPrmConfigViewModel : BindableBase, ISOMPrmConfigViewModel
    {
        /// <summary>
        /// The model is created in the constructor with a reference back to this view model, and
        /// every list, check and message method reads its m_nStatus, m_nListNum, data arrays and
        /// error flags.
        /// </summary>
        public ObservableSOMPrmConfigModel _observableSOMPrmConfigModel;             // 安全パラメータ不適合情報
        #region 定数定義

        // 画面表示モードの定義
        private const uint m_prmEdit = 1;              // パラメータ変更
        /// <summary>
        /// These two values match the literal case labels 1 and 2 used by the switch statements
        /// below, so a new mode has to be added in both places.
        /// </summary>
        private const uint m_alarmClear = 2;           // アラーム解除

        #endregion
        #region メンバの宣言

        /// <summary>
        /// The view model reaches straight into named controls of this view, so every method that
        /// recolors or hides something depends on those control names existing in the view.
        /// </summary>
        public SOMPrmConfigView SOMPrmConfigView { get; set; }

        // 安全パラメータリストのデータ
        private ObservableCollection<ListSOMPrmConfig> SOMPrmdata;

        // リスト件数
        private ushort nNum;

        // ループカウンタ
        private int i;

        // WRITE⇔OKボタンを切り替える際の排他処理用のチェックフラグ
        private bool _WriteChk = false;
        /// <summary>
        /// Setting the flag to true enables the Write button and false disables it; setting the
        /// current value again returns at once and leaves the button untouched.
        /// </summary>
        public bool WriteChk
        {
            get { return _WriteChk; }
            set
            {
                if (_WriteChk == value) { return; }
                _WriteChk = value;
                if (_WriteChk == true)
                {
                    SOMPrmConfigView.btnWrite.IsEnabled = true;
                }
                else
                {
                    SOMPrmConfigView.btnWrite.IsEnabled = false;
                }
            }
        }

        // OK⇔WRITEボタンを切り替える際の排他処理用のチェックフラグ
        private bool _OKChk = false;
        /// <summary>
        /// Apart from the OK button, in parameter-change mode (status 1) this also repaints the
        /// grid and turns the write-check step on (true) or back to gray (false). In alarm-clear
        /// mode only the button changes.
        /// </summary>
        public bool OKChk
        {
            get { return _OKChk; }
            set
            {
                if (_OKChk == value) { return; }
                _OKChk = value;
                if (_OKChk == true)
                {
                    SOMPrmConfigView.btnOK.IsEnabled = true;
                    // 同時書き込み結果を表示する。
                    if (_observableSOMPrmConfigModel.m_nStatus == m_prmEdit)
                    {
                        SOMPrmConfigView.ParameterList.Invalidate(false);
                        CheckWriteResultEnd(true);
                    }
                }
                else
                {
                    SOMPrmConfigView.btnOK.IsEnabled = false;
                    // パラメータ変更時のみ書き込み結果の表示を戻す
                    if (_observableSOMPrmConfigModel.m_nStatus == m_prmEdit)
                    {
                        SOMPrmConfigView.ParameterList.Invalidate(false);
                        CheckWriteResultEnd(false);
                    }
                }

            }
        }
        #endregion
        #region Modelクラスのプロパティ

        /// <summary>
        /// ShowDialog resets this to CLOSE before the window opens, and the buttons then overwrite
        /// it, so a window closed from its title bar still reports CLOSE and counts as not
        /// accepted.
        /// </summary>
        public DialogResultValue DialogStatus { get; set; }

        #endregion

        #region Delegateコマンド

        private DelegateCommand loadedCommand;
        public ICommand LoadedCommand
        {
            get
            {
                // The command is created on first read and cached in the backing field, so the
                // view always binds to the same instance.
                return loadedCommand ?? (loadedCommand = new DelegateCommand(Loaded));
            }
        }

        private DelegateCommand btnWriteSetCommand;
        public ICommand BtnWriteSetCommand
        {
            get
            {
                return btnWriteSetCommand ?? (btnWriteSetCommand = new DelegateCommand(ServoWriteSet));
            }
        }

        private DelegateCommand btnOKSetCommand;
        public ICommand BtnOKSetCommand
        {
            get
            {
                return btnOKSetCommand ?? (btnOKSetCommand = new DelegateCommand(ConfirmOKSet));
            }
        }

        private DelegateCommand btnCancelSetCommand;
        public ICommand BtnCancelSetCommand
        {
            get
            {
                return btnCancelSetCommand ?? (btnCancelSetCommand = new DelegateCommand(CancelSet));
            }
        }
        #endregion

        // 戻り値用フラグ
        Boolean bRet;

        /// <summary>
        /// Only stores the view and creates the model; no list is built and nothing is shown until
        /// SOMPrmDataSetEnd or AlarmExecute is called.
        /// </summary>
        public SOMPrmConfigViewModel(SOMPrmConfigView _somprmconfigview)
        {
            #region メンバ・プロパティの初期化

            SOMPrmConfigView = _somprmconfigview;

            _observableSOMPrmConfigModel = new ObservableSOMPrmConfigModel(this);

            #endregion
        }

        #region 安全パラメータ変更の始め・終わりの処理

        // 安全パラメータ書き込み処理
        public bool SOMPrmDataSetEnd()
        {

            // The model must be started in mode 1 before the list is built, because
            // MakeSOMPrmListData reads m_nListNum and SOMServoPrm from it.
            _observableSOMPrmConfigModel.SOMPrmConfigBegin((ushort)m_prmEdit);

            MakeSOMPrmListData((ushort)m_prmEdit);

            // The result is true only when the dialog ended with OK or WRITE, as decided in
            // ShowDialog.
            bool RetValue = ShowDialog();

            return RetValue;

        }

        // 軸アラーム解除処理
        public bool AlarmExecute()
        {

            // Alarm-clear mode takes its row count from m_pSafetyUnconformInfo.nCount rather than
            // m_nListNum once the list is built.
            _observableSOMPrmConfigModel.SOMPrmConfigBegin((ushort)m_alarmClear);

            MakeSOMPrmListData((ushort)m_alarmClear);

            ShowDialog();

            // The dialog result is ignored here, so this method reports true whether the user
            // confirmed or not.
            return true;
        }

        public bool ShowDialog()
        {

            DialogStatus = DialogResultValue.CLOSE;

            // The field is reused by each call, so it is set back to true before every showing.
            bRet = true;

            // The title is the resource text followed by " AXIS#", the axis index and the extended
            // address, concatenated with no separator between the last two.
            SOMPrmConfigView.Title = NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle + " AXIS#" + _observableSOMPrmConfigModel.m_AxisIndexInfo + _observableSOMPrmConfigModel.m_AxisExAddr;

            // This call blocks until the window is closed or hidden. Hiding it, as ServoWriteSet
            // does, keeps the same window object usable by ReShowDialog, while Close in the OK and
            // Cancel handlers ends it, since a closed WPF window cannot be shown again.
            SOMPrmConfigView.ShowDialog();

            // The handler is attached only after the modal call returns, so it first fires when
            // the window is activated again, for example through ReShowDialog. It then detaches
            // itself.
            SOMPrmConfigView.Activated += Activated;

            if (DialogStatus == DialogResultValue.CANCEL || DialogStatus == DialogResultValue.CLOSE)
            {
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Shows the already prepared window again without resetting DialogStatus, so the value
        /// left by ServoWriteSetAfter (CLOSE) or by the OK and Cancel buttons decides the result.
        /// </summary>
        public bool ReShowDialog()
        {

            // 戻り値用フラグ
            Boolean returnValue = true;

            SOMPrmConfigView.ShowDialog();

            if (DialogStatus == DialogResultValue.CANCEL || DialogStatus == DialogResultValue.CLOSE)
            {
                returnValue = false;
            }

            return returnValue;
        }

        #endregion

        #region データグリット表示設定

        /// <summary>
        /// Replaced by a new ListCollectionView each time MakeSOMPrmListData runs; the change is
        /// announced through OnPropertyChanged because the property has no setter.
        /// </summary>
        private ListCollectionView _SOMlistData;

        /// <summary>
        /// 安全パラメータリストグリッド表示用のコレクション
        /// </summary>
        public ListCollectionView SOMlistData
        {
            get { return _SOMlistData; }
        }

        // 安全パラメータリストグリッド 初期表示リストの作成
        public void MakeSOMPrmListData(ushort nStatus)
        {
            // パラメータリストの作成
            switch (nStatus)
            {

                // Parameter-change rows copy number, name, unit, servo read value and input from
                // the model. The write-back and check columns start empty and are filled after the
                // write.
                case 1:
                    // nNum and the loop index i are class fields shared with other methods, so
                    // their values after this call are whatever this loop left there.
                    nNum = _observableSOMPrmConfigModel.m_nListNum;
                    // 分離安全性設定時に使用するパラメータリストの作成
                    if (SOMPrmdata == null)
                    {
                        SOMPrmdata = new ObservableCollection<ListSOMPrmConfig>();
                    }
                    // The collection is created only once and rows are appended to whatever it
                    // already holds.
                    for (i = 0; i < nNum; i++)
                    {
                        SOMPrmdata.Add(new ListSOMPrmConfig()
                        {
                            strSOMPrmNo = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmNo,
                            strSOMPrmName = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmName,
                            strSOMPrmUnit = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmUnit,
                            strSOMPrmSvRead = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmSvRead,
                            strSOMPrmInput = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmInput,
                            strSOMPrmSvWrite = "",
                            strSOMPrmWriteCheck = ""
                        });
                    }
                    break;

                // Alarm-clear rows also copy the write-back value and check result from the model,
                // since no write happens in this mode.
                case 2:
                    nNum = _observableSOMPrmConfigModel.m_pSafetyUnconformInfo.nCount;
                    // 軸アラーム解除前に表示するパラメータリストの作成
                    if (SOMPrmdata == null)
                    {
                        SOMPrmdata = new ObservableCollection<ListSOMPrmConfig>();
                    }
                    for (i = 0; i < nNum; i++)
                    {
                        SOMPrmdata.Add(new ListSOMPrmConfig()
                        {
                            strSOMPrmNo = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmNo,
                            strSOMPrmName = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmName,
                            strSOMPrmUnit = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmUnit,
                            strSOMPrmSvRead = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmSvRead,
                            strSOMPrmInput = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmInput,
                            strSOMPrmSvWrite = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmSvWrite,
                            strSOMPrmWriteCheck = _observableSOMPrmConfigModel.SOMServoPrm[i].strSOMPrmWriteCheck
                        });
                    }
                    break;

                default:
                    // Any status other than 1 or 2 leaves the grid source and the view unchanged.
                    return;
            }

            // 作成したパラメータリストをLisCollectionViewに設定
            _SOMlistData = new ListCollectionView(SOMPrmdata);
            // The name string must match the property name exactly, or the grid binding keeps
            // showing the old view.
            OnPropertyChanged("SOMlistData");

            switch (nStatus)
            {

                case 1:
                    break;

                // Alarm-clear mode hides the intermediate steps, the Write and Cancel buttons and
                // the first check box, stretches the first and fourth step borders to 118 to close
                // the gaps, and enables the second check box, so OK is the only way forward.
                case 2:
                    // 軸アラーム解除用に画面を変更する
                    SOMPrmConfigView.TextBlock_BackGround2.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock_BackGround3.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock_BackGround5.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock_BackGround6.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock2.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border2a.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border2b.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock3.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border3a.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border3b.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock5.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border5a.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border5b.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.TextBlock6.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border6a.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.Border6b.Visibility = System.Windows.Visibility.Hidden;
                    // Both borders get the same height so the two remaining steps line up in the
                    // shortened layout.
                    SOMPrmConfigView.Border1b.Height = 118;
                    SOMPrmConfigView.Border4b.Height = 118;
                    SOMPrmConfigView.CheckBox1.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.btnWrite.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.btnCancel.Visibility = System.Windows.Visibility.Hidden;
                    SOMPrmConfigView.CheckBox2.IsEnabled = true;

                    break;
            }

        }

        // 安全パラメータリストグリッド 初期表示リスト データ更新
        public void SetSOMPrmListData()
        {
            // パラメータリストのサーボから取得した値を設定
            nNum = _observableSOMPrmConfigModel.m_nListNum;

            // グリッド表示更新
            SOMPrmConfigView.ParameterList.Invalidate(false);

            // エラーが起きた場合パラメータリストサーボの値を表示させない
            if (_observableSOMPrmConfigModel.m_ReadErrorFg == 1)
            {
                // On a read failure every input cell is cleared. Only rows whose nSuccess is 0 get
                // "-" and NG, so rows that did read keep their servo value.
                for (int index = 0; index < _observableSOMPrmConfigModel.m_nListNum; index++)
                {
                    // グリッド表示更新
                    SOMPrmdata[index].strSOMPrmInput = "";

                    // m_ServoValueInfo must hold at least m_nListNum entries, because it is
                    // indexed with the same counter as the grid rows.
                    if (_observableSOMPrmConfigModel.m_ServoValueInfo[index].nSuccess == 0)
                    {
                        SOMPrmdata[index].strSOMPrmSvRead = "-".ToString();
                        SOMPrmdata[index].strSOMPrmWriteCheck = "NG";
                        SetRowNGColor(index);
                    }
                }

                // エラーメッセージ表示
                System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage1, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {

                // Without a read error, the read step is marked complete and the first check box
                // is enabled so the operator can confirm the inputs.
                ReadServoPrmEnd(_observableSOMPrmConfigModel.m_nStatus);
                ReadInputPrmEnd();

            }

        }

        // 安全パラメータリストグリッド 初期表示リスト データ更新(書き込み完了後読み込んだ値を表示)
        public void SetSOMPrmListDataAfterWrite(ref EvlavanServoPRMVALUEINFO[] paramValueInfo)
        {
            // パラメータリストのサーボから取得した値を設定
            nNum = _observableSOMPrmConfigModel.m_nListNum;

            // 表示している全てのリストに対して処理実施
            for (i = 0; i < nNum; i++)
            {
                // 一文字列保存用変数定義
                EvlavanServoPRMINFO paramSetInfo = null;

                // Read情報を引き抜くための情報取得用
                paramSetInfo = new EvlavanServoPRMINFO();

                // 各Noに対応した情報を引き抜く
                _observableSOMPrmConfigModel._functionServo.YeGetPrmInfoIF(_observableSOMPrmConfigModel.m_CompId, _observableSOMPrmConfigModel.m_pIdList[i], ref paramSetInfo);

                // 取得した情報タイプから変換文字列を抽出
                string strInfo;
                // Display type 3 is shown as lowercase hex padded to four digits with a " H"
                // suffix, so 255 becomes "00ff H" and 4096 becomes "1000 H". Any other type is
                // shown in decimal.
                if (paramSetInfo.disp_type == 3)
                {
                    strInfo = paramValueInfo[i].lValue.ToString("x4") + " H";
                }
                else
                {
                    strInfo = paramValueInfo[i].lValue.ToString();
                }

                // グリッド表示更新
                SOMPrmdata[i].strSOMPrmSvWrite = strInfo;

            }

            // The row objects raise no change notifications, so the grid has to be repainted after
            // their strings are set.
            SOMPrmConfigView.ParameterList.Invalidate(false);

            // パラメータリストから取得した値を設定
            ReadServoPrmAfterWriteEnd();

            // パラメータ書き込みのチェックと赤文字調査
            if (CheckWriteResult(ref paramValueInfo) == true)
            {
                // When every row matched, the grid is repainted to show the OK marks and the
                // second check box is enabled for the final confirmation.
                SOMPrmConfigView.ParameterList.Invalidate(false);
                SOMPrmConfigView.CheckBox2.IsEnabled = true;
            }
            else
            {
                // エラーメッセージを表示するまで、AlarmReset、Cancelを抑制する
                _observableSOMPrmConfigModel.m_WriteCheckErrorFg = 1;
                // The flag is read by DispServoWriteSetAfter to pick the mismatch message, and
                // Cancel is enabled so the operator can leave after seeing it.
                SOMPrmConfigView.btnCancel.IsEnabled = true;
            }
        }

        // 安全パラメータリストグリッド サーボから取得する情報の表示変更
        public void ReadServoPrmEnd(ushort nSatus)
        {
            // Marks the servo-read step finished: its connector turns blue and the next step's
            // label switches from gray style to white with black text.
            SOMPrmConfigView.Border1b.Background = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.Border1b.BorderBrush = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.TextBlock2.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock2.Foreground = System.Windows.Media.Brushes.Black;
            SOMPrmConfigView.Border2a.BorderBrush = System.Windows.Media.Brushes.Blue;

            // 軸アラーム解除時には以下の処理を画面表示に反映
            switch (nSatus)
            {
                case 1:
                    break;

                // In alarm-clear mode the hidden middle steps are skipped, so the fourth and
                // seventh steps are highlighted here directly.
                case 2:
                    SOMPrmConfigView.TextBlock4.Background = System.Windows.Media.Brushes.White;
                    SOMPrmConfigView.TextBlock4.Foreground = System.Windows.Media.Brushes.Black;
                    SOMPrmConfigView.Border4a.BorderBrush = System.Windows.Media.Brushes.Blue;
                    SOMPrmConfigView.Border4b.BorderBrush = System.Windows.Media.Brushes.Blue;
                    SOMPrmConfigView.Border4b.Background = System.Windows.Media.Brushes.Blue;
                    SOMPrmConfigView.TextBlock_BackGround7.Background = System.Windows.Media.Brushes.White;
                    SOMPrmConfigView.TextBlock7.Background = System.Windows.Media.Brushes.White;
                    SOMPrmConfigView.TextBlock7.Foreground = System.Windows.Media.Brushes.Black;
                    SOMPrmConfigView.Border7a.BorderBrush = System.Windows.Media.Brushes.Blue;
                    break;
            }
        }

        // 安全パラメータリストグリッド 入力ファイル取得表示
        public void ReadInputPrmEnd()
        {
            // Enabling the first check box is the only change here; the operator ticks it to
            // confirm the inputs before writing.
            SOMPrmConfigView.CheckBox1.IsEnabled = true;
        }

        // 安全パラメータリストグリッド 入力ファイル取得表示
        public void CheckInput()
        {
            // Called when Write is pressed; it highlights the input-check step before the model
            // starts writing.
            SOMPrmConfigView.Border2b.BorderBrush = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.Border2b.Background = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.TextBlock_BackGround3.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock3.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock3.Foreground = System.Windows.Media.Brushes.Black;
            SOMPrmConfigView.Border3a.BorderBrush = System.Windows.Media.Brushes.Blue;
        }

        // 安全パラメータリストグリッド 入力ファイル取得表示
        public void CheckInputEnd()
        {
            // Called only when the model's SetServoValue returned 1; it marks the input step done
            // and highlights the write step.
            SOMPrmConfigView.Border3b.BorderBrush = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.Border3b.Background = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.TextBlock_BackGround4.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock4.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock4.Foreground = System.Windows.Media.Brushes.Black;
            SOMPrmConfigView.Border4a.BorderBrush = System.Windows.Media.Brushes.Blue;
        }

        // 安全パラメータリストグリッド 安全パラメータの書込(P→S)表示変更
        public void WriteServoPrmEnd()
        {
            // Called from ServoWriteSetAfter as soon as the write has been attempted, whether or
            // not it succeeded.
            SOMPrmConfigView.Border4b.BorderBrush = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.Border4b.Background = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.TextBlock_BackGround5.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock5.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock5.Foreground = System.Windows.Media.Brushes.Black;
            SOMPrmConfigView.Border5a.BorderBrush = System.Windows.Media.Brushes.Blue;
        }

        // 安全パラメータリストグリッド サーボから取得する情報の表示変更
        public void ReadServoPrmAfterWriteEnd()
        {
            // Marks the read-after-write step done and highlights the final compare step that
            // CheckWriteResultEnd later confirms or grays.
            SOMPrmConfigView.Border5b.BorderBrush = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.Border5b.Background = System.Windows.Media.Brushes.Blue;
            SOMPrmConfigView.TextBlock_BackGround6.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock6.Background = System.Windows.Media.Brushes.White;
            SOMPrmConfigView.TextBlock6.Foreground = System.Windows.Media.Brushes.Black;
            SOMPrmConfigView.Border6a.BorderBrush = System.Windows.Media.Brushes.Blue;
        }

        // 書込入力の結果判定("-"の場合赤色)
        public Boolean CheckInputError()
        {
            // This local hides the class field of the same name, so the result of the input check
            // never reaches ShowDialog.
            Boolean bRet = false;

            switch (_observableSOMPrmConfigModel.m_nStatus)
            {
                case 1:
                    // The shared field nNum serves as the loop index here, so afterwards it equals
                    // m_nListNum.
                    for (nNum = 0; nNum < _observableSOMPrmConfigModel.m_nListNum; nNum++)
            {
                // Any value above 0 for a row marks that input as rejected. For example, entries
                // {0, 2, 0} flag only the second row, and the method returns true.
                if (_observableSOMPrmConfigModel.m_pSafetyInputErrorPrmIdx[nNum] > 0)
                {
                    SOMPrmdata[nNum].strSOMPrmInput = "-".ToString();
                    SOMPrmdata[nNum].strSOMPrmWriteCheck = "NG";
                    SetRowNGColor(nNum);
                    bRet = true;
                    }
                }
                    break;

                case 2:
                    // Alarm-clear mode has no inputs to check, so the result is always false.
                    break;
            }

            return bRet;
        }

        // 書込結果の判定(不一致の場合赤色)
        public Boolean CheckWriteResult(ref EvlavanServoPRMVALUEINFO[] paramValueInfo)
        {
            // Starts as true, so an empty list or alarm-clear mode counts as a full match.
            Boolean bRet = true;

            switch (_observableSOMPrmConfigModel.m_nStatus)
            {
                case 1:
                    for (nNum = 0; nNum < _observableSOMPrmConfigModel.m_nListNum; nNum++)
                    {
                        // CompareTo returns 0 only for equal values, so any difference between the
                        // value sent and the value read back marks that row NG and makes the whole
                        // result false.
                        if (_observableSOMPrmConfigModel.m_pDataList[nNum].lValue.CompareTo(paramValueInfo[nNum].lValue) == 0)
                        {
                            SOMPrmdata[nNum].strSOMPrmWriteCheck = "OK";
                        }
                        else
                        {
                            SOMPrmdata[nNum].strSOMPrmWriteCheck = "NG";
                            SetRowNGColor(nNum);
                            bRet = false;
                        }
                    }
                    break;

                case 2:
                    break;
            }

            return bRet;
        }

        // 書込結果確認の表示変更
        public void CheckWriteResultEnd(Boolean DispMode)
        {
            // 通常表示色設定用
            System.Windows.Media.Brush brsBorder = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 170, 170, 170));
            // Both brushes are opaque grays used to return the compare step to its not-yet-reached
            // look when DispMode is false.
            System.Windows.Media.Brush brsTextBlockFg = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 160, 160, 160));

            // True shows the compare step as reached (blue connector, black text); false restores
            // the gray styling, which lets OKChk switch the step on and off.
            if (DispMode == true)
            {
                SOMPrmConfigView.Border6b.BorderBrush = System.Windows.Media.Brushes.Blue;
                SOMPrmConfigView.Border6b.Background = System.Windows.Media.Brushes.Blue;
                SOMPrmConfigView.TextBlock_BackGround7.Background = System.Windows.Media.Brushes.White;
                SOMPrmConfigView.TextBlock7.Background = System.Windows.Media.Brushes.White;
                SOMPrmConfigView.TextBlock7.Foreground = System.Windows.Media.Brushes.Black;
                SOMPrmConfigView.Border7a.BorderBrush = System.Windows.Media.Brushes.Blue;
            }
            else
            {
                SOMPrmConfigView.Border6b.BorderBrush = brsBorder;
                SOMPrmConfigView.Border6b.Background = brsBorder;
                SOMPrmConfigView.TextBlock_BackGround7.Background = System.Windows.Media.Brushes.White;
                SOMPrmConfigView.TextBlock7.Background = System.Windows.Media.Brushes.White;
                SOMPrmConfigView.TextBlock7.Foreground = brsTextBlockFg;
                SOMPrmConfigView.Border7a.BorderBrush = brsBorder;
            }
        }

        #endregion

        #region コマンド処理

        #region 安全パラメータ変更ボタン押下の始め・終わりの処理

        // ボタン安全パラメータの書き込み
        private void ServoWriteSet()
        {
            // パラメータ初期化
            SOMPrmConfigView.btnWrite.IsEnabled = false;
            // Write, Cancel and the first check box are disabled first, so the user cannot start a
            // second write or leave while the model is writing.
            SOMPrmConfigView.btnCancel.IsEnabled = false;
            SOMPrmConfigView.CheckBox1.IsEnabled = false;

            //チェックボックスON判定
            CheckInput();

            // 書込処理開始
            long lRet = _observableSOMPrmConfigModel.SetServoValue();

            // 入力結果の判定表示
            if (CheckInputError() == true)
            {
                // 分離安全性パラメータの読み込み時に失敗した場合のみ入力をもう一度実施できるように戻す
                SOMPrmConfigView.btnCancel.IsEnabled = true;

                // エラーメッセージ表示
                System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage2, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }


            // Only a return of 1 from the model counts as a successful hand-off. The window is
            // then hidden with WRITE, so ShowDialog returns true and the caller can continue with
            // the servo write.
            if (lRet == 1)
            {
                // 入力完了の表示
                CheckInputEnd();

                // ServoWriteSetAfter later sets this back to CLOSE, so a later ReShowDialog only
                // reports success if OK is pressed.
                DialogStatus = DialogResultValue.WRITE;

                SOMPrmConfigView.Hide();
            }

        }

        // 安全パラメータをサーボにWriteした後の処理
        public void ServoWriteSetAfter(bool writeAns)
        {
            // 正常終了になってしまっているので、値を戻す
            DialogStatus = DialogResultValue.CLOSE;

            // 入力をサーボに書き込んだ時点でWrite完了の表示をする
            WriteServoPrmEnd();

            // Read値取得処理
            EvlavanServoPRMVALUEINFO[] getServoPrm = new EvlavanServoPRMVALUEINFO[_observableSOMPrmConfigModel.m_nListNum];
            // Every array slot is filled with a new object because GetServoValue and the later
            // formatting read each entry by index.
            for (int index = 0; index < _observableSOMPrmConfigModel.m_nListNum; index++)
            {
                getServoPrm[index] = new EvlavanServoPRMVALUEINFO();
            }

            // エラー処理
            if (writeAns == false)
            {
                // パラメータ書き込みのエラー判定処理
                _observableSOMPrmConfigModel.m_WriteErrorFg = 1;

                // エラーが起きた場合パラメータリストサーボの値を表示させない行を赤文字にする
                for (int index = 0; index < _observableSOMPrmConfigModel.m_nListNum; index++)
                {
                    // A failed write leaves no servo values to show, so every row is marked NG and
                    // turned red.
                    SOMPrmdata[index].strSOMPrmWriteCheck = "NG";
                    SetRowNGColor(index);
                }

            }
            else
            {


                // サーボから値を取得できない場合エラー処理
                if (_observableSOMPrmConfigModel.GetServoValue(ref getServoPrm) != 1)
                {
                    // パラメータ読み込みのエラー判定処理
                    _observableSOMPrmConfigModel.m_WriteReadErrorFg = 1;

                    // When the read-back fails, rows that did read are still formatted and shown.
                    // Rows whose nSuccess is 0 show "-" and NG.
                    for (int index = 0; index < _observableSOMPrmConfigModel.m_nListNum; index++)
                    {
                        EvlavanServoPRMINFO paramSetInfo = null;
                        string tmpSOMPrmSvWrite;

                        // サーボから取得した値のエラー判定
                        if (getServoPrm[index].nSuccess == 0)
                        {
                            SOMPrmdata[index].strSOMPrmSvWrite = "-".ToString();
                            SOMPrmdata[index].strSOMPrmWriteCheck = "NG";
                            SetRowNGColor(index);
                        }
                        else
                        {
                            // 一文字列保存用変数定義
                            paramSetInfo = new EvlavanServoPRMINFO();

                            // Read情報を引き抜くための情報取得用
                            _observableSOMPrmConfigModel._functionServo.YeGetPrmInfoIF(_observableSOMPrmConfigModel.m_CompId, _observableSOMPrmConfigModel.m_pIdList[index], ref paramSetInfo);

                            // 取得した情報タイプから変換文字列を抽出
                            if (paramSetInfo.disp_type == 3)
                            {
                                // Uses the same display-type rule as SetSOMPrmListDataAfterWrite,
                                // so hex-typed parameters read e.g. "00ff H" in both paths.
                                tmpSOMPrmSvWrite = getServoPrm[index].lValue.ToString("x4") + " H";
                            }
                            else
                            {
                                tmpSOMPrmSvWrite = getServoPrm[index].lValue.ToString();
                            }

                            // サーボから取得した値をグリッド表示更新
                            SOMPrmdata[index].strSOMPrmSvWrite = tmpSOMPrmSvWrite;
                            SOMPrmConfigView.ParameterList.Invalidate(false);

                        }

                    }

                }
            }

            // Only when both the write and the read-back flags are still 0 does the compare step
            // run. Otherwise Cancel is enabled so the operator can leave after the error message.
            if ((_observableSOMPrmConfigModel.m_WriteErrorFg == 0) && (_observableSOMPrmConfigModel.m_WriteReadErrorFg == 0))
            {
                SetSOMPrmListDataAfterWrite(ref getServoPrm);
            }
            else
            {
                // エラーメッセージを表示するまで、 Cancelを抑制する
                SOMPrmConfigView.btnCancel.IsEnabled = true;
            }
        }

        // 安全パラメータをサーボにWriteした後の処理(メッセージ表示)
        public void DispServoWriteSetAfter()
        {

            // Message choice: write ok and read failed gives message 4; write ok and compare
            // failed gives message 5; write failed and read ok gives message 3; both failed gives
            // message 4. With no flag set, nothing is shown.
            if (_observableSOMPrmConfigModel.m_WriteErrorFg == 0)
            {

                // パラメータ読み込みのエラー判定処理
                if (_observableSOMPrmConfigModel.m_WriteReadErrorFg == 1)
                {
                    // エラーメッセージ表示
                    System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage4, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (_observableSOMPrmConfigModel.m_WriteCheckErrorFg == 1)
                {
                    // エラーメッセージ表示
                    System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage5, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                // パラメータ書き込みのエラー判定処理
                if (_observableSOMPrmConfigModel.m_WriteReadErrorFg == 0)
                {
                    // エラーメッセージ表示
                    System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage3, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // エラーメッセージ表示
                    System.Windows.Forms.MessageBox.Show(NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_ErrorMessage4, NorroBex.Modules.SOMPrmConfig.Properties.Resources.SOMPrmConfig_TiTle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }
        
        // グリッド上の文字色変更処理
        public void SetRowNGColor(int index)
        {

            // A new red brush is created on every call and set as the row foreground, so NG rows
            // stay red until the row's foreground is set again.
            System.Windows.Media.SolidColorBrush FLASH_ON_COLOR = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

            // This only guards against an empty grid; index must still be below the row count, or
            // the row lookup throws.
            if (SOMPrmConfigView.ParameterList.Rows.Count > 0)
            {
                SOMPrmConfigView.ParameterList.Rows[index].Foreground = FLASH_ON_COLOR;
            }


        }

        #endregion

        #region OK&キャンセルボタン処理

        /// <summary>
        /// Close ends this window for good, so after OK or Cancel the view cannot be shown again by
        /// ReShowDialog.
        /// </summary>
        private void ConfirmOKSet()
        {
            DialogStatus = DialogResultValue.OK;
            SOMPrmConfigView.Close();
        }

        private void CancelSet()
        {
            DialogStatus = DialogResultValue.CANCEL;
            SOMPrmConfigView.Close();
        }

        #endregion

        #endregion

        #region 検索パフォーマンス改善用イベント

        // ウィンドウロードした時
        private void Loaded()
        {
            // データグリッド初期表示
            SetSOMPrmListData();
        }

        #endregion

        #region ウィンドウアクティブ時のイベント

        /// <summary>
        /// The handler removes itself before doing anything, so the error message box it opens
        /// cannot re-trigger it when focus returns to the window.
        /// </summary>
        public void Activated(object sender, EventArgs e)
        {
            // Activated時は無限ループを防止するため、Activelアプハンドラを削除する
            SOMPrmConfigView.Activated -= Activated;

            // サーボから値を読み込めなかった分離安全性パラメータを分離安全性パラメータ書込(S→F)で表示する
            DispServoWriteSetAfter();
        }

        #endregion
        #region データリスト作成用のプロパティ

        /// <summary>
        /// One grid row, with every column held as a display string. It has no change notification,
        /// so code that edits a row must repaint the grid with Invalidate.
        /// </summary>
        public class ListSOMPrmConfig
        {
            public string strSOMPrmNo { get; set; }
            public string strSOMPrmName { get; set; }
            public string strSOMPrmUnit { get; set; }
            public string strSOMPrmSvRead { get; set; }
            public string strSOMPrmInput { get; set; }
            public string strSOMPrmSvWrite { get; set; }
            public string strSOMPrmWriteCheck { get; set; }
        }
        /// <summary>
        /// OK and WRITE make ShowDialog and ReShowDialog return true; CANCEL and CLOSE make them
        /// return false.
        /// </summary>
        public enum DialogResultValue
        {
            CANCEL = 0,
            OK = 1,
            WRITE = 2,
            CLOSE = 3,
        }
        #endregion
    }
}

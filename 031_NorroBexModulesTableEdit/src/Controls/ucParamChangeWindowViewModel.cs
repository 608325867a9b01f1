/*
 * Decides whether two nibble-switch functions already match the live servo parameters on a set of
 * axes and, if they do not, fills bindable text for a confirmation window. checkParamChangeView
 * calls GetParamsInfo once per function ID, which reads parameter and nibble metadata from the
 * first axis into the m_* fields. CheckParamValue then reads the parameter on every axis, takes
 * the switch's 4-bit digit and lists the axes that differ. On a mismatch, UpdateFirstDisplayInfo
 * and UpdateSecondDisplayInfo turn those fields into the Param and Nibble strings, so they only
 * make sense after GetParamsInfo has run. OK and Cancel record the choice in OKFlg and set
 * CloseWindow, and the attached behaviour at the end of the file closes a Window when its Close
 * property becomes true.
 */
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace NorroBex.Modules.TableEdit.Controls
{
    /// <summary>
    /// The axis list given to the constructor is kept as is. Both error lists start empty and are
    /// only ever appended to, so over the instance's life they hold every mismatch found.
    /// </summary>
    class ucParamChangeWindowViewModel : BindableBase
    {
        private readonly IResourceService _resourceService;
        private readonly IApplicationInfoService _applicationInfoService;
        /// <summary>
        /// Every servo read in this class goes through this service, and its result is judged
        /// against IO_SUCCESS.
        /// </summary>
        private readonly IFunctionServo _functionServo;
        private readonly IEventAggregator _eventAggregator;
        private readonly IComponentService _componentService;

        /// <summary>
        /// Resource base name passed with each key to GetResourceString, for the window title and
        /// the display texts.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.TableEdit.Properties.Resources";

        /// <summary>
        /// Status code that every Ye*IF call is compared with; any other return value is treated as
        /// a failure.
        /// </summary>
        private const ulong IO_SUCCESS = 1;

        /// <summary>
        /// Axes to check. Only element 0 supplies the parameter and nibble metadata in
        /// GetParamsInfo, so the list must not be empty there, while CheckParamValue reads values
        /// from every entry.
        /// </summary>
        private List<uint> m_AxisCompID;
        /// <summary>
        /// Axes whose current nibble differs from the first function's target value;
        /// m_SecondPrmErrorAxisCompID does the same for the second function.
        /// </summary>
        public List<uint> m_FristPrmErrorAxisCompID;
        public List<uint> m_SecondPrmErrorAxisCompID;
        /// <summary>
        /// First-function metadata, written by GetParamsInfo through ref and read later by
        /// CheckParamValue and UpdateFirstDisplayInfo; the *Second fields play the same role for
        /// funcId2.
        /// </summary>
        public EvlavanServoNIBBLEPRM_INFO m_nibbleSwInfoFirst;
        public EvlavanServoPRMINFO m_prmInfoFirst;
        /// <summary>
        /// Per-digit nibble descriptions of the first parameter, sized by the count GetParamsInfo
        /// reads. It keeps its previous value, null at first, if that count cannot be read.
        /// </summary>
        EvlavanServoNIBBLE_EX_INFO[] m_nibbleinfoFirst;

        public EvlavanServoNIBBLEPRM_INFO m_nibbleSwInfoSecond;
        public EvlavanServoPRMINFO m_prmInfoSecond = new EvlavanServoPRMINFO();
        EvlavanServoNIBBLE_EX_INFO[] m_nibbleinfoSecond;

        //ウィンドウのタイトル
        private string _WindowTitle = string.Empty;
        public string WindowTitle
        {
            get { return _WindowTitle; }
            set { SetProperty(ref _WindowTitle, value); }
        }

        //ヘッダ
        private string _Header = string.Empty;
        public string Header
        {
            get { return _Header; }
            set { SetProperty(ref _Header, value); }
        }

        bool _closeWindow = false;
        /// <summary>
        /// Set to true by either button; this class never sets it back to false.
        /// </summary>
        public bool CloseWindow
        {
            get { return _closeWindow; }
            set { SetProperty(ref _closeWindow, value); }
        }

        /// <summary>
        /// True only after OK. Cancel sets it to false, and before either button is pressed it
        /// keeps its default of false.
        /// </summary>
        public bool OKFlg { set; get; }

        //パラメータ(変更前)
        private string _Param1 = string.Empty;
        /// <summary>
        /// Param1, NibbleId1, ChengedNibbleValue1 and ChengedNibbleName1 describe the first
        /// function, and the *2 properties describe the second. They stay empty unless
        /// checkParamChangeView finds a mismatch and calls the Update methods.
        /// </summary>
        public string Param1
        {
            get { return _Param1; }
            set { SetProperty(ref _Param1, value); }
        }

        //にぶるID(変更前)
        private string _NibbleId1 = string.Empty;
        public string NibbleId1
        {
            get { return _NibbleId1; }
            set { SetProperty(ref _NibbleId1, value); }
        }

        //にぶる値(変更前)
        private string _ChengedNibbleValue1 = string.Empty;
        public string ChengedNibbleValue1 
        {
            get { return _ChengedNibbleValue1; }
            set { SetProperty(ref _ChengedNibbleValue1, value); }
        }

        //にぶる名(変更前)
        private string _ChengedNibbleName1 = string.Empty;
        public string ChengedNibbleName1
        {
            get { return _ChengedNibbleName1; }
            set { SetProperty(ref _ChengedNibbleName1, value); }
        }

        //パラメータ(変更後)
        private string _Param2 = string.Empty;
        public string Param2
        {
            get { return _Param2; }
            set { SetProperty(ref _Param2, value); }
        }

        //にぶるID(変更後)
        private string _NibbleId2 = string.Empty;
        public string NibbleId2
        {
            get { return _NibbleId2; }
            set { SetProperty(ref _NibbleId2, value); }
        }

        //にぶる値(変更後)
        private string _ChengedNibbleValue2 = string.Empty;
        public string ChengedNibbleValue2
        {
            get { return _ChengedNibbleValue2; }
            set { SetProperty(ref _ChengedNibbleValue2, value); }
        }

        //にぶる名(変更後)
        private string _ChengedNibbleName2 = string.Empty;
        public string ChengedNibbleName2
        {
            get { return _ChengedNibbleName2; }
            set { SetProperty(ref _ChengedNibbleName2, value); }
        }

        DelegateCommand _OKCommand;
        public ICommand OKCommand
        {
            get
            {
                // Created on the first read and reused afterwards, so every reader of OKCommand
                // gets the same command instance.
                return _OKCommand ??
                    (_OKCommand = new DelegateCommand(ClickOKBtn));
            }
        }

        DelegateCommand _CancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                return _CancelCommand ??
                    (_CancelCommand = new DelegateCommand(ClickCancelBtn));
            }
        }

        private const string BTN_OK = "OK";

        #region Construct
        /// <summary>コンストラクタ</summary>
        public ucParamChangeWindowViewModel(IUnityContainer container, List<uint> axisCompID)
        {
            this._resourceService = container.Resolve<IResourceService>();
            this._applicationInfoService = container.Resolve<IApplicationInfoService>();
            this._functionServo = container.Resolve<IFunctionServo>();
            this._eventAggregator = container.Resolve<IEventAggregator>();
            _componentService = container.Resolve<IComponentService>();
            // The caller's list is stored, not copied, so later changes to it change which axes
            // are checked.
            m_AxisCompID = axisCompID;

            m_FristPrmErrorAxisCompID = new List<uint>();
            m_SecondPrmErrorAxisCompID = new List<uint>();

            WindowTitle = _resourceService.GetResourceString(_resxName, "CHECK_PARAMETER_WINDOWTITLE"); // パラメータ変更確認
        }

        /// <summary>パラメータ変更確認画面確認処理</summary>
        public bool checkParamChangeView(ushort funcId1, ushort funcId2)
        {
            // True means no confirmation is needed. It stays true when metadata cannot be read or
            // when every axis already holds both target values, and it becomes false only after
            // the display texts are filled.
            bool foNext = true; //戻り値
            bool ret;           //内部関数戻値

            ushort nibbleNum1 = 0; // 変更前
            ushort nibbleNum2 = 0; // 変更後

            // do/while(false) runs once, and break lets it skip the display update while still
            // reaching the single return below.
            do
            {
                // 機能を構成するサーボ経由で機能情報取得(=関数内部関数)
                ret = GetParamsInfo(funcId1, ref nibbleNum1, ref m_nibbleSwInfoFirst, ref m_prmInfoFirst, ref m_nibbleinfoFirst);
                // A metadata failure returns true, the same result as when nothing differs.
                if (ret == false)
                {
                    //機能情報取得に失敗した場合
                    return foNext;
                }

                ret = GetParamsInfo(funcId2, ref nibbleNum2, ref m_nibbleSwInfoSecond, ref m_prmInfoSecond, ref m_nibbleinfoSecond);
                if (ret == false)
                {
                    //機能情報取得に失敗した場合
                    return foNext;
                }

                //パラメータに変更が無かったときは抜ける
                if (CheckParamValue(m_prmInfoFirst.id, m_nibbleSwInfoFirst, m_FristPrmErrorAxisCompID) &
                    CheckParamValue(m_prmInfoSecond.id, m_nibbleSwInfoSecond, m_SecondPrmErrorAxisCompID))
                {
                    // Reached only when both checks pass. The non-short-circuit & above runs both
                    // checks, so the second error list is filled even when the first check has
                    // already failed.
                    break;
                }

                // Reached only on a mismatch; the nibble counts from GetParamsInfo bound the digit
                // search in the update methods.
                UpdateFirstDisplayInfo(nibbleNum1);
                UpdateSecondDisplayInfo(nibbleNum2);

                foNext = false;
            } while (false);

            return foNext;
        }
        #endregion

        #region ボタンクリック時の処理

        /// <summary>OKボタン処理</summary>
        private void ClickOKBtn()
        {
            // OKFlg is set before CloseWindow, so the choice is already stored when CloseWindow's
            // change notification is raised.
            OKFlg = true;
            //ウィンドウを閉じる処理
            CloseWindow = true;
        }

        /// <summary>Cancelボタン処理</summary>
        private void ClickCancelBtn()
        {
            // Same order as OK, so a cancelled dialog reports false before the close request.
            OKFlg = false;
            //ウィンドウを閉じる処理
            CloseWindow = true;
        }
        #endregion

        #region サーボに指定のパラメータ値があるか
        /// <summary>指定のパラメータ値が、対象軸内にあるか調べる</summary>
        private bool CheckParamValue(uint paramId, EvlavanServoNIBBLEPRM_INFO nibbleSwInfo, List<uint> errorAxisCompID)
        {

            // Returns true only when errorAxisCompID ends up empty, which also counts entries
            // added by earlier calls. An empty axis list, or a first read that fails, leaves the
            // list empty and so also yields true.
            foreach (var axisID in m_AxisCompID)
            {
                uint prmValue = 0;
                // パラメータ値取得
                if (_functionServo.YeGetPrmValueIF(axisID, 0, paramId, ref prmValue) != IO_SUCCESS)
                {
                    // A failed read ends the loop, so axes after it are neither checked nor
                    // listed.
                    break;
                }

                // Picks the 4-bit digit nibbleSwInfo.digit counted from the low end. For example,
                // with prmValue 0x1234 and digit 1 the shift is 4 bits, giving 0x123, and & 0xF
                // leaves 3.
                int data = (int)((prmValue >> (nibbleSwInfo.digit * 4)) & 0xF);
                if (data != nibbleSwInfo.value)
                {
                    // Only mismatches are recorded, at most once per axis per call; the same list
                    // is reused if the method is called again.
                    errorAxisCompID.Add(axisID);
                }
            }
            if (0 < errorAxisCompID.Count)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region GetParamsInfo

        /// <summary>機能情報取得(=関数内部関数)</summary>
        private bool GetParamsInfo(
            ushort nibbleSwFuncId,                 // [in]にぶるスイッチ機能ID
            ref ushort NibNum,
            ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo,
            ref EvlavanServoPRMINFO prmInfo,
            ref EvlavanServoNIBBLE_EX_INFO[] nibbleinfo
            )
        {
            // Stays false unless all five servo calls succeed. The && chain stops at the first
            // failure, so each later call uses values filled by the earlier ones.
            bool iSts = false;
            // The first two ref outputs are reset, so on failure the caller gets fresh instances
            // rather than values from an earlier function. nibbleinfo is not reset and keeps its
            // previous array if the first three calls fail.
            nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            prmInfo = new EvlavanServoPRMINFO();
            // にぶる変更SW情報取得(軸情報 #0)
            if (_functionServo.YeGetNibbleSwitchInfoIF(m_AxisCompID[0], nibbleSwFuncId, ref nibbleSwInfo) == IO_SUCCESS &&
                // パラメータ情報取得
                _functionServo.YeGetPrmInfoIF(m_AxisCompID[0], nibbleSwInfo.prm_id, ref prmInfo) == IO_SUCCESS &&
                // パラメータにぶる情報数取得
                _functionServo.YeGetPrmNibbleInfoNumIF(m_AxisCompID[0], (uint)prmInfo.nibble_id, ref NibNum) == IO_SUCCESS)
            {
                // ニブル情報確保
                nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[NibNum];
                // Each slot gets its own instance before the base call fills it.
                for (int i = 0; i < NibNum; i++)
                {
                    nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                }

                // 上を呼んで改めてにぶる情報取得
                if (_functionServo.YeGetPrmNibbleInfoBaseIF(m_AxisCompID[0], (uint)prmInfo.nibble_id, ref nibbleinfo) == IO_SUCCESS)
                {
                    // The base call has supplied num for each digit entry, and each element array
                    // is sized from it here before the final call fills in its contents.
                    for (int i = 0; i < NibNum; i++)
                    {
                        int num = nibbleinfo[i].num;
                        nibbleinfo[i].nibble = new EvlavanServoNIBBLE_ELEM[nibbleinfo[i].num];

                        for (int j = 0; j < num; j++)
                        {
                            nibbleinfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                        }
                    }

                    // にぶる情報取得
                    if (_functionServo.YeGetPrmNibbleInfoIF(m_AxisCompID[0], (uint)prmInfo.nibble_id, ref nibbleinfo) == IO_SUCCESS)
                    {
                        iSts = true;
                    }
                }
            }

            return iSts;
        }

        /// <summary>
        /// Linear search of the first NibNum entries for the one whose pos equals Digit, where the
        /// first match wins. With no match, infoNib is a new empty instance and the result is
        /// false. NibNum must not exceed the array length.
        /// </summary>
        private bool GetNibbleDigitInfo(uint Digit, int NibNum, EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, out EvlavanServoNIBBLE_EX_INFO infoNib)
        {
            bool iSts = false;
            infoNib = new EvlavanServoNIBBLE_EX_INFO();
            for (int i = 0; i < NibNum; i++)
            {
                if (nibbleinfo[i].pos == Digit)
                {
                    infoNib = nibbleinfo[i];
                    iSts = true;
                    break;
                }
            }
            return iSts;
        }

        /// <summary>
        /// Finds the first of infoNib's num elements whose value equals value. With no match,
        /// infoElem is a new empty instance and the result is false.
        /// </summary>
        private bool GetNibbleElemValInfo(EvlavanServoNIBBLE_EX_INFO infoNib, int value, out EvlavanServoNIBBLE_ELEM infoElem)
        {
            bool iSts = false;
            infoElem = new EvlavanServoNIBBLE_ELEM();
            for (int i = 0; i < infoNib.num; i++)
            {
                if (infoNib.nibble[i].value == value)
                {
                    infoElem = infoNib.nibble[i];
                    iSts = true;
                    break;
                }
            }
            return iSts;
        }
        #endregion

        #region UpdateDisplayInfo
        /// <summary>
        /// Builds the first function's texts from the fields GetParamsInfo filled. For example,
        /// Param1 becomes prm_number, a space and prm_name, and a switch value of 2 makes
        /// ChengedNibbleValue1 "2:".
        /// </summary>
        private void UpdateFirstDisplayInfo(int NibNum)
        {
            Param1 = m_prmInfoFirst.prm_number + " " + m_prmInfoFirst.prm_name;
            // The fixed resource text is the fallback for both the nibble title and the value
            // name.
            string dispval = _resourceService.GetResourceString(_resxName, "CHECK_PARAMETER_CHANGEPARAM_FIXED");    // 値セット無
            string fixedValue = dispval;
            EvlavanServoNIBBLE_EX_INFO infoNib = new EvlavanServoNIBBLE_EX_INFO();
            // 選択にぶる情報為取得。
            if (GetNibbleDigitInfo(m_nibbleSwInfoFirst.digit, NibNum, m_nibbleinfoFirst, out infoNib))
            {
                // 桁 にぶる名を表示アイテムを作成
                dispval = string.Format(_resourceService.GetResourceString(_resxName, "CHECK_PARAMETER_NIBTITLE"),
                                         m_nibbleSwInfoFirst.digit, infoNib.nibble_name); // [Dnn：にぶる名]
            }
            // Holds either the formatted digit title or the fallback text when no entry has a pos
            // equal to the switch digit.
            NibbleId1 = dispval;
            // Reset to the fallback so the title just assigned cannot show up as the value name
            // when the element search finds nothing.
            dispval = fixedValue;
            EvlavanServoNIBBLE_ELEM infoElem = new EvlavanServoNIBBLE_ELEM();
            // にぶる値選択情報取得して置き換えるか
            if (GetNibbleElemValInfo(infoNib, m_nibbleSwInfoFirst.value, out infoElem))
            {
                dispval = infoElem.nibble_val_name;
            }
            ChengedNibbleValue1 = m_nibbleSwInfoFirst.value + ":";
            ChengedNibbleName1 = dispval;
        }

        /// <summary>
        /// Same steps as UpdateFirstDisplayInfo, applied to the *Second fields and the *2
        /// properties.
        /// </summary>
        private void UpdateSecondDisplayInfo(int NibNum)
        {
            Param2 = m_prmInfoSecond.prm_number + " " + m_prmInfoSecond.prm_name;
            string dispval = _resourceService.GetResourceString(_resxName, "CHECK_PARAMETER_CHANGEPARAM_FIXED");    // 値セット無
            string fixedValue = dispval;
            EvlavanServoNIBBLE_EX_INFO infoNib = new EvlavanServoNIBBLE_EX_INFO();
            // 選択にぶる情報為取得。
            if (GetNibbleDigitInfo(m_nibbleSwInfoSecond.digit, NibNum, m_nibbleinfoSecond, out infoNib))
            {
                // 桁 にぶる名を表示アイテムを作成
                dispval = string.Format(_resourceService.GetResourceString(_resxName, "CHECK_PARAMETER_NIBTITLE"),
                                         m_nibbleSwInfoSecond.digit, infoNib.nibble_name); // [Dnn：にぶる名]
            }
            NibbleId2 = dispval;
            dispval = fixedValue;
            EvlavanServoNIBBLE_ELEM infoElem = new EvlavanServoNIBBLE_ELEM();
            // にぶる値選択情報取得して置き換えるか
            if (GetNibbleElemValInfo(infoNib, m_nibbleSwInfoSecond.value, out infoElem))
            {
                dispval = infoElem.nibble_val_name;
            }
            ChengedNibbleValue2 = m_nibbleSwInfoSecond.value + ":";
            ChengedNibbleName2 = dispval;
        }
        #endregion
    }
    /// <summary>
    /// Provides an attached bool property, Close, for a Window: changing it to true closes that
    /// window.
    /// </summary>
    public class CloseProcessingConfirmationWindowAttachedBehavior
    {
        #region プロパティ

        /// <summary>
        /// Defaults to false. OnCloseChanged runs only when the value actually changes, so setting
        /// true twice closes the window once, and going back to false does nothing.
        /// </summary>
        public static readonly DependencyProperty CloseProperty =
            DependencyProperty.RegisterAttached(
                "Close",
                typeof(bool),
                typeof(CloseProcessingConfirmationWindowAttachedBehavior),
                new PropertyMetadata(false, OnCloseChanged));

        public static bool GetClose(DependencyObject obj)
        {
            return (bool)obj.GetValue(CloseProperty);
        }

        public static void SetClose(DependencyObject obj, bool value)
        {
            obj.SetValue(CloseProperty, value);
        }

        /// <summary>
        /// Close プロパティが変更された際に呼び出されます。
        /// </summary>
        private static void OnCloseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Targets that are not a Window are ignored. GetClose(d) reads the new value, so only
            // a change to true closes the window.
            var window = d as Window;
            if (window != null && GetClose(d))
            {
                // ウィンドウを閉じる
                window.Close();
            }

        }
        #endregion
    }
}

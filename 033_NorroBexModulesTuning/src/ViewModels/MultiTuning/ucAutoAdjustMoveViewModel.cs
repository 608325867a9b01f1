/*
 * Backs the moving-distance popup of multi-axis advanced tuning. It loads the distance and its
 * limits for this view model's axis and, on OK, writes the chosen distance to every axis in
 * SettingDatas. SetInit starts advanced tuning once per listed axis, resets their run status,
 * reads the motor type and inertia parameter ID, then loads the condition and move info into IC.
 * The MoveDistance setter recomputes the length and rotation text once move info is loaded.
 * SettingDatas must be assigned before SetInit or OK runs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

//
// 高精度調整画面_距離 ViewModel クラス
//
//　共通の基底クラスの定義
using NorroBex.Modules.Tuning.ViewModels.AutoAdjust;
// アイテムクラス
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
// 共通ポップアップ情報の定義
using NorroBex.Modules.Tuning.Interface;
// サーボアプリケーションインタフェースで定義されている構造体の使用
using NorroBex.Infrastructure.Interfaces;
// Bind先として参照するClassが定義されているモデルの定義
using NorroBex.Modules.Tuning.Models.AutoAdjust;
//MessageResult
using MSG=System.Windows.Forms;

namespace NorroBex.Modules.Tuning.ViewModels.MultiTuning
{
    public class ucAutoAdjustMoveViewModel : AutoAdjustBaseViewModel, IPopupContents, IDisposable
    {
        #region フィールド定義

        /// <summary>
        /// ItemCom of the axis this view model edits. SetInit and MoveDataSetInit fill its
        /// condition, move info, motor type and ranges, and the other members read them from here.
        /// </summary>
        ItemCom IC;
        private readonly string _resxName = "NorroBex.Modules.Tuning.Properties.Resources";

        // プロパティデータ
        private string _MoveDistance = "0";
        /// <summary>
        /// Limits taken from the move info's min and max. CheckInputMoveRelationValue tests
        /// MoveDistance against them first.
        /// </summary>
        private decimal _MoveLengthRangeFrom = 0;
        private decimal _MoveLengthRangeTo = 0;
        /// <summary>
        /// Configured range from GetAdjustCondMove; it mirrors IC.m_intRangeMin and
        /// IC.m_intRangeMax.
        /// </summary>
        private int _ConfigRangeFrom;
        private int _ConfigRangeTo;
        private string _MoveLengthCalc = string.Empty;
        private string _RotationCount = string.Empty;
        private string _MoveUnit = string.Empty;
        private string _RotationUnit = string.Empty;
        private int _UnitMultiplex;
        private bool _MoveDistanceMinusApproval = true;

        ICommand _CommandOK;
        ICommand _CommandCancel;

        private bool disposedValue = false;

        #endregion

        #region プロパティ

        //親Viewのプロパティ
        public UserControl ParentView
        {
            get;
            set;
        }

        // ポップアップするViewでオーナウンドウに設定する時使用する
        public Window ParentPopWindow
        {
            get;
            set;
        }

        #region IPopupContentsの機能の実装

        public List<SettingData> SettingDatas
        {
            get;
            set;
        }

        /// <summary>
        /// Set by the popup host and executed by OK after a full success and by Cancel. Nothing
        /// closes while it is null.
        /// </summary>
        public ICommand CommandPopupClose
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false in every case; closing goes through CommandPopupClose instead.
        /// </summary>
        bool IPopupContents.PopupClose()
        {
            return false;
        }

        #endregion

        // 移動距離(多軸用)
        public string MoveDistance
        {
            get
            {
                return this._MoveDistance;
            }
            set
            {
                SetProperty(ref this._MoveDistance, value);
                // Until MoveDataSetInit has stored move info, only the text changes and the
                // derived length and rotation stay as they are.
                if (IC.m_MoveInfo == null)
                {
                    return;
                }
                string strlenCalcStr = string.Empty;
                string strRotaCalcStr = string.Empty;
                // The model turns the distance, unit multiplier and motor type into length and
                // rotation text. If it fails, both previous texts are kept.
                if (!m_DataModel.MoveDistanceRelationCalc(int.Parse(this.MoveDistance),
                    IC.m_MoveInfo.unit_multiplex,
                    IC.m_intMotorType,
                    ref strlenCalcStr,
                    ref strRotaCalcStr))
                {
                    return;
                }
                this.MoveLengthCalc = strlenCalcStr;
                this.RotationCount = strRotaCalcStr;
            }
        }

        // 移動距離の制限From値Min値
        public decimal MoveLengthRangeFrom
        {
            get
            {
                return this._MoveLengthRangeFrom;
            }
            set
            {
                SetProperty(ref this._MoveLengthRangeFrom, value);
            }
        }

        // 移動距離の制限To値Max値
        public decimal MoveLengthRangeTo
        {
            get
            {
                return this._MoveLengthRangeTo;
            }
            set
            {
                SetProperty(ref this._MoveLengthRangeTo, value);
            }
        }

        /// <summary>
        /// 名称制限データ折り返し位置Min値
        /// </summary>
        public int ConfigRangeFrom
        {
            get
            {
                return this._ConfigRangeFrom;
            }
            set
            {
                SetProperty(ref _ConfigRangeFrom, value);
            }
        }

        // 移動距離の制限Max値
        public int ConfigRangeTo
        {
            get
            {
                return this._ConfigRangeTo;
            }
            set
            {
                SetProperty(ref _ConfigRangeTo, value);
            }
        }

        // 移動量(名称単位)態数
        public string MoveLengthCalc
        {
            get
            {
                return this._MoveLengthCalc;
            }
            set
            {
                SetProperty(ref this._MoveLengthCalc, value);
            }
        }

        //回転数
        public string RotationCount
        {
            get
            {
                return this._RotationCount;
            }
            set
            {
                SetProperty(ref this._RotationCount, value);
            }
        }

        // 移動量単位
        public string MoveUnit
        {
            get
            {
                return this._MoveUnit;
            }
            set
            {
                SetProperty(ref this._MoveUnit, value);
            }
        }

        //回転数単位
        public string RotationUnit
        {
            get
            {
                return this._RotationUnit;
            }
            set
            {
                SetProperty(ref this._RotationUnit, value);
            }
        }

        // 名称倍率
        public int UnitMultiplex
        {
            get
            {
                return this._UnitMultiplex;
            }
            set
            {
                SetProperty(ref this._UnitMultiplex, value);
            }
        }

        /// <summary>
        /// Bound flag for whether the distance box accepts a minus sign; MoveDataSetInit sets it
        /// from the lower limit.
        /// </summary>
        public bool MoveDistanceMinusApproval
        {
            get
            {
                return this._MoveDistanceMinusApproval;
            }
            set
            {
                SetProperty(ref this._MoveDistanceMinusApproval, value);
            }
        }

        // OKボタンのコマンド
        public ICommand CommandOK
        {
            get
            {
                // Created on first read and then reused, so bindings always get the same command.
                if (this._CommandOK == null)
                {
                    this._CommandOK = new DelegateCommand(OnSetting);
                }
                return this._CommandOK;
            }
        }

        // Cancelボタンのコマンド
        public ICommand CommandCancel
        {
            get
            {
                if (this._CommandCancel == null)
                {
                    this._CommandCancel = new DelegateCommand(OnClose);
                }
                return this._CommandCancel;
            }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// The data model is shared with the caller rather than created here.
        /// </summary>
        public ucAutoAdjustMoveViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
        {
            this.m_container = container;

            this.m_resourceService = container.Resolve<IResourceService>();
            this.m_functionServo = container.Resolve<IFunctionServo>();
            this.m_msgboxService = container.Resolve<IMessageBoxService>();
            this.m_errorService = container.Resolve<IErrorService>();
            this.m_componentService = container.Resolve<IComponentService>();
            this.m_functionCompatible = container.Resolve<IFunctionCompatible>();

            m_AxisCompID = axisCompID;
            this.m_DataModel = dataM;
            IC = ic;
        }

        #endregion

        //
        //初期化処理
        //
        public bool SetInit(Views.MultiTuning.ucAutoAdjustMove uc = null)
        {
            ushort motorType = 0;
            uint inertiaId = 0;
            bool svOnFlg = false;
            EvlavanServoAXIS_INFO axisInfo = new EvlavanServoAXIS_INFO();
            MSG.Cursor oldCur = MSG.Cursor.Current;

            try
            {
                MSG.Cursor.Current = MSG.Cursors.WaitCursor;

                // m_BeginAdv2Flg makes BeginAdvTune run only once per axis ItemCom. If one call
                // fails, SetInit returns false at once, leaving the flags of earlier axes set and
                // later axes untouched.
                foreach (var sd in SettingDatas)
                {
                    //調整条件制約情報㈱を取得する
                    if (!sd.IC.m_BeginAdv2Flg)
                    {
                        if (!sd.autoAdjustModel.BeginAdvTune())
                        {
                            return false;
                        }
                        sd.IC.m_BeginAdv2Flg = true;
                    }
                }
                // Runs only after every axis has begun advanced tuning, and clears each axis's
                // last-run status.
                foreach (var sd in SettingDatas)
                {
                    //直前実行OPE
                    sd.IC.m_execStatus = 0;
                    sd.IC.m_execPrgJogStatus = 0;
                }

                // Motor type and inertia parameter ID are read through this view model's own model
                // and stored only in its IC.
                this.m_DataModel.SetVariousCondition(
                    ref motorType, //モータ種別
                    ref inertiaId, //イナーシャPrmID
                    ref svOnFlg);

                this.IC.m_intMotorType = motorType;
                this.IC.m_inertiaId = inertiaId;

                // Each pass calls SetAdvTuneCondition and MoveDataSetInit on this view model's IC,
                // not on sd, so with three entries the same load runs three times.
                // SetAdvTuneCondition must come first, because MoveDataSetInit reads
                // IC.m_condition.move.
                foreach(var sd in SettingDatas)
                {
                    this.SetAdvTuneCondition(); //条件設定初期化
                    this.MoveDataSetInit(uc); //移動距離初期化
                }
            }
            catch
            {
            }
            finally
            {
                MSG.Cursor.Current = oldCur;
            }

            // Also returns true when an exception was caught above; false comes only from a failed
            // BeginAdvTune.
            return true;
        }

        //
        //移動距離初期化
        //
        public void MoveDataSetInit(Views.MultiTuning.ucAutoAdjustMove uc)
        {
            double dLenCalc = 0.0;
            string unitName = string.Empty;
            EvlavanServoADVTUNE2_MOVEINFO moveInfo;
            int max = 0;
            int min = 0;
            double calcRota = 0.0;
            MSG.Cursor oldCur = MSG.Cursor.Current;
            try
            {
                MSG.Cursor.Current = MSG.Cursors.WaitCursor;

                moveInfo = new EvlavanServoADVTUNE2_MOVEINFO();
                // Reads the move info and range for the current distance. On failure, nothing in
                // IC or the bound properties changes.
                if (!this.m_DataModel.GetAdjustCondMove(
                    this.IC.m_condition.move,
                    ref moveInfo,
                    ref max,
                    ref min,
                    ref calcRota))
                {
                    return;
                }
                // Move info is stored before MoveDistance is assigned below, so the setter's
                // recalculation runs.
                this.IC.m_MoveInfo = moveInfo;
                this.IC.m_intRangeMax = max;
                this.IC.m_intRangeMin = min;

                this.MoveLengthRangeFrom = IC.m_MoveInfo.min;
                this.MoveLengthRangeTo = IC.m_MoveInfo.max;
                // A minus sign is allowed only when the lower limit is negative: min -500 turns it
                // on, min 0 leaves it off.
                this.MoveDistanceMinusApproval = false;
                if (this.MoveLengthRangeFrom < 0)
                {
                    this.MoveDistanceMinusApproval = true;
                }

                this.MoveDistance = this.IC.m_condition.move.ToString();
                this.UnitMultiplex = (int)(this.IC.m_MoveInfo.unit_multiplex);
                unitName = this.IC.m_MoveInfo.unit_name.Trim();
                this.MoveUnit = "[" + unitName + "]";
                this.ConfigRangeFrom = this.IC.m_intRangeMin;
                this.ConfigRangeTo = this.IC.m_intRangeMax;

                // This overwrites the setter's length text with distance times multiplier, shown
                // with at most one decimal place; for example, distance 250 with multiplier 2
                // gives "500".
                dLenCalc = this.IC.m_condition.move * this.IC.m_MoveInfo.unit_multiplex;
                this.MoveLengthCalc = dLenCalc.ToString("0.#");
                // Rotary tables show two decimals and other types one, so 1.256 shows as "1.26" or
                // "1.3".
                if (this.IC.m_intMotorType == (int)MOTORTYPE.ROTARY_TABLE)
                {
                    this.RotationCount = calcRota.ToString("0.00");
                }
                else
                {
                    this.RotationCount = calcRota.ToString("0.0");
                }
                // Linear motors get the linear unit label; every other type gets the rotation
                // label.
                if (this.IC.m_intMotorType == (int)MOTORTYPE.LINEAR)
                {
                    this.RotationUnit = this.m_resourceService.GetResourceString(this._resxName, "LABEL_LINEAR_UNIT");
                }
                else
                {
                    this.RotationUnit = this.m_resourceService.GetResourceString(this._resxName, "LABEL_ROTATION_UNIT");
                }

                // A new registered move record replaces the old one and holds the values as
                // loaded.
                this.IC.m_SvRegisterCondition.Move = new ItemAdvTuneMove();
                this.IC.m_SvRegisterCondition.Move.DistMove = int.Parse(this.MoveDistance);
                this.IC.m_SvRegisterCondition.Move.cDistData = this.MoveLengthCalc;
                this.IC.m_SvRegisterCondition.Move.cDistRota = this.RotationCount;
                this.IC.m_SvRegisterCondition.Move.cDistDataUnit = this.MoveUnit;
                this.IC.m_SvRegisterCondition.Move.cDistRotaUnit = this.RotationUnit;
            }
            catch
            {
            }
            finally
            {
                MSG.Cursor.Current = oldCur;
            }
        }

        /// <summary>
        /// 高精度調整条件設定
        /// </summary>
        /// <returns></returns>
        bool SetAdvTuneCondition()
        {
            // 戻り値
            bool flag = false;
            EvlavanServoADVTUNE2_CONDITION cond = null;

            // パラメータ読込メンバ変数初期化
            cond = new EvlavanServoADVTUNE2_CONDITION();
            // IC.m_condition is reset before the read, so after a failed read it holds a fresh
            // condition rather than the earlier one. SetInit does not check the result.
            this.IC.m_condition = new EvlavanServoADVTUNE2_CONDITION();
            // 条件設定読込
            if (this.m_DataModel.GetAdvTuneCondition(ref cond))
            {
                this.IC.m_condition = cond;
                // 設定情報へ設定
                this.IC.m_SvRegisterCondition.Condition = new ItemAdvTuneCondition();
                //正常終了
                flag = true;
            }
            return flag;
        }

        //移動距離条件の妥当性確認処理
        public bool CheckInputMoveRelationValue()
        {
            int val=0;
            string strvalErr = string.Empty;
            string strValName = string.Empty;
            bool CheckFlag = false;

            Views.MultiTuning.ucAutoAdjustMove oview = null;
            // Without a ucAutoAdjustMove parent, no check runs, no message appears and false is
            // returned.
            oview = this.ParentView as Views.MultiTuning.ucAutoAdjustMove;

            if(oview != null)
            {
                // The first check uses the move info limits. With limits -100 and 100, a distance
                // of 150 gives the limit error naming both limits.
                if (this.MoveLengthRangeFrom > decimal.Parse(this.MoveDistance)||
                    this.MoveLengthRangeTo < decimal.Parse(this.MoveDistance)
                    )
                {
                    strValName = this.m_resourceService.GetResourceString(this._resxName, "MSG_MOVE_DISTANCE");
                    strvalErr = this.m_resourceService.GetResourceString(this._resxName, "MSG_LIMIT_ERR");
                    strvalErr = string.Format(strvalErr, this.MoveLengthRangeFrom.ToString(), this.MoveLengthRangeTo.ToString(), strValName);
                }
                else
                {
                    // The second check reads the text box directly rather than MoveDistance.
                    val = int.Parse(oview.uiNumTxtMoveDistance.Text);
                    // A value outside the configured range gives the range error message; only a
                    // value inside it sets CheckFlag to true.
                    if (this.IC.m_intRangeMin > val || this.IC.m_intRangeMax < val)
                    {
                        if (this.IC.m_intMotorType == (int)MOTORTYPE.LINEAR)
                        {
                            strvalErr = this.m_resourceService.GetResourceString(this._resxName, "MSG_RANGE_ERR_LINEAR");
                        }
                        else if (this.IC.m_intMotorType == (int)MOTORTYPE.ROTARY_TABLE)
                        {
                            strvalErr = this.m_resourceService.GetResourceString(this._resxName, "MSG_RANGE_ERR_DD");
                        }
                        else
                        {
                            strvalErr = this.m_resourceService.GetResourceString(this._resxName, "MSG_RANGE_ERR");
                        }

                        strvalErr = string.Format(strvalErr, this.IC.m_intRangeMin.ToString(), this.IC.m_intRangeMax.ToString());
                    }
                    else
                    {
                        CheckFlag = true;
                    }
                }
            }
            
            //エラーがあれば
            if (!string.IsNullOrEmpty(strvalErr))
            {
                //値Errorの場合
                if (oview != null)
                {
                    // Focus goes back to the distance box before the message is shown.
                    oview.uiNumTxtMoveDistance.Focus();
                }

                this.m_msgboxService.ShowMsg(
                strvalErr,
                MSG.MessageBoxButtons.OK,
                MSG.MessageBoxIcon.Exclamation,
                MSG.MessageBoxDefaultButton.Button1);

            }

            // False when either check failed or no parent view was found.
            return CheckFlag;

        }

        //
        //設定ボタン処理
        //
        private void OnSetting()
        {
            bool setflg = true;
            bool popupcloseflg = false;

            // Validation runs once, against this view model's values, before any axis is written.
            setflg = this.CheckInputMoveRelationValue(); //妥当性確認

            if (setflg)
            {
                foreach (var sd in this.SettingDatas)
                {
                    // The display data goes into each axis's setting record; then only the move
                    // field of its condition is written, using the MOVEONLY pattern.
                    this.SetViewSelectData(sd);
                    sd.IC.m_condition.move = int.Parse(this.MoveDistance);
                    // setflg stays false once any axis's write fails, so an earlier failure is
                    // not hidden by a later success.
                    setflg &= sd.autoAdjustModel.WriteSvSelectData(
                        sd.IC.m_condition,
                        EvlavanServoADVTUNE2_CONDITION_WRITE_PATTERN.MOVEONLY);

                    // The registered move text is updated for each axis even when that axis's
                    // write failed.
                    sd.IC.m_SvRegisterCondition.Move.cDistData = this.MoveLengthCalc;
                    sd.IC.m_SvRegisterCondition.Move.cDistRota = this.RotationCount;
                    sd.IC.m_SvRegisterCondition.Move.DistMove = int.Parse(this.MoveDistance);
                }
            }

            if (setflg)
            {
                popupcloseflg = true;
            }
            // The popup closes only when validation passed and every write succeeded; a failure
            // leaves it open.
            if (popupcloseflg)
            {
                if (this.CommandPopupClose != null)
                {
                    this.CommandPopupClose.Execute(null);
                }
            }
        }

        //
        //移動距離条件設定表示データ設定
        //
        private bool SetViewSelectData(SettingData settingData)
        {
            bool flag = false;
            string unitName = string.Empty;

            // Missing Condition or Move records are created so the assignments below do not hit
            // null.
            if(settingData.IC.m_SvSettingCondition.Condition == null)
            {
                settingData.IC.m_SvSettingCondition.Condition = new ItemAdvTuneCondition();
            }

            if (settingData.IC.m_SvSettingCondition.Move == null)
            {
                settingData.IC.m_SvSettingCondition.Move = new ItemAdvTuneMove();
            }

            settingData.IC.m_SvSettingCondition.Move.DistMove = int.Parse(this.MoveDistance);
            settingData.IC.m_SvSettingCondition.Move.cDistData = this.MoveLengthCalc;
            settingData.IC.m_SvSettingCondition.Move.cDistRota = this.RotationCount;
            settingData.IC.m_SvSettingCondition.Move.cDistDataUnit = this.MoveUnit;
            settingData.IC.m_SvSettingCondition.Move.cDistRotaUnit = this.RotationUnit;

            // Always returns true, and OnSetting ignores the result.
            flag = true;
            return flag;
        }

        //
        //キャンセルボタン処理
        //
        private void OnClose()
        {
            // Closes without validating or writing anything.
            if (this.CommandPopupClose != null)
            {
                this.CommandPopupClose.Execute(null);
            }
        }

        #region IDisposable Support
        /// <summary>
        /// Only sets the disposed flag; nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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

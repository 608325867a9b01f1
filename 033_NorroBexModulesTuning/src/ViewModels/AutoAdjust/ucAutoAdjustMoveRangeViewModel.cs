/*
 * Backs the move-range step of the automatic adjustment. SetInit pulls the move condition's limits
 * and unit data from the AutoAdjustWizardModel into the shared ItemCom and the bound properties.
 * The MoveDistance setter recomputes the displayed length and rotation count through the model
 * whenever the distance is set. CheckInputMoveRelationValue validates the distance and reports
 * errors in a message box. The constructor must run first, and SetInit must fill IC.m_MoveInfo
 * before MoveDistance is assigned.
 */
using System;
using System.Windows.Input;

using Microsoft.Practices.Unity;

using System.Windows;

using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Models.AutoAdjust;
using NorroBex.Modules.Tuning.Views.AutoAdjust;

namespace NorroBex.Modules.Tuning.ViewModels.AutoAdjust
{
    public class ucAutoAdjustMoveRangeViewModel : AutoAdjustBaseViewModel, IDisposable
    {
        #region 宣言

        /// <summary>
        /// ItemComのインスタンス化
        /// </summary>
        private ItemCom IC;

        /// <summary>
        /// Not assigned here; CheckInputMoveRelationValue casts it to ucAutoAdjustMoveRange only to
        /// move focus to the distance box.
        /// </summary>
        public System.Windows.Controls.UserControl ParentView { get; set; }

        #endregion

        #region プロパティ

        private int _MoveDistance;
        public int MoveDistance
        {
            get { return _MoveDistance; }
            set
            { 
                // SetProperty runs before the recalculation, so the bound value updates even when
                // the model rejects the distance; its result is ignored, so the recalculation also
                // runs for an unchanged value.
                this.SetProperty(ref _MoveDistance, value);

                var MoveLengthCalc = string.Empty;
                var RotationCount = string.Empty;
                // Reads IC.m_MoveInfo and IC.m_intMotorType, so IC must already hold the move
                // info; on a false return MoveLengthCalc and RotationCount keep their previous
                // text.
                if (!m_DataModel.MoveDistanceRelationCalc(MoveDistance, IC.m_MoveInfo.unit_multiplex, IC.m_intMotorType, ref MoveLengthCalc, ref RotationCount))
                {
                    return  ;
                }

                this.MoveLengthCalc = MoveLengthCalc;
                this.RotationCount = RotationCount;
            }
        }

        /// <summary>
        /// Filled from the move info's min and max in SetInit; these are the limits
        /// CheckInputMoveRelationValue tests first.
        /// </summary>
        private int _MoveLengthRangeFrom;
        public int MoveLengthRangeFrom
        {
            get { return _MoveLengthRangeFrom; }
            set { this.SetProperty(ref _MoveLengthRangeFrom, value); }
        }

        private int _MoveLengthRangeTo;
        public int MoveLengthRangeTo
        {
            get { return _MoveLengthRangeTo; }
            set { this.SetProperty(ref _MoveLengthRangeTo, value); }
        }

        /// <summary>
        /// Filled from IC.m_intRangeMin and IC.m_intRangeMax; a distance inside this range is
        /// rejected by CheckInputMoveRelationValue.
        /// </summary>
        private int _ConfigRangeFrom;
        public int ConfigRangeFrom
        {
            get { return _ConfigRangeFrom; }
            set { this.SetProperty(ref _ConfigRangeFrom, value); }
        }

        private int _ConfigRangeTo;
        public int ConfigRangeTo 
        {
            get { return _ConfigRangeTo; }
            set { this.SetProperty(ref _ConfigRangeTo, value); }
        }

        private string _MoveLengthCalc;
        public string MoveLengthCalc
        {
            get { return _MoveLengthCalc; }
            set { this.SetProperty(ref _MoveLengthCalc, value); }
        }

        private string _RotationCount;
        public string RotationCount
        {
            get { return _RotationCount; }
            set { this.SetProperty(ref _RotationCount, value); }
        }

        private string _MoveUnit;
        public string MoveUnit
        {
            get { return _MoveUnit; }
            set { this.SetProperty(ref _MoveUnit, value); }
        }

        private string _RotationUnit;
        public string RotationUnit
        {
            get { return _RotationUnit; }
            set { this.SetProperty(ref _RotationUnit, value); }
        }

        private int _UnitMultiplex;
        public int UnitMultiplex
        {
            get { return _UnitMultiplex; }
            set { this.SetProperty(ref _UnitMultiplex, value); }
        }

        /// <summary>
        /// 移動距離の最大
        /// </summary>
        private int _MoveDistanceMax;
        /// <summary>
        /// SetInit sets both bounds to plus and minus 999999999, so any distance of up to nine
        /// digits passes them; the real limits are checked in CheckInputMoveRelationValue.
        /// </summary>
        public int MoveDistanceMax
        {
            get { return _MoveDistanceMax; }
            set { this.SetProperty(ref _MoveDistanceMax, value); }
        }
        /// <summary>
        /// 移動距離の最小
        /// </summary>
        private int _MoveDistanceMin;
        public int MoveDistanceMin 
        {
            get { return _MoveDistanceMin; }
            set { this.SetProperty(ref _MoveDistanceMin, value); }
        }

        private ICommand _CommandDetail;
        public ICommand CommandDetail
        {
            get { return _CommandDetail; }
            set { this.SetProperty(ref _CommandDetail, value); }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ucAutoAdjustMoveRangeViewModel(IUnityContainer container, uint axisCompID, AutoAdjustWizardModel dataM, ItemCom ic)
        {
            // Resolves the resource, servo, message box and error services from the container into
            // fields declared on the base view model. ic is stored as IC and is read and written
            // by SetInit, the MoveDistance setter and CheckInputMoveRelationValue.
            m_container = container;

            // サービスのDI
            this.m_resourceService = m_container.Resolve<IResourceService>();
            this.m_functionServo = m_container.Resolve<IFunctionServo>();
            this.m_msgboxService = m_container.Resolve<IMessageBoxService>();
            this.m_errorService = m_container.Resolve<IErrorService>();

            this.m_AxisCompID = axisCompID;
            this.m_DataModel = dataM;

            this.IC = ic;
        }

        /// <summary>
        /// ビューの初期化
        /// </summary>
        public void SetInit()
        {
            double DblCalc = 0.0F;

            // Saves the current WinForms cursor so the finally block can restore it after the wait
            // cursor, whichever way the method exits.
            System.Windows.Forms.Cursor tmpCur = System.Windows.Forms.Cursor.Current;
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                var _MoveInfo = new EvlavanServoADVTUNE2_MOVEINFO();

                int intMax = 0;
                int intMin = 0;

                var unitMag = (double)0;
                // On failure returns before touching IC or any property, so the view keeps its
                // earlier values; the cursor is still restored.
                if (!m_DataModel.GetAdjustCondMove(IC.m_condition.move, ref _MoveInfo, ref intMax, ref intMin, ref unitMag))
                {
                    return;
                }

                // Must come before the MoveDistance assignment below, because the setter reads
                // IC.m_MoveInfo.unit_multiplex.
                IC.m_MoveInfo = _MoveInfo;

                IC.m_intRangeMax = intMax;
                IC.m_intRangeMin = intMin;

                this.MoveLengthRangeFrom = IC.m_MoveInfo.min;
                this.MoveLengthRangeTo = IC.m_MoveInfo.max;

                // Runs the setter's recalculation; MoveLengthCalc is then overwritten again from
                // the direct multiplication below.
                MoveDistance = IC.m_condition.move;

                this.UnitMultiplex = (int)IC.m_MoveInfo.unit_multiplex;
                var moveInfoUnitName = IC.m_MoveInfo.unit_name.Trim();
                MoveUnit = string.Format("[{0}]", moveInfoUnitName);

                this.ConfigRangeFrom = IC.m_intRangeMin;
                this.ConfigRangeTo = IC.m_intRangeMax;

                // The displayed length is the raw distance times the unit multiplier, shown with
                // at most one decimal: a move of 25 with a multiplier of 0.1 gives 2.5 and "2.5",
                // and a move of 30 gives "3".
                DblCalc = IC.m_condition.move * IC.m_MoveInfo.unit_multiplex;
                MoveLengthCalc = DblCalc.ToString("0.#");

                // Motor type 2 shows the count with two decimals and every other type with one: a
                // unitMag of 1.234 gives "1.23" or "1.2".
                if (IC.m_intMotorType == 2)
                {
                    RotationCount = unitMag.ToString("0.00");
                }
                else
                {
                    RotationCount = unitMag.ToString("0.0");
                }

                // Only motor type 1 gets the linear unit label; every other type, including 2,
                // uses the rotation label.
                if (IC.m_intMotorType == 1)
                {
                    RotationUnit = m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "LABEL_LINEAR_UNIT");
                }
                else
                {
                    RotationUnit = m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "LABEL_ROTATION_UNIT");
                }

                // 各移動方式における移動距離の最大最小の値を設定
                // 暫定 : とてつもなく大きな値と小さな値をセットする。
                MoveDistanceMax = 999999999;
                MoveDistanceMin = -999999999;

                // AdvTuneConditionのモデルと紐づける。
                IC.m_SvRegisterCondition.Move = new ItemAdvTuneMove();

                // A new ItemAdvTuneMove replaces any earlier one on each call. It receives the
                // distance plus the four display strings just computed, so the register condition
                // carries the same values as the bound properties.
                IC.m_SvRegisterCondition.Move.DistMove = MoveDistance;
                IC.m_SvRegisterCondition.Move.cDistData = MoveLengthCalc;
                IC.m_SvRegisterCondition.Move.cDistRota = RotationCount;
                IC.m_SvRegisterCondition.Move.cDistDataUnit = MoveUnit;
                IC.m_SvRegisterCondition.Move.cDistRotaUnit = RotationUnit;

                return;
            }
            catch
            {
                // Any exception ends initialization quietly. Values assigned before it keep their
                // new contents, the rest keep their old ones, and the cursor is still restored.
                return;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tmpCur;
            }
        }

        /// <summary>
        /// 移動距離の入力チェック
        /// </summary>
        public bool CheckInputMoveRelationValue()
        {
            // 初期化
            int intCheckMoveDistance;

            var ErrMsg = string.Empty;
            bool CheckFlag = false;

            intCheckMoveDistance = MoveDistance;

            // Limits are tested first, so a distance outside min..max gets only the limit message.
            // Only a distance inside the limits and outside m_intRangeMin..m_intRangeMax returns
            // true: with limits -1000..1000 and a range of -10..10, 500 passes, 5 gets the range
            // message and 2000 gets the limit message.
            if (IC.m_MoveInfo.min > (long)intCheckMoveDistance ||
                IC.m_MoveInfo.max < (long)intCheckMoveDistance)
            {
                // 移動量設定範囲エラー
                ErrMsg = this.m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "MSG_LIMIT_ERR");
                ErrMsg = string.Format(ErrMsg, IC.m_MoveInfo.min.ToString(), IC.m_MoveInfo.max.ToString());
            }
            else if ((IC.m_intRangeMin <= (long)intCheckMoveDistance) &&
                (IC.m_intRangeMax >= (long)intCheckMoveDistance))
            {
                // ユーザ指定範囲エラー

                if (IC.m_intMotorType == 1)
                {
                    // The message follows the motor type: 1 takes the linear text, 2 the
                    // MSG_RANGE_ERR_DD text and any other type the generic one. Each is formatted
                    // with the range bounds.
                    ErrMsg = this.m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "MSG_RANGE_ERR_LINEAR");
                }
                else if (IC.m_intMotorType == 2)
                {
                    ErrMsg = this.m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "MSG_RANGE_ERR_DD");
                }
                else
                {
                    ErrMsg = this.m_resourceService.GetResourceString(@"NorroBex.Modules.Tuning.Properties.Resources", "MSG_RANGE_ERR");
                }
                ErrMsg = string.Format(ErrMsg, IC.m_intRangeMin.ToString(), IC.m_intRangeMax.ToString());
            }
            else
            {
                // 正常
                CheckFlag = true;
            }


            // 範囲外エラーの場合、フォーカスを「移動量」に当てる
            if (!string.IsNullOrEmpty(ErrMsg) == true)
            {
                // エラーメッセージを表示した際にフォーカスを「移動量」に当てる
                var uC = ParentView as ucAutoAdjustMoveRange;
                // The cast yields null when ParentView is unset or is another control; focus is
                // then left alone, but the message still shows.
                if (uC != null)
                {
                    uC.uiNumTxtMoveDistance.Focus();
                }

                // エラーメッセージ表示
                m_msgboxService.ShowMsg(ErrMsg, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }

            // True only on the accepted path; every error path has already shown its message box
            // before returning false.
            return CheckFlag;
        }


        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // Only sets the flag; nothing is released, and repeated calls do nothing further.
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

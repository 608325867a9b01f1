/*
 * Forces the values of a block of safety-function parameters from an operation mode and an encoder
 * mode, and marks that block as disabled in the UI. ChangeValuePc08BtoPc094 reads both modes from
 * two other entries in an axis's parameter list. It then writes, for ten consecutive IDs, values
 * that GetParameterVal looks up in one of four hard-coded tables. IsDisableParameterRelatedPc170
 * tells whether a display, commit, comparison or write row refers to a parameter number in the
 * disable list, and DisablePc089toPc0BE hides the matching ID range from a FlexGrid through its
 * column filter. The only shared state is the read-only list and mode constants set once by the
 * static constructor.
 */
using System.Collections.Generic;
using System.Linq;
using C1.WPF.FlexGrid;
using NorroBex.Modules.SafetyRelated.DataItem;

namespace NorroBex.Modules.SafetyRelated.Models {
    public static class SafetyFunctionRelatedPc170Model {
        /// <summary>
        /// Parameter numbers, as strings, that IsDisableParameterRelatedPc170 treats as disabled;
        /// matching is by exact, case-sensitive string equality.
        /// </summary>
        private static readonly List<string> _DisableList;

        #region private static変数
        /// <summary>
        /// GetParameterVal selects the high-resolution tables only when the operation mode equals
        /// this value, and the absolute-encoder tables only when the encoder mode equals
        /// _AbsoluteEncoderMode; both are 1.
        /// </summary>
        private static readonly byte _HighResolutionMode;
        private static readonly byte _AbsoluteEncoderMode;

        #endregion

        /// <summary>
        /// Pc08B through Pc094 are consecutive (0x1BE3 to 0x1BEC), which ChangeValuePc08BtoPc094
        /// relies on when it steps through them by incrementing the ID.
        /// </summary>
        private enum ParamID : uint {
            Pc089 = 0x1BE1, //Pc08A - Pc089までの間はPが入力されていないが、幅でパラメータが設定されている。
            Pc08B = 0x1BE3,
            Pc08C = 0x1BE4,
            Pc08D = 0x1BE5,
            Pc08E = 0x1BE6,
            Pc08F = 0x1BE7,
            Pc090 = 0x1BE8,
            Pc091 = 0x1BE9,
            Pc092 = 0x1BEA,
            Pc093 = 0x1BEB,
            Pc094 = 0x1BEC,
            //Pc095 - Pc09Cまでの間はPが入力されていないが、幅でパラメータが設定されている。
            Pc0BE = 0x1C16,
        }

        /// <summary>
        /// Runs once before the class is first used, so the constants and the list are ready for
        /// every public method.
        /// </summary>
        static SafetyFunctionRelatedPc170Model() {
            _HighResolutionMode = 1;
            _AbsoluteEncoderMode = 1;

            //仕様書A-SP-016074
            //パラメータDisp_No 19,34だからag17はAdvanced safetyなら使わない。
            //つまり勝手に無効にする必要あり。
            _DisableList = new List<string>() {
            "Pc089", //Pc08A - Pc089までの間はPが入力されていないが、幅でパラメータが設定されている。
            "Pc08A",
            "Pc08B",
            "Pc08C",
            "Pc08D",
            "Pc08E",
            "Pc08F",
            "Pc090",
            "Pc091",
            "Pc092",
            "Pc093",
            "Pc094",
            "Pc09D", //Pc095 - Pc09Cまでの間はPが入力されていないが、幅でパラメータが設定されている。
            "Pc09E",
            "Pc09F",
            "Pc0A0",
            "Pc0A1",
            "Pc0A2",
            "Pc0A3",
            "Pc0A4",
            "Pc0A5",
            "Pc0A6",
            "Pc0A7",
            "Pc0A8",
            "Pc0A9",
            "Pc0B2",
            "Pc0B3",
            "Pc0B4",
            "Pc0B5",
            "Pc0B6",
            "Pc0B7",
            "Pc0B8",
            "Pc0B9",
            "Pc0BA",
            "Pc0BB",
            "Pc0BC",
            "Pc0BD",
            "Pc0BE"
            };
        }

        #region パラメータに設定する値

        #region パラメータに設定する値を取得
        /// <summary>
        /// Only an exact 1 counts for either mode, so any other byte (0, 2, 0xF) takes the normal
        /// or non-absolute branch. Example: encoderMode 1, operationMode 0 and Pc08D (0x1BE5) reach
        /// GetParameterValueNormalModeAndAbsoluteEncoder and return 0x106. IDs not in the tables,
        /// including Pc089 and Pc0BE, return 0.
        /// </summary>
        public static uint GetParameterVal(uint parameterID, byte operationMode, byte encoderMode) {
            var retVal = (uint)0;

            //Parameter Pc170 (ag17) force conversion
            if(encoderMode == _AbsoluteEncoderMode) {
                if(operationMode == _HighResolutionMode) {
                    retVal = GetParameterValueHighResolutionModeAndAbsoluteEncoder(parameterID);
                }
                else {
                    retVal = GetParameterValueNormalModeAndAbsoluteEncoder(parameterID);
                }
            }
            else {
                if(operationMode == _HighResolutionMode) {
                    retVal = GetParameterValueHighResolutionMode(parameterID);
                }
                else {
                    retVal = GetParameterValueNormalMode(parameterID);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Table for high-resolution mode without an absolute encoder; for example, Pc08B gives
        /// 0x102 and Pc08D gives 0x103.
        /// </summary>
        private static uint GetParameterValueHighResolutionMode(uint parameterID) {
            var retVal = (uint)0;
            switch(parameterID) {
                case (uint)ParamID.Pc08B:
                    retVal = 0x102;
                    break;
                case (uint)ParamID.Pc08C:
                    retVal = 2;
                    break;
                case (uint)ParamID.Pc08D:
                    retVal = 0x103;
                    break;
                case (uint)ParamID.Pc08E:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc08F:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc090:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc091:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc092:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc093:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc094:
                    retVal = 1;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Table for normal mode without an absolute encoder; it differs from the high-resolution
        /// table only in Pc08B (0x106), Pc08C (1) and Pc08D (0x101).
        /// </summary>
        private static uint GetParameterValueNormalMode(uint parameterID) {
            var retVal = (uint)0;
            switch(parameterID) {
                case (uint)ParamID.Pc08B:
                    retVal = 0x106;
                    break;
                case (uint)ParamID.Pc08C:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc08D:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc08E:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc08F:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc090:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc091:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc092:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc093:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc094:
                    retVal = 1;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Table for high-resolution mode with an absolute encoder; both absolute tables share
        /// Pc08B 0xC801 and Pc08C 2, and this one differs from the normal one in Pc08D through
        /// Pc090.
        /// </summary>
        private static uint GetParameterValueHighResolutionModeAndAbsoluteEncoder(uint parameterID) {
            var retVal = (uint)0;
            switch(parameterID) {
                case (uint)ParamID.Pc08B:
                    retVal = 0xC801;
                    break;
                case (uint)ParamID.Pc08C:
                    retVal = 2;
                    break;
                case (uint)ParamID.Pc08D:
                    retVal = 0x102;
                    break;
                case (uint)ParamID.Pc08E:
                    retVal = 3;
                    break;
                case (uint)ParamID.Pc08F:
                    retVal = 0x103;
                    break;
                case (uint)ParamID.Pc090:
                    retVal = 2;
                    break;
                case (uint)ParamID.Pc091:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc092:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc093:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc094:
                    retVal = 1;
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Table for normal mode with an absolute encoder; Pc091 through Pc094 alternate 0x101 and
        /// 1, as in every other table.
        /// </summary>
        private static uint GetParameterValueNormalModeAndAbsoluteEncoder(uint parameterID) {
            var retVal = (uint)0;
            switch(parameterID) {
                case (uint)ParamID.Pc08B:
                    retVal = 0xC801;
                    break;
                case (uint)ParamID.Pc08C:
                    retVal = 2;
                    break;
                case (uint)ParamID.Pc08D:
                    retVal = 0x106;
                    break;
                case (uint)ParamID.Pc08E:
                    retVal = 2;
                    break;
                case (uint)ParamID.Pc08F:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc090:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc091:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc092:
                    retVal = 1;
                    break;
                case (uint)ParamID.Pc093:
                    retVal = 0x101;
                    break;
                case (uint)ParamID.Pc094:
                    retVal = 1;
                    break;
            }

            return retVal;
        }
        #endregion

        #endregion

        /// <summary>
        /// The runtime type must equal one of the five types exactly, so a subclass is not matched.
        /// An unmatched type leaves parameterNo unchanged, which matches no list entry, so the
        /// result is false. A null argument throws on GetType.
        /// </summary>
        public static bool IsDisableParameterRelatedPc170<dataType>(dataType data) {
            bool retVal = false;
            string parameterNo = string.Empty;

            if(data.GetType().Equals(typeof(ItemParameterDisp))) {
                ItemParameterDisp itemData = (object)data as ItemParameterDisp;
                parameterNo = itemData.DispUserConstant;
            }
            else if(data.GetType().Equals(typeof(ItemCommitDisp))) {
                ItemCommitDisp itemData = (object)data as ItemCommitDisp;
                parameterNo = itemData.ParameterNo;
            }
            else if(data.GetType().Equals(typeof(ViewModels.EditParameterViewModels.ParameterCompareDataGridDetail))) {
                ViewModels.EditParameterViewModels.ParameterCompareDataGridDetail itemData = (object)data as ViewModels.EditParameterViewModels.ParameterCompareDataGridDetail;
                parameterNo = itemData.ParamaterNo;
            }
            else if(data.GetType().Equals(typeof(ViewModels.EditParameterViewModels.ParameterDisagreementCompareDataGridDetail))) {
                ViewModels.EditParameterViewModels.ParameterDisagreementCompareDataGridDetail itemData = (object)data as ViewModels.EditParameterViewModels.ParameterDisagreementCompareDataGridDetail;
                parameterNo = itemData.ParamaterNo;

            }
            else if(data.GetType().Equals(typeof(EditParameterModels.WriteParameterModelContainer.WriteParameterDataSetting))) {
                EditParameterModels.WriteParameterModelContainer.WriteParameterDataSetting itemData = (object)data as EditParameterModels.WriteParameterModelContainer.WriteParameterDataSetting;
                parameterNo = itemData.DispUserConstant;
            }

            // String == compares by value, so a null parameter number matches nothing and yields
            // false.
            if(_DisableList.Any(x => x == parameterNo)) {
                retVal = true;
            }
            return retVal;
        }

        #region 無効化
        /// <summary>
        /// Hides rows whose ParameterId lies in the Pc089-to-Pc0BE block by setting a condition
        /// filter on that column that keeps only IDs outside it; the grid must have a column named
        /// ParameterId.
        /// </summary>
        public static void DisablePc089toPc0BE(C1FlexGrid flexgrid, C1FlexGridFilter fgFilter) {
            var axisGrid = flexgrid;

            var colFilter = fgFilter.GetColumnFilter(axisGrid.Columns[@"ParameterId"]);
            colFilter.FilterType = FilterType.Both;
            var condFilter = colFilter.ConditionFilter;
            var cond1 = condFilter.Condition1;
            var cond2 = condFilter.Condition2;

            // Rows kept are those with ID < 0x1BE1 or ID >= 0x1C16, so 0x1BE1 through 0x1C15 are
            // hidden; for example, 0x1BE0 stays visible and 0x1BF0 is hidden.
            cond1.Value = (uint)ParamID.Pc089;
            cond1.Operator = C1.WPF.FlexGrid.Operator.LessThan;
            cond2.Value = (uint)ParamID.Pc0BE;
            cond2.Operator = C1.WPF.FlexGrid.Operator.GreaterThanOrEqual;

            // The two conditions must be ORed: no ID is both below 0x1BE1 and at or above 0x1C16,
            // so AND would hide every row.
            condFilter.AndConditions = false;

            fgFilter.Apply();
        }
        #endregion

        /// <summary>
        /// Returns without changes if either mode entry is missing. Each of the ten target IDs must
        /// be present, because a missing one makes FirstOrDefault return null and the assignment
        /// throws.
        /// </summary>
        public static void ChangeValuePc08BtoPc094(List<ItemParameterEditValue> axisData) {
            byte operationMode;
            byte encoderMode;

            var ParamPc19C = axisData.Where(x => x.ParameterId == 7368L).FirstOrDefault();
            if(ParamPc19C == null) {
                return;
            }
            // The operation mode is the low 4 bits; for example, AxisVal 0x0021 gives 1, which
            // selects the high-resolution tables.
            operationMode = (byte)(ParamPc19C.AxisVal & 0xF);

            var ParamPc1A0 = axisData.Where(x => x.ParameterId == 7104L).FirstOrDefault();
            if(ParamPc1A0 == null) {
                return;
            }
            // The encoder mode is bits 12 to 15; for example, AxisVal 0x1000 gives (0x1000 &
            // 0xF000) >> 12 = 1 (absolute), while 0x2000 gives 2, which counts as non-absolute.
            encoderMode = (byte)((ParamPc1A0.AxisVal & 0xF000) >> (3 * 4));

            //※副作用：axisData内も変更される
            for(uint i = (uint)ParamID.Pc08B; i < (uint)ParamID.Pc094 + 1; ++i) {
                // The bound Pc094 + 1 makes the range inclusive, giving ten iterations.
                // FirstOrDefault runs the query at once, so the lambda sees the current i. If an
                // ID appears more than once, only its first entry is changed.
                axisData.Where(x => x.ParameterId == i).FirstOrDefault().AxisVal = GetParameterVal(i, operationMode, encoderMode);
            }
        }
    }
}

/*
 * Builds a display-only summary of one trace measurement. The constructor reads a MaTraceFileData
 * record once and turns its numeric and coded fields into strings. Motor and trigger axis names
 * come from the servo info entry whose axis_no matches. Fixed labels are localized through
 * IResourceService. Every property is a string set through SetProperty, so a bound view sees each
 * value as the constructor assigns it, and the class itself never recomputes them. Slots that are
 * null or carry Id 0x7FFF get the invalid-status label, and an empty trigger parameter gets the
 * none label instead of axis, level and edge.
 */
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Linq;
using System.Windows;
using C1.WPF.C1Chart;

namespace NorroBex.Modules.Trace.DataItem
{
    public class ItemSWMeasureInfo : BindableBase
    {
        /// <summary>
        /// Supplies every localized label the constructor looks up; it must be non-null when the
        /// constructor runs, because it is used before construction finishes.
        /// </summary>
        private readonly IResourceService _resourceService;

        /// <summary>
        /// Resource base name passed with every key lookup in this class, so all labels come from
        /// this module's resource set.
        /// </summary>
        private readonly string _resxName = "NorroBex.Modules.Trace.Properties.Resources";


        #region 公開プロパティ
        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileNm
        {
            get { return _FileNm; }
            // SetProperty from Prism's BindableBase stores the value and raises PropertyChanged
            // only when it differs, so assigning the same text again triggers no view update;
            // every property here follows this pattern.
            set { SetProperty(ref _FileNm, value); }
        }
        private string _FileNm = string.Empty;

        /// <summary>
        /// 日時
        /// </summary>
        public string DateTime
        {
            get { return _DateTime; }
            set { SetProperty(ref _DateTime, value); }
        }
        private string _DateTime = string.Empty;

        /// <summary>
        /// サーボ型式
        /// </summary>
        public string ServoTypeNm
        {
            get { return _ServoTypeNm; }
            set { SetProperty(ref _ServoTypeNm, value); }
        }
        private string _ServoTypeNm = string.Empty;

        /// <summary>
        /// モータ型式
        /// </summary>
        public string MotorType
        {
            // Accumulates one line per matched measurement axis in the constructor; it starts
            // empty, so the first += yields just that motor string plus a newline.
            get { return _MotorType; }
            set { SetProperty(ref _MotorType, value); }
        }
        private string _MotorType = string.Empty;

        /// <summary>
        /// アナログ名称1
        /// </summary>
        public string AnlgNm1
        {
            get { return _AnlgNm1; }
            set { SetProperty(ref _AnlgNm1, value); }
        }
        private string _AnlgNm1 = string.Empty;

        /// <summary>
        /// アナログ名称2
        /// </summary>
        public string AnlgNm2
        {
            get { return _AnlgNm2; }
            set { SetProperty(ref _AnlgNm2, value); }
        }
        private string _AnlgNm2 = string.Empty;

        /// <summary>
        /// アナログ名称3
        /// </summary>
        public string AnlgNm3
        {
            get { return _AnlgNm3; }
            set { SetProperty(ref _AnlgNm3, value); }
        }
        private string _AnlgNm3 = string.Empty;

        /// <summary>
        /// アナログ名称4
        /// </summary>
        public string AnlgNm4
        {
            get { return _AnlgNm4; }
            set { SetProperty(ref _AnlgNm4, value); }
        }
        private string _AnlgNm4 = string.Empty;

        /// <summary>
        /// IO名称1
        /// </summary>
        public string IONm1
        {
            get { return _IONm1; }
            set { SetProperty(ref _IONm1, value); }
        }
        private string _IONm1 = string.Empty;

        /// <summary>
        /// IO名称2
        /// </summary>
        public string IONm2
        {
            get { return _IONm2; }
            set { SetProperty(ref _IONm2, value); }
        }
        private string _IONm2 = string.Empty;

        /// <summary>
        /// IO名称3
        /// </summary>
        public string IONm3
        {
            get { return _IONm3; }
            set { SetProperty(ref _IONm3, value); }
        }
        private string _IONm3 = string.Empty;

        /// <summary>
        /// IO名称4
        /// </summary>
        public string IONm4
        {
            get { return _IONm4; }
            set { SetProperty(ref _IONm4, value); }
        }
        private string _IONm4 = string.Empty;

        /// <summary>
        /// サンプリング周期
        /// </summary>
        public string SamplingCycle
        {
            // Holds the product of the file's sampling cycle and setting cycle, not the raw
            // sampling cycle.
            get { return _SamplingCycle; }
            set { SetProperty(ref _SamplingCycle, value); }
        }
        private string _SamplingCycle = string.Empty;

        /// <summary>
        /// サンプリング数
        /// </summary>
        public string SamplingCount
        {
            get { return _SamplingCount; }
            set { SetProperty(ref _SamplingCount, value); }
        }
        private string _SamplingCount = string.Empty;

        /// <summary>
        /// 計測時間
        /// </summary>
        public string SamplingTime
        {
            // Formatted with three decimals from cycle times setting times count divided by 1000;
            // the constructor shows a worked value.
            get { return _SamplingTime; }
            set { SetProperty(ref _SamplingTime, value); }
        }
        private string _SamplingTime = string.Empty;

        /// <summary>
        /// トリガ条件
        /// </summary>
        public string TriCondi
        {
            get { return _TriCondi; }
            set { SetProperty(ref _TriCondi, value); }
        }
        private string _TriCondi = string.Empty;

        /// <summary>
        /// トリガ優先設定
        /// </summary>
        public string TriPri
        {
            get { return _TriPri; }
            set { SetProperty(ref _TriPri, value); }
        }
        private string _TriPri = string.Empty;

        /// <summary>
        /// トリガA信号
        /// </summary>
        public string TriAParam
        {
            get { return _TriAParam; }
            set { SetProperty(ref _TriAParam, value); }
        }
        private string _TriAParam = string.Empty;

        /// <summary>
        /// トリガA軸
        /// </summary>
        public string TriAAxis
        {
            get { return _TriAAxis; }
            set { SetProperty(ref _TriAAxis, value); }
        }
        private string _TriAAxis = string.Empty;

        /// <summary>
        /// トリガAレベル
        /// </summary>
        public string TriALev
        {
            get { return _TriALev; }
            set { SetProperty(ref _TriALev, value); }
        }
        private string _TriALev = string.Empty;

        /// <summary>
        /// アナログ単位
        /// </summary>
        public string TriALevUnit
        {
            // The constructor never assigns this or TriBLevUnit, so both keep their empty default
            // unless set from outside.
            get { return _TriALevUnit; }
            set { SetProperty(ref _TriALevUnit, value); }
        }
        private string _TriALevUnit = string.Empty;


        /// <summary>
        /// トリガAエッジ
        /// </summary>
        public string TriAType
        {
            get { return _TriAType; }
            set { SetProperty(ref _TriAType, value); }
        }
        private string _TriAType = string.Empty;


        /// <summary>
        /// トリガB信号
        /// </summary>
        public string TriBParam
        {
            get { return _TriBParam; }
            set { SetProperty(ref _TriBParam, value); }
        }
        private string _TriBParam = string.Empty;

        /// <summary>
        /// トリガB軸
        /// </summary>
        public string TriBAxis
        {
            get { return _TriBAxis; }
            set { SetProperty(ref _TriBAxis, value); }
        }
        private string _TriBAxis = string.Empty;

        /// <summary>
        /// トリガBレベル
        /// </summary>
        public string TriBLev
        {
            get { return _TriBLev; }
            set { SetProperty(ref _TriBLev, value); }
        }
        private string _TriBLev = string.Empty;

        /// <summary>
        /// アナログ単位
        /// </summary>
        public string TriBLevUnit
        {
            get { return _TriBLevUnit; }
            set { SetProperty(ref _TriBLevUnit, value); }
        }
        private string _TriBLevUnit = string.Empty;

        /// <summary>
        /// トリガBエッジ
        /// </summary>
        public string TriBType
        {
            get { return _TriBType; }
            set { SetProperty(ref _TriBType, value); }
        }
        private string _TriBType = string.Empty;
        #endregion

        /// <summary>
        /// Preconditions: data.ServoInfo needs at least one entry, and DataTrace and IOTrace are
        /// each indexed 0 to 3, so they need four slots, though a slot may hold null.
        /// </summary>
        public ItemSWMeasureInfo(IResourceService resourceService, string sFileNm, MaTraceFileData data)
        {
            _resourceService = resourceService;
            FileNm = sFileNm;
            DateTime = data.DateTime;
            // The first servo info entry names the servo type; an empty ServoInfo list makes this
            // indexer throw.
            ServoTypeNm = data.ServoInfo[0].servo_str_file;

            // Builds the motor text in MeasureAxes order. An axis whose DataNo matches no servo
            // axis_no adds nothing, and duplicate axis_no values resolve to the earliest entry.
            // For example, two matched axes with motor strings A and B give A, newline, B,
            // newline, so the text ends with a trailing newline.
            foreach (MaMeasureAxisItem axis in data.MeasureAxes)
            {
                MaTraceServoInfo item = data.ServoInfo.FirstOrDefault(x => x.axis_no == axis.DataNo);
                if (item != null)
                {
                    MotorType += (item.motor_str + System.Environment.NewLine);
                }                
            }

            for (int i = 0; i < 4; i++)
            {
                // Starts from the invalid label and overwrites it only for a real slot; a null
                // entry, or one whose Id is 0x7FFF, keeps the invalid label.
                string AnlgName = _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID");
                MaTraceItem item = data.DataTrace[i];
                if (item != null && item.Id != 0x7FFF)
                {
                    // Analog labels join name and unit with one space, so Name "Speed" and Unit
                    // "rpm" give "Speed rpm"; an empty unit still leaves the trailing space.
                    AnlgName = item.Name + " " + item.Unit;
                }

                // Maps slot index 0 to 3 onto the four numbered properties; the loop bound of 4
                // and the case list must stay in step.
                switch (i)
                {
                    case 0:
                        AnlgNm1 = AnlgName;
                        break;
                    case 1:
                        AnlgNm2 = AnlgName;
                        break;
                    case 2:
                        AnlgNm3 = AnlgName;
                        break;
                    case 3:
                        AnlgNm4 = AnlgName;
                        break;
                }
            }

            for (int i = 0; i < 4; i++)
            {
                string IOName = _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID");
                // Uses the same default-then-overwrite scheme as the analog slots, but IO labels
                // carry the name only, without a unit.
                MaTraceItem item = data.IOTrace[i];
                if (item != null && item.Id != 0x7FFF)
                {
                    IOName = item.Name;
                }

                switch (i)
                {
                    case 0:
                        IONm1 = IOName;
                        break;
                    case 1:
                        IONm2 = IOName;
                        break;
                    case 2:
                        IONm3 = IOName;
                        break;
                    case 3:
                        IONm4 = IOName;
                        break;
                }
            }

            // The displayed cycle is the sampling cycle multiplied by the setting cycle, so 125
            // and 2 give "250".
            SamplingCycle = (data.SamplingCycle * data.SettingCycle).ToString();
            SamplingCount = data.SamplingCount.ToString();
            // Total time is cycle times setting times count divided by 1000.0: for example, 125 ×
            // 2 × 4000 = 1,000,000, which becomes 1000.0.
            double time = (double)((data.SamplingCycle * data.SettingCycle * data.SamplingCount) / 1000.0d);
            // The custom format "#.000" always prints three decimals but drops a leading zero, so
            // 0.5 shows as ".500" and 0 as ".000".
            SamplingTime = time.ToString("#.000");


            // Only codes 1, 2 and 3 map to the A, A-and-B and A-or-B labels; any other value
            // leaves TriCondi empty.
            if (data.TrigCond == 1)
            {
                TriCondi = _resourceService.GetResourceString(_resxName, "SW_TRICONDI_A");
            }
            else if (data.TrigCond == 2)
            {
                TriCondi = _resourceService.GetResourceString(_resxName, "SW_TRICONDI_AANDB");
            }
            else if (data.TrigCond == 3)
            {
                TriCondi = _resourceService.GetResourceString(_resxName, "SW_TRICONDI_AORB");
            }
            ushort dat = data.PriTrigger;
            // Priority is shown as the plain decimal value of the unsigned 16-bit code.
            TriPri = dat.ToString();
            // A null or empty trigger A parameter means no trigger A: only the none label is set,
            // and axis, level and edge stay empty.
            if (string.IsNullOrEmpty(data.TriggerPrmA))
            {
                TriAParam = _resourceService.GetResourceString(_resxName, "SW_TRICONDI_NON");
            }
            else
            {
                // The axis name comes from the servo entry whose axis_no equals TriggerAxisA; with
                // no match, TriAAxis stays empty while parameter, level and edge are still filled.
                MaTraceServoInfo item = data.ServoInfo.FirstOrDefault(x => x.axis_no == data.TriggerAxisA);
                if (item != null)
                {
                    TriAAxis = item.axis_str;
                }

                TriAParam = data.TriggerPrmA;
                // The level is passed through an int, so it prints as a whole decimal number.
                int kari = data.TriggerLevelA;
                TriALev = kari.ToString();
                TriAType = data.EddgeTypeA;
            }

            // Trigger B follows the same rules as trigger A, independently of it.
            if (string.IsNullOrEmpty(data.TriggerPrmB))
            {
                TriBParam = _resourceService.GetResourceString(_resxName, "SW_TRICONDI_NON");
            }
            else
            {
                MaTraceServoInfo item = data.ServoInfo.FirstOrDefault(x => x.axis_no == data.TriggerAxisB);
                if (item != null)
                {
                    TriBAxis = item.axis_str;
                }

                TriBParam = data.TriggerPrmB;
                int kari = data.TriggerLevelB;
                TriBLev = kari.ToString();
                TriBType = data.EddgeTypeB;
            }
        }
    }
}

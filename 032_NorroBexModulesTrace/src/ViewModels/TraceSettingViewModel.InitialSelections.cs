/*
 * Fills the trace-settings combo lists and restores the user's earlier selections from a loaded
 * trace file. The file supplies analog and I/O sources with their colours, the measured axes, the
 * trigger axes, condition, target, edge type and level, the option and the pre-trigger value.
 * Lists must be built before they are read: CreateOptionInfo fills OptionComboInfo for
 * InitSelectOption, and InitMeasureAxes builds TargetAxisListInfo for InitSelectTargetAxis. The
 * servo info and the combo collections are shared state. Helpers convert colours and edge types,
 * work out the sampling range, ask before closing and detach the property-changed handler on
 * dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Controls;
using System.Windows.Forms;
using C1.WPF.C1Chart.Extended;

namespace NorroBex.Modules.Trace.ViewModels
{
    /// <summary>
    /// トレース設定--ViewModel
    /// </summary>
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {
        #region private Method
        /// <summary>
        /// 計測方法
        /// </summary>
        private void CreateOptionInfo()
        {
            // The option list is read in two calls: first the count, then the entries into an
            // array of that size. A result of 1 counts as success. If either call fails,
            // OptionComboInfo becomes an empty list, not null.
            List<ItemComboBase> opinfo = new List<ItemComboBase>();
            ushort num = 0;
            // Uses the component of the first reserved axis, so ReserveAxesInfo must hold at least
            // one entry here.
            if (_functionServo.YeMaTraceGetOptionNumberIF(m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, ref num) == 1)
            {
                NorroBex.Infrastructure.Interfaces.EvlavanServoTRACE_OPTION[] list = new NorroBex.Infrastructure.Interfaces.EvlavanServoTRACE_OPTION[num];

                // Each slot gets its own instance before the array is passed by reference to the
                // list call.
                for (int i = 0; i < num; i++)
                {
                    list[i] = new NorroBex.Infrastructure.Interfaces.EvlavanServoTRACE_OPTION();
                }

                if (_functionServo.YeMaTraceGetOptionListIF(m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, ref list) == 1)
                {
                    foreach (NorroBex.Infrastructure.Interfaces.EvlavanServoTRACE_OPTION opItem in list)
                    {
                        // Only the first option with a given id is kept; ids 1, 2, 1 give two
                        // items.
                        if (opinfo.Count == 0 || !opinfo.Exists(x => x.Val == opItem.id))
                        {
                            opinfo.Add(new ItemComboBase() { Val = (int)opItem.id, Disp = opItem.name, UnitNm = opItem.unit_name });
                        }
                    }
                }
                
            }
            OptionComboInfo = opinfo;
        }

        /// <summary>
        /// アナログsource設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectAnalog(MaTraceFileData listData, bool bStcFile = false)
        {
            // These starting values are overwritten on every pass of the loop, so nothing carries
            // over from one slot to the next.
            uint id = 32767;
            int color = -1;
            for (int i = 0; i < 4; i++)
            {
                // A missing entry or the fourth slot on a series below 10 gets id 32767 and colour
                // -1, so no combo item is expected to match and the slot falls back to its default
                // colour. A slot beyond the end of the list is treated as missing.
                if (i >= listData.DataTrace.Count || listData.DataTrace[i] == null || (i == 3 && m_ServoInfo.SeriesID < 10))
                {
                    id = 32767;
                    color = -1;
                }
                else
                {
                    id = listData.DataTrace[i].Id;
                    color = listData.DataTrace[i].ItemColor;
                }

                // If no combo entry matches the id, item stays null and the slot's selection is
                // cleared.
                ItemTraceSetInfoE item = null;
                if (bStcFile)
                {
                    // For STC files, the precision to match follows IsCheckedAdvanced, but the id
                    // is always compared against Id_Normal.
                    TraceDataDataLength tdd = TraceDataDataLength.Normal;
                    if (IsCheckedAdvanced)
                    {
                        tdd = TraceDataDataLength.High;
                    }

                    item = AnalogComboInfo[i].FirstOrDefault(x => x.CanSelectPrecision.Equals(tdd) && x.Id_Normal == id);
                }
                else
                {
                    if (!IsCheckedAdvanced)
                    {
                        item = AnalogComboInfo[i].FirstOrDefault(x => x.CanSelectPrecision.Equals(TraceDataDataLength.Normal) && x.Id_Normal == id);
                    }
                    else
                    {
                        // In advanced mode any precision is accepted, and only Id_High has to
                        // equal the stored id.
                        item = AnalogComboInfo[i].FirstOrDefault(x => x.Id_High == id);
                    }
                }

                // Brushes are matched by their colour string, which includes the alpha.
                // ConvertSolidColorBrushFromInt always makes an opaque colour, so stored 0x0000FF
                // compares as "#FF0000FF".
                SolidColorBrush brush = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(color).ToString()));
                // If the stored colour is not in the palette, the slot's default analog colour is
                // looked up instead. The brush can still be null if the default is not in
                // SelectBrushes either.
                if (brush == null)
                {
                    SolidColorBrush color_sb = null;
                    switch (i)
                    {
                        case 0:
                            color_sb = TraceCommon.COLOR_DEF_ANALOG1;
                            break;
                        case 1:
                            color_sb = TraceCommon.COLOR_DEF_ANALOG2;
                            break;
                        case 2:
                            color_sb = TraceCommon.COLOR_DEF_ANALOG3;
                            break;
                        case 3:
                            color_sb = TraceCommon.COLOR_DEF_ANALOG4;
                            break;
                    }

                    brush = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(color_sb.ToString()));
                }

                // Slot index i maps to the matching Analog1–4 item and colour properties.
                switch (i)
                {
                    case 0:
                        Analog1Item = item;
                        Analog1Color = brush;
                        break;
                    case 1:
                        Analog2Item = item;
                        Analog2Color = brush;
                        break;
                    case 2:
                        Analog3Item = item;
                        Analog3Color = brush;
                        break;
                    case 3:
                        Analog4Item = item;
                        Analog4Color = brush;
                        break;
                }

            }
        }

        /// <summary>
        /// I/Osource設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectIO(MaTraceFileData listData)
        {
            uint id = 32767;
            int color = -1;
            for (int i = 0; i < 4; i++)
            {
                // Same rules as the analog slots: a slot past the end of the list, a null entry,
                // or the fourth slot on a series below 10 gets id 32767 and colour -1.
                if (i >= listData.IOTrace.Count || listData.IOTrace[i] == null || (i == 3 && m_ServoInfo.SeriesID < 10))
                {
                    id = 32767;
                    color = -1;
                }
                else
                {
                    id = listData.IOTrace[i].Id;
                    color = listData.IOTrace[i].ItemColor;
                }

                SolidColorBrush brush = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(color).ToString()));
                // If the stored colour is not in the palette, the slot falls back to its default
                // I/O colour.
                if (brush == null)
                {
                    SolidColorBrush color_sb = null;
                    switch (i)
                    {
                        case 0:
                            color_sb = TraceCommon.COLOR_DEF_IO1;
                            break;
                        case 1:
                            color_sb = TraceCommon.COLOR_DEF_IO2;
                            break;
                        case 2:
                            color_sb = TraceCommon.COLOR_DEF_IO3;
                            break;
                        case 3:
                            color_sb = TraceCommon.COLOR_DEF_IO4;
                            break;
                    }

                    brush = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(color_sb.ToString()));
                }

                // I/O items are matched on Name_id only; precision plays no part here. No match
                // leaves the slot's selection null.
                ItemTraceSetInfoE sel = IOComboInfo[i].FirstOrDefault(x => x.Name_id == id);

                switch (i)
                {
                    case 0:
                        IO1Item = sel;
                        IO1Color = brush;
                        break;
                    case 1:
                        IO2Item = sel;
                        IO2Color = brush;
                        break;
                    case 2:
                        IO3Item = sel;
                        IO3Color = brush;
                        break;
                    case 3:
                        IO4Item = sel;
                        IO4Color = brush;
                        break;
                }

            }
        }

        /// <summary>
        /// 計測軸設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitMeasureAxes(MaTraceFileData listData)
        {
            // The list is reset before the null check, so a null file leaves it empty. The return
            // below then skips the rebuild, and DispMeasureAxes and TargetAxisListInfo keep their
            // previous values.
            m_MeasureAxisNo = new List<ushort>();

            if (listData == null) return;

            // Axis numbers are added in file order, and duplicates are kept.
            foreach (MaMeasureAxisItem item in listData.MeasureAxes)
            {
                m_MeasureAxisNo.Add(item.No);
            }

            // 表示用対象軸
            CreateDisplayMeasureAxes();

            // 一覧対象軸
            CreateListMeasureAxes();
        }

        /// <summary>
        /// 表示用対象軸
        /// </summary>
        private void CreateDisplayMeasureAxes()
        {
            string sTmp = string.Empty;
            // Names are joined with ", " and axis numbers missing from ReserveAxesInfo are
            // skipped. Axes 0 and 2 named X and Z give "X, Z"; an empty list gives an empty
            // string.
            foreach (ushort no in m_MeasureAxisNo)
            {
                TraceAxisInfo data = m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == no);
                if (data != null)
                {
                    if (!string.IsNullOrEmpty(sTmp))
                    {
                        sTmp += ", ";
                    }

                    sTmp += data.DisplayAxisName;
                }
            }


            DispMeasureAxes = sTmp;
        }

        /// <summary>
        /// 一覧対象軸
        /// </summary>
        private void CreateListMeasureAxes()
        {
            // Each entry's Val is the raw axis number, which InitSelectTargetAxis compares
            // against. Axis numbers unknown to ReserveAxesInfo get no entry.
            List<ItemComboBase> reList = new List<ItemComboBase>();

            foreach (ushort no in m_MeasureAxisNo)
            {
                TraceAxisInfo data = m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x => x.AxisNo == no);
                if (data != null)
                {
                    reList.Add(new ItemComboBase() { Disp = data.DisplayAxisName, Val = no });
                }
            }
            
            TargetAxisListInfo = reList;
        }

        /// <summary>
        /// トリガ対象軸による初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectTargetAxis(MaTraceFileData listData)
        {
            if (listData == null) return;

            ushort nTargetA = listData.TriggerAxisA;
            ushort nTargetB = listData.TriggerAxisB;

            // The file's trigger axis is one higher than the list's Val. TriggerAxisA 3 selects
            // the entry with Val 2, and 0 gives -1, which matches nothing.
            ItemComboBase selA = TargetAxisListInfo.FirstOrDefault(x => x.Val == (nTargetA - 1));
            if (selA != null)
            {
                SelectComboTargetAxisA = selA;
            }
            else
            {
                // If nothing matches, the first entry is used, so TargetAxisListInfo must not be
                // empty at this point.
                SelectComboTargetAxisA = TargetAxisListInfo[0];
            }

            ItemComboBase selB = TargetAxisListInfo.FirstOrDefault(x => x.Val == (nTargetB - 1));
            if (selB != null)
            {
                SelectComboTargetAxisB = selB;
            }
            else
            {
                SelectComboTargetAxisB = TargetAxisListInfo[0];
            }

        }

        /// <summary>
        /// トリガ条件による初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectTriggerCondi(MaTraceFileData listData)
        {
            if (listData == null) return;

            int iVal = listData.TrigCond;

            // If the stored condition has no matching entry, the current selection is left as it
            // is.
            ItemComboBase sel = TriggerCondiComboInfo.FirstOrDefault(x => x.Val == iVal);
            if (sel != null)
            {
                SelectComboTriggerCondi = sel;
            }
        }

        /// <summary>
        /// トリガ対象による初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectTriggerTarget(MaTraceFileData listData)
        {
            string sItemA = listData.TriggerPrmA;
            string sItemB = listData.TriggerPrmB;

            // Names are compared exactly, by case and character. An unknown name selects the first
            // entry, so the list must not be empty.
            ItemTraceSetInfoE selA = TriggerTargetComboInfo.FirstOrDefault(x => x.DataName.Equals(sItemA));
            if (selA != null)
            {
                TriggerTargetAItem = selA;
            }
            else
            {
                TriggerTargetAItem = TriggerTargetComboInfo[0];
            }


            ItemTraceSetInfoE selB = TriggerTargetComboInfo.FirstOrDefault(x => x.DataName.Equals(sItemB));
            if (selB != null)
            {
                TriggerTargetBItem = selB;
            }
            else
            {
                TriggerTargetBItem = TriggerTargetComboInfo[0];
            }
        }

        /// <summary>
        /// トリガ方向による初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectTriggerType(MaTraceFileData listData)
        {
            // The file holds localized edge names; these become numbers 1–5, and an unknown or
            // empty name becomes 1.
            int iTypeA = ConvertEdgeTypeValue(listData.EddgeTypeA);
            int iTypeB = ConvertEdgeTypeValue(listData.EddgeTypeB);


            // Each trigger direction changes only when its list has an entry with that value;
            // otherwise the earlier choice stays.
            TriTypeComboItem selA = TriggerTypeAComboInfo.FirstOrDefault(x => x.Val == iTypeA);
            if (selA != null)
            {
                SelectComboTriggerTypeA = selA;
            }
            TriTypeComboItem selB = TriggerTypeBComboInfo.FirstOrDefault(x => x.Val == iTypeB);
            if (selB != null)
            {
                SelectComboTriggerTypeB = selB;
            }
        }

        /// <summary>
        /// 計測方法による初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSelectOption(MaTraceFileData listData)
        {
            int iVal = 0;
            // A null first option counts as value 0.
            if (listData.Options[0] != null)
            {
                iVal = listData.Options[0].Option;
            }

            // A stored option found in the list turns the option on. Otherwise the entry with Val
            // 1 is selected with the option off, and if no such entry exists the selection becomes
            // null.
            ItemComboBase sel = OptionComboInfo.FirstOrDefault(x => x.Val == iVal);
            if (sel != null)
            {
                IsOptionChecked = true;
                SelectComboOption = sel;
            }
            else
            {
                sel = OptionComboInfo.FirstOrDefault(x => x.Val == 1);
                IsOptionChecked = false;
                SelectComboOption = sel;
            }

        }

        /// <summary>
        /// トリガ方向位置に対する初期設定
        /// </summary>
        /// <param name="listData"></param>
        private void InitSetPriTriggerVal(MaTraceFileData listData)
        {
            uint iPriTrigger = listData.PriTrigger;

            bool bSetZero = false;
            // The pre-trigger value is forced to 0 when the trigger objects the condition uses are
            // all 0: only A for condition 1, both A and B for 2 and 3. For any other condition the
            // stored value is kept.
            switch (listData.TrigCond)
            {
                case 1:
                    if (listData.TriggerObjectA == 0)
                    {
                        bSetZero = true;
                    }
                    break;
                case 2:
                case 3:
                    if (listData.TriggerObjectA == 0 && listData.TriggerObjectB == 0)
                    {
                        bSetZero = true;
                    }
                    break;
            }

            if (bSetZero)
            {
                PriTriggerVal = 0;
            }
            else
            {
                PriTriggerVal = iPriTrigger;
            }


        }

        /// <summary>
        /// トリガレベル
        /// </summary>
        /// <param name="listData"></param>
        private void InitSetTriggerLvVal(MaTraceFileData listData)
        {
            // Trigger levels are copied as stored, with no range check here.
            TriALvVal = listData.TriggerLevelA;
            TriBLvVal = listData.TriggerLevelB;
        }

        /// <summary>
        /// 計測データリスト点数計算
        /// </summary>
        private void CalcSampling()
        {
            // Nothing is shown until a sampling entry is selected.
            if (SelectComboSampling == null) return;

            // The cast to double avoids integer division. SamplingTimeVal 4 with Val 125 gives
            // 0.5.
            double calcSamples = (double)SamplingTimeVal * SelectComboSampling.Val / 1000.0;
            // "#.000" drops a leading zero, so 0.5 shows as ".500", followed by the localized
            // unit.
            SamplingTime = calcSamples.ToString("#.000")+" "+_resourceService.GetResourceString(_resxName, "SAMPLINGTIME_UNIT"); ;
        }

        /// <summary>
        /// トレース領域のサイズを取得
        /// </summary>
        /// <returns></returns>
        private bool GetSamplingSize()
        {
            bool ret = false;
            int samples = 0;
            ushort dataSize = 1000;
            // Casting to ushort keeps only the low 16 bits of each setting.
            ushort minNum = (ushort)m_ServoInfo.TraceSetting.MinCycle;
            ushort maxNum = (ushort)m_ServoInfo.TraceSetting.MaxCycle;
            ushort cycle = (ushort) m_ServoInfo.TraceSetting.SamplingCycle;
            ushort initNum = (ushort)m_ServoInfo.TraceSetting.SettingCycle;
            // The product is worked out in int, so it cannot wrap at 65535; cycle 2 with initial
            // count 500 gives 1000.
            samples = cycle * initNum;

            // トレース領域のサイズを取得
            if (_functionServo.YeMaTraceGetTraceSizeIF(m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, ref dataSize) != 1)
            {
                return ret;
            }
            // The reported size is scaled by m_dSizeChange and truncated back to ushort.
            m_nSize = (ushort)(dataSize * m_dSizeChange);
            m_nMin = minNum;
            m_nMax = maxNum;
            m_nCycle = cycle;
            // The allowed sampling range runs from min × cycle to max × cycle in steps of one
            // cycle. Min 100, max 1000 and cycle 2 give 200 to 2000 in steps of 2.
            SamplingTimeValMin = m_nMin * m_nCycle;
            SamplingTimeValMax = m_nMax * m_nCycle;
            SamplingTimeValInc = m_nCycle;
            SamplingTimeVal = samples;

            ret = true;
            return ret;
        }

        /// <summary>
        /// Convert to int from ushort
        /// </summary>
        /// <param name="uVal"></param>
        /// <returns></returns>
        private int ConvertUShortToInt(ushort uVal)
        {
            // Values up to 32767 parse as Int16 and come back unchanged.
            int ret = uVal;

            short uout;
            if (!Int16.TryParse(uVal.ToString(), out uout))
            {
                // Larger values are re-read as a signed 16-bit hex number: 65535 becomes "ffff"
                // and then -1, and 40000 becomes "9c40" and then -25536.
                ret = System.Convert.ToInt16(uVal.ToString("x"), 16);
            }

            return ret;
        }

        /// <summary>
        /// intからColorに変換
        /// </summary>
        /// <param name="iColor"></param>
        /// <returns></returns>
        private SolidColorBrush ConvertSolidColorBrushFromInt(int iColor)
        {
            // The int is read as 0xRRGGBB, and bits above the red byte are dropped. 0xFF8000 gives
            // R 255, G 128, B 0, and -1 gives white.
            byte r = (byte)(iColor >> 16);   // 赤
            byte g = (byte)(iColor >> 8);    // 緑
            byte b = (byte)iColor;           // 青
            // Alpha is always 255, which matters when brushes are compared by their colour string.
            return new SolidColorBrush(System.Windows.Media.Color.FromRgb(r, g, b));
        }

        /// <summary>
        /// Colorをintに変換
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        private int ConvertColor(Brush val)
        {
            int ret = 0;
            SolidColorBrush sb = val as SolidColorBrush;
            // A brush that is null or not a SolidColorBrush converts to 0.
            if (sb != null)
            {
                // This reverses ConvertSolidColorBrushFromInt by joining R, G and B as hex and
                // dropping alpha: 255, 128, 0 gives "FF8000", which is 16744448.
                ret = System.Convert.ToInt32(System.Convert.ToInt32(sb.Color.R).ToString("X2") + System.Convert.ToInt32(sb.Color.G).ToString("X2") + System.Convert.ToInt32(sb.Color.B).ToString("X2"), 16);
            }

            return ret;
        }

        /// <summary>
        /// トリガ方向位置
        /// </summary>
        private void ChangeEnabledPriTrigger()
        {
            // The pre-trigger entry is enabled while either trigger target is on. When both are
            // off it is disabled and its value is reset to 0.
            if (IsTaregetA || IsTaregetB)
            {
                IsPriTrigger = true;
            }
            else
            {
                IsPriTrigger = false;
                PriTriggerVal = 0;
            }
        }

        /// <summary>
        /// 変化のタイプを数値に変換
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        private int ConvertEdgeTypeValue(string edgeType)
        {
            // Names are compared with the current localized resource strings, so a name written in
            // another language falls through to 1. The numbers match ConvertSTCEdgeTypeName, so 2
            // → "DOWN" → the EDGE_DOWN text → 2 round-trips.
            int retVal = 1;
            if (string.IsNullOrEmpty(edgeType))
            {
                retVal = 1;
            }
            else if (edgeType.Equals(_resourceService.GetResourceString(_resxName, "EDGE_UP")))
            {
                retVal = 1;
            }
            else if (edgeType.Equals(_resourceService.GetResourceString(_resxName, "EDGE_DOWN")))
            {
                retVal = 2;
            }
            else if (edgeType.Equals(_resourceService.GetResourceString(_resxName, "EDGE_UPDOWN")))
            {
                retVal = 3;
            }
            else if (edgeType.Equals(_resourceService.GetResourceString(_resxName, "EDGE_LVOVER")))
            {
                retVal = 4;
            }
            else if (edgeType.Equals(_resourceService.GetResourceString(_resxName, "EDGE_LVUNDER")))
            {
                retVal = 5;
            }

            return retVal;
        }

        /// <summary>
        /// 変化のタイプを名前に変換――初期化用
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        private string ConvertEdgeTypeName(string edgeType)
        {
            string retVal = string.Empty;
            // Turns a stored edge token into its localized name. Any other token gives an empty
            // string, which ConvertEdgeTypeValue reads as 1.
            switch (edgeType)
            {
                case "UP":
                    retVal = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case "DOWN":
                    retVal = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case "UPDOWN":
                    retVal = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case "LVABOBE":
                    retVal = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case "LVBELOW":
                    retVal = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// 変化のタイプを名前に変換――初期化用
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        private string ConvertSTCEdgeTypeName(int edgeType)
        {
            // Turns the STC file's numeric edge type into the token ConvertEdgeTypeName expects.
            // Any value outside 1–5 becomes "UP".
            string retVal = "UP";
            switch (edgeType)
            {
                case 1:
                    retVal = "UP";
                    break;
                case 2:
                    retVal = "DOWN";
                    break;
                case 3:
                    retVal = "UPDOWN";
                    break;
                case 4:
                    retVal = "LVABOBE";
                    break;
                case 5:
                    retVal = "LVBELOW";
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Image取得
        /// </summary>
        /// <param name="imageName"></param>
        /// <returns></returns>
        private ImageSource GetImageSource(string imageName)
        {
            var imgConvert = new ImageSourceConverter();

            // Builds a pack URI into the Images folder of the NorroBex.Modules.Trace assembly;
            // imageName is added as given.
            var imageUri = @"pack://application:,,,/NorroBex.Modules.Trace;component/Images/" + String.Format("{0}", imageName);

            return (ImageSource)imgConvert.ConvertFromString(imageUri);
        }
        #endregion

        #region publick method
        /// <summary>
        /// can close
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            bool ret = true;

            // The close button sets m_BtnClose, which skips the prompt. Other ways of closing ask
            // first if there are unsaved edits.
            if (!m_BtnClose)
            {
                // チェック項目情報あり場合
                if (CheckExistEdit())
                {
                    string msg = _resourceService.GetResourceString(_resxName, "MSG_EDIT_CHECK");
                    string message = string.Format(msg, _resourceService.GetResourceString(_resxName, "WINDOW_TITLE_SETTING"));
                    // No is the default button, and any answer other than Yes keeps the window
                    // open.
                    if (_messageBoxService.ShowMsg(message, System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }
        #endregion

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue flag makes further Dispose calls do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Detaching the handler stops property changes on this instance from reaching
                    // TraceSettingViewModel_PropertyChanged after disposal.
                    base.PropertyChanged -= TraceSettingViewModel_PropertyChanged;
                }


                disposedValue = true;
            }
        }

        /// <summary>
        /// Calls the disposing path with true, which detaches the handler and marks the instance
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion 
    }
}

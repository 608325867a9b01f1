/*
 * Loads a copied trace setting into the dialog's bound properties, builds an STC file record from
 * those properties and writes it, and runs the OK and Cancel buttons. SetCopyData maps stored IDs,
 * values and colors back onto combo entries, falling back to a none entry, a first entry or a
 * per-slot default color when nothing matches. SaveStcFile writes only when the path ends in
 * ".stc" in any letter case and GetSetSaveData has built the record from m_ListData, m_ServoInfo,
 * m_MeasureAxisNo and the current selections. The four analog and four IO selections are shared
 * state: SetCopyData fills them, and GetSetSaveData reads them for the trace lists and again to
 * number each trigger's object. ClickOKBtn checks the trigger levels, then CheckData, then
 * ApplyData, and closes the window only after all three succeed.
 */
using System.Linq;
using Microsoft.Practices.Prism.Mvvm;

namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, System.IDisposable
    {
        /// <summary>
        /// Returns true only when every property has been set. Any exception is swallowed and gives
        /// false, leaving whatever was assigned before the failure in place. The cursor is always
        /// reset to Arrow, not to whatever it was before the call.
        /// </summary>
        private bool SetCopyData(NorroBex.Modules.Trace.DataItem.ItemCopyTraceSetting setData)
        {
            bool result = false;
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // A DataLength of 2 turns on advanced mode with a size factor of 0.5. Any other
                // value, including 1, gives normal mode with factor 1. GetSetSaveData writes this
                // same 1/2 pair back.
                if (setData.DataLength == 2)
                {
                    IsCheckedAdvanced = true;
                    m_dSizeChange = 0.5;
                }
                else
                {
                    IsCheckedAdvanced = false;
                    m_dSizeChange = 1;
                }
                SamplingTimeVal = setData.SamplingTime;
                // An unknown sampling value falls back to the first entry, so SamplingComboInfo
                // must not be empty.
                SelectComboSampling = SamplingComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemComboBase i) => i.Val == setData.ComboSamplingVal) ?? SamplingComboInfo[0];
                // Four slots are read by index, so setData.SelectAnalogList and AnalogComboInfo
                // each need at least four entries. Otherwise the exception ends the copy with
                // false.
                for (int i = 0; i < 4; i++)
                {
                    // A signal matches by its ID. Otherwise the none entry (Name_id 32767) is used,
                    // which is null if the list has no such entry.
                    NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE analogItem = AnalogComboInfo[i].FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE x) => x.Id_Normal == setData.SelectAnalogList[i].ParamID) ?? AnalogComboInfo[i].FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE j) => j.Name_id == 32767u);
                    // The stored color is matched against ConvertColor of each available brush. If
                    // none matches, the slot's default color is looked up instead, and the brush
                    // stays null only if that default is missing from SelectBrushes too.
                    System.Windows.Media.SolidColorBrush brush = SelectBrushes.FirstOrDefault((System.Windows.Media.SolidColorBrush x) => ConvertColor(x) == setData.SelectAnalogList[i].ItemColor);
                    if (brush == null)
                    {
                        System.Windows.Media.Color color = default(System.Windows.Media.Color);
                        switch (i)
                        {
                            case 0:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_ANALOG1.Color;
                                break;
                            case 1:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_ANALOG2.Color;
                                break;
                            case 2:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_ANALOG3.Color;
                                break;
                            // Index 3 is the only value that reaches the default branch, so it
                            // takes the fourth analog default.
                            default:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_ANALOG4.Color;
                                break;
                        }
                        brush = SelectBrushes.FirstOrDefault((System.Windows.Media.SolidColorBrush x) => x.Color == color);
                    }
                    // Slot i writes its item and brush together, so each pair always comes from
                    // the same stored entry.
                    switch (i)
                    {
                        case 0:
                            Analog1Item = analogItem;
                            Analog1Color = brush;
                            break;
                        case 1:
                            Analog2Item = analogItem;
                            Analog2Color = brush;
                            break;
                        case 2:
                            Analog3Item = analogItem;
                            Analog3Color = brush;
                            break;
                        case 3:
                            Analog4Item = analogItem;
                            Analog4Color = brush;
                            break;
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    // IO slots follow the same rules as the analog slots: an ID match first, then
                    // the none entry, then a stored or default color.
                    NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE ioItem = IOComboInfo[i].FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE x) => x.Id_Normal == setData.SelectIOList[i].ParamID) ?? IOComboInfo[i].FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE j) => j.Name_id == 32767u);
                    System.Windows.Media.SolidColorBrush brush = SelectBrushes.FirstOrDefault((System.Windows.Media.SolidColorBrush x) => ConvertColor(x) == setData.SelectIOList[i].ItemColor);
                    if (brush == null)
                    {
                        System.Windows.Media.Color color = default(System.Windows.Media.Color);
                        switch (i)
                        {
                            case 0:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_IO1.Color;
                                break;
                            case 1:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_IO2.Color;
                                break;
                            case 2:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_IO3.Color;
                                break;
                            default:
                                color = NorroBex.Modules.Trace.TraceCommon.COLOR_DEF_IO4.Color;
                                break;
                        }
                        brush = SelectBrushes.FirstOrDefault((System.Windows.Media.SolidColorBrush x) => x.Color == color);
                    }
                    switch (i)
                    {
                        case 0:
                            IO1Item = ioItem;
                            IO1Color = brush;
                            break;
                        case 1:
                            IO2Item = ioItem;
                            IO2Color = brush;
                            break;
                        case 2:
                            IO3Item = ioItem;
                            IO3Color = brush;
                            break;
                        case 3:
                            IO4Item = ioItem;
                            IO4Color = brush;
                            break;
                    }
                }
                // An unknown trigger condition leaves the current selection unchanged. The axis
                // combos below instead fall back to their first entry.
                NorroBex.Modules.Trace.DataItem.ItemComboBase item = TriggerCondiComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemComboBase x) => x.Val == setData.TriCond);
                if (item != null)
                {
                    SelectComboTriggerCondi = item;
                }
                // The copied axis is the combo value itself. An unknown axis falls back to the
                // first entry.
                NorroBex.Modules.Trace.DataItem.ItemComboBase itemA = TargetAxisListInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemComboBase x) => x.Val == setData.TriggerA.TriggerAxis);
                if (itemA != null)
                {
                    SelectComboTargetAxisA = itemA;
                }
                else
                {
                    SelectComboTargetAxisA = TargetAxisListInfo[0];
                }
                NorroBex.Modules.Trace.DataItem.ItemComboBase itemB = TargetAxisListInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemComboBase x) => x.Val == setData.TriggerB.TriggerAxis);
                if (itemB != null)
                {
                    SelectComboTargetAxisB = itemB;
                }
                else
                {
                    SelectComboTargetAxisB = TargetAxisListInfo[0];
                }
                // A match needs both the ID and the parameter type, so the same ID stored under
                // another type falls back to the none entry.
                NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE setItem = TriggerTargetComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE i) => i.Id_Normal == setData.TriggerA.ParamID && i.PrmType == setData.TriggerA.ParamType);
                if (setItem == null)
                {
                    TriggerTargetAItem = TriggerTargetComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE i) => i.Name_id == 32767u);
                }
                else
                {
                    TriggerTargetAItem = setItem;
                }
                TriALvVal = setData.TriggerA.TriggerLevel;
                // There is no fallback here: an unknown edge type sets the selection to null, and
                // GetSetSaveData then fails when it reads .Val.
                SelectComboTriggerTypeA = TriggerTypeAComboInfo.FirstOrDefault((TriTypeComboItem i) => i.Val == setData.TriggerA.EddgeType);

                NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE setItemB = TriggerTargetComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE i) => i.Id_Normal == setData.TriggerB.ParamID && i.PrmType == setData.TriggerB.ParamType);
                if (setItemB == null)
                {
                    TriggerTargetBItem = TriggerTargetComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE i) => i.Name_id == 32767u);
                }
                else
                {
                    TriggerTargetBItem = setItemB;
                }
                TriBLvVal = setData.TriggerB.TriggerLevel;
                SelectComboTriggerTypeB = TriggerTypeBComboInfo.FirstOrDefault((TriTypeComboItem i) => i.Val == setData.TriggerB.EddgeType);
                PriTriggerVal = setData.PriTrigger;
                // An option value of 0 means no option and leaves SelectComboOption as it was. Any
                // other value turns the checkbox on and selects the matching entry, or null if
                // none matches.
                if (setData.SelectOption != 0)
                {
                    IsOptionChecked = true;
                    SelectComboOption = OptionComboInfo.FirstOrDefault((NorroBex.Modules.Trace.DataItem.ItemComboBase i) => i.Val == setData.SelectOption);
                }
                else
                {
                    IsOptionChecked = false;
                }
                result = true;
            }
            catch
            {
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Arrow;
            }
            return result;
        }

        /// <summary>
        /// Returns false for any other extension, including a path with none. Exceptions from
        /// building or saving are not caught here, but the cursor is still restored.
        /// </summary>
        public bool SaveStcFile(string sFilePath)
        {
            bool result = false;
            // The current override cursor, even null, is kept so that the finally block can put it
            // back exactly.
            System.Windows.Input.Cursor co = System.Windows.Input.Mouse.OverrideCursor;
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                if (System.IO.Path.GetExtension(sFilePath).ToLowerInvariant()==".stc")
                {
                    // GetSetSaveData assigns a new instance through the ref parameter, so the
                    // record that is saved is the one it builds.
                    NorroBex.Modules.Trace.DataItem.StcFileInfo stcInfo = new NorroBex.Modules.Trace.DataItem.StcFileInfo();
                    if (GetSetSaveData(ref stcInfo))
                    {
                        if (m_STCFile.SaveFileData(sFilePath, stcInfo))
                        {
                            result = true;
                        }
                    }
                }
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = co;
            }

            return result;
        }
        /// <summary>
        /// Builds the full record: header fields from m_ListData, servo data per measured axis, 16
        /// option slots, the trace lists, sampling, both triggers and the measured axes. It returns
        /// true whenever it completes; a missing selection reaches the caller as an exception
        /// rather than as false.
        /// </summary>
        private bool GetSetSaveData(ref NorroBex.Modules.Trace.DataItem.StcFileInfo stinfo)
        {
            bool result = false;
            
            NorroBex.Modules.Trace.DataItem.MaTraceFileData mtfile = m_ListData;

            stinfo = new NorroBex.Modules.Trace.DataItem.StcFileInfo();
            stinfo.FileSpec = mtfile.FileSpec;
            stinfo.FileType = mtfile.FileType;
            stinfo.MadeBy = mtfile.MadeBy;
            // Local time in year/month/day hour:minute:second order on a 24-hour clock. The "/" in
            // a .NET format string is replaced by the current culture's date separator.
            stinfo.DateTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // One servo entry is made per measured axis, and mtfile.ServoInfo is read in parallel
            // by the same index. It must therefore have at least as many entries as MeasureAxes.
            stinfo.ServoInfo = new NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO[mtfile.MeasureAxes.Count];
            for (int i = 0; i < mtfile.MeasureAxes.Count; i++)
            {
                stinfo.ServoInfo[i] = new NorroBex.Infrastructure.Interfaces.EvlavanServoAXIS_INFO();
                stinfo.ServoInfo[i].axis = mtfile.MeasureAxes[i].No;
                stinfo.ServoInfo[i].axis_no = mtfile.MeasureAxes[i].DataNo;
                stinfo.ServoInfo[i].servo = mtfile.ServoInfo[i].servo;
                // servo_str comes from the first reserved axis of m_ServoInfo for every entry, so
                // ReserveAxesInfo must not be empty.
                stinfo.ServoInfo[i].servo_str = m_ServoInfo.ReserveAxesInfo[0].AxisInfo.servo_str;
                stinfo.ServoInfo[i].y_mod = mtfile.ServoInfo[i].y_mod;
                stinfo.ServoInfo[i].y_mod_type = mtfile.ServoInfo[i].y_mod_type;
                stinfo.ServoInfo[i].version = mtfile.ServoInfo[i].version;
                stinfo.ServoInfo[i].capacity = mtfile.ServoInfo[i].capacity;
                stinfo.ServoInfo[i].option = mtfile.ServoInfo[i].option;
                stinfo.ServoInfo[i].option_str = mtfile.ServoInfo[i].option_str;
                stinfo.ServoInfo[i].op_y_mod = mtfile.ServoInfo[i].op_y_mod;
                stinfo.ServoInfo[i].op_version = mtfile.ServoInfo[i].op_version;
                stinfo.ServoInfo[i].motor = mtfile.ServoInfo[i].motor;
                stinfo.ServoInfo[i].motor_str = mtfile.ServoInfo[i].motor_str;
                stinfo.ServoInfo[i].encoder = mtfile.ServoInfo[i].encoder;
                stinfo.ServoInfo[i].en_version = mtfile.ServoInfo[i].en_version;
                stinfo.ServoInfo[i].spec_ver = mtfile.ServoInfo[i].spec_ver;
                stinfo.ServoInfo[i].sv_control_type = mtfile.ServoInfo[i].sv_control_type;
                stinfo.ServoInfo[i].cSerialNo = mtfile.ServoInfo[i].cSerialNo;
                // The option array takes the source's length, and each element is copied into a
                // new object, field by field.
                stinfo.ServoInfo[i].clsOption = new NorroBex.Infrastructure.Interfaces.EvlavanServoOPTION_INFO[mtfile.ServoInfo[i].clsOption.Length];
                for (int o = 0; o < stinfo.ServoInfo[i].clsOption.Length; o++)
                {
                    stinfo.ServoInfo[i].clsOption[o] = new NorroBex.Infrastructure.Interfaces.EvlavanServoOPTION_INFO();
                    stinfo.ServoInfo[i].clsOption[o].nType = mtfile.ServoInfo[i].clsOption[o].nType;
                    stinfo.ServoInfo[i].clsOption[o].option = mtfile.ServoInfo[i].clsOption[o].option;
                    stinfo.ServoInfo[i].clsOption[o].op_y_mod = mtfile.ServoInfo[i].clsOption[o].op_y_mod;
                    stinfo.ServoInfo[i].clsOption[o].op_ymod_type = mtfile.ServoInfo[i].clsOption[o].op_ymod_type;
                    stinfo.ServoInfo[i].clsOption[o].op_ymod_version = mtfile.ServoInfo[i].clsOption[o].op_ymod_version;
                }
            }
            // All 16 slots receive the same value: the selected option when the checkbox is on,
            // otherwise NONE. Enum.ToObject converts the combo's number even when it is not a
            // defined member.
            stinfo.Options = new NorroBex.Modules.Trace.DataItem.OptionItem[16];
            for (int i = 0; i < 16; i++)
            {
                stinfo.Options[i] = new NorroBex.Modules.Trace.DataItem.OptionItem();
                if (IsOptionChecked)
                {
                    stinfo.Options[i].Option = (NorroBex.Modules.Trace.DataItem.TraceOption)System.Enum.ToObject(typeof(NorroBex.Modules.Trace.DataItem.TraceOption), SelectComboOption.Val);
                    
                }
                else
                {
                    stinfo.Options[i].Option = NorroBex.Modules.Trace.DataItem.TraceOption.DEF_TRC_OPTION_NONE;
                }

            }
            // Writes 1 for normal mode and 2 for advanced mode, the same pair that SetCopyData
            // reads.
            if (!IsCheckedAdvanced)
            {
                stinfo.DataLength = 1;
            }
            else
            {
                stinfo.DataLength = 2;
            }
            
            // Each of the four analog slots must hold an item, or reading its ID throws. The ID is
            // cast to ushort, and Status is always written as 0.
            int iCnt = 4;
            stinfo.DataTrace = new NorroBex.Modules.Trace.DataItem.TraceItem[iCnt];
            for (int i = 0; i < iCnt; i++)
            {
                NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE item = null;
                System.Windows.Media.Brush col = null;
                switch (i)
                {
                    case 0:
                        item = Analog1Item;
                        col = Analog1Color;
                        break;
                    case 1:
                        item = Analog2Item;
                        col = Analog2Color;
                        break;
                    case 2:
                        item = Analog3Item;
                        col = Analog3Color;
                        break;
                    case 3:
                        item = Analog4Item;
                        col = Analog4Color;
                        break;
                }
                stinfo.DataTrace[i] = new NorroBex.Modules.Trace.DataItem.TraceItem();
                stinfo.DataTrace[i].Id = (ushort)item.Id_Normal;
                stinfo.DataTrace[i].Name = item.DataName;
                stinfo.DataTrace[i].Status = 0;
                stinfo.DataTrace[i].Unit = item.UnitName;
                stinfo.DataTrace[i].ItemColor = col;
            }

            // The IO list uses the same count and the same field mapping as the analog list.
            stinfo.IOTrace = new NorroBex.Modules.Trace.DataItem.TraceItem[iCnt];
            for (int i = 0; i < iCnt; i++)
            {
                NorroBex.Modules.Trace.DataItem.ItemTraceSetInfoE item = null;
                System.Windows.Media.Brush col = null;
                switch (i)
                {
                    case 0:
                        item = IO1Item;
                        col = IO1Color;
                        break;
                    case 1:
                        item = IO2Item;
                        col = IO2Color;
                        break;
                    case 2:
                        item = IO3Item;
                        col = IO3Color;
                        break;
                    case 3:
                        item = IO4Item;
                        col = IO4Color;
                        break;
                }
                stinfo.IOTrace[i] = new NorroBex.Modules.Trace.DataItem.TraceItem();
                stinfo.IOTrace[i].Id = (ushort)item.Id_Normal;
                stinfo.IOTrace[i].Name = item.DataName;
                stinfo.IOTrace[i].Status = 0;
                stinfo.IOTrace[i].Unit = item.UnitName;
                stinfo.IOTrace[i].ItemColor = col;
            }

            // Cycle limits come from the fields as they stand. Nothing in this method checks or
            // recomputes them.
            stinfo.SamplingCycle = m_nCycle;
            stinfo.MinCycle = m_nMin;
            stinfo.MaxCycle = m_nMax;
            // The count is the number of cycles in the sampling time times the combo value. For
            // example, a time of 1000, a cycle of 250 and a combo value of 2 give 4 × 2 = 8.
            // DataSize takes the combo value alone.
            stinfo.SamplingCount = (uint)((SamplingTimeVal / m_nCycle) * SelectComboSampling.Val);
            stinfo.DataSize = (ushort)SelectComboSampling.Val;

            stinfo.TrigCond = (NorroBex.Modules.Trace.DataItem.TriggerCond)System.Enum.ToObject(typeof(NorroBex.Modules.Trace.DataItem.TriggerCond), SelectComboTriggerCondi.Val);
            uint uiObjId = 0;
            // An Edit-type target writes axis 0 and object 0. Any other type writes the combo's
            // axis value plus one, so combo value 0 is stored as axis 1.
            if (TriggerTargetAItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.Edit)
            {
                stinfo.TriggerAxisA = 0;
            }
            else
            {
                stinfo.TriggerAxisA = (ushort)(SelectComboTargetAxisA.Val + 1);
                // The object number is the slot holding the trigger's parameter: 1–4 for analog
                // slots and 101–104 for IO slots. It stays 0 when no slot matches or the type is
                // neither analog nor IO.
                if (TriggerTargetAItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.Analog)
                {
                    // The checks run in slot order and the first EqualsPrmID hit wins. A parameter
                    // selected in two slots therefore gets the lower number.
                    if (TriggerTargetAItem.EqualsPrmID(Analog1Item))
                    {
                        uiObjId = 1;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(Analog2Item))
                    {
                        uiObjId = 2;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(Analog3Item))
                    {
                        uiObjId = 3;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(Analog4Item))
                    {
                        uiObjId = 4;
                    }
                }
                else if (TriggerTargetAItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.IO)
                {
                    if (TriggerTargetAItem.EqualsPrmID(IO1Item))
                    {
                        uiObjId = 101;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(IO2Item))
                    {
                        uiObjId = 102;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(IO3Item))
                    {
                        uiObjId = 103;
                    }
                    else if (TriggerTargetAItem.EqualsPrmID(IO4Item))
                    {
                        uiObjId = 104;
                    }
                }
            }
            stinfo.TriggerObjectA = (ushort)uiObjId;
            stinfo.TriggerLevelA = TriALvVal;
            // The edge type is converted from the selected combo value, so this selection must not
            // be null.
            stinfo.EddgeTypeA = ConvertSTCEdgeTypeName(SelectComboTriggerTypeA.Val);

            // The object number is reset here so that trigger B never inherits trigger A's value.
            uiObjId = 0;
            if (TriggerTargetBItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.Edit)
            {
                stinfo.TriggerAxisB = 0;
            }
            else
            {
                stinfo.TriggerAxisB = (ushort)(SelectComboTargetAxisB.Val + 1);
                if (TriggerTargetBItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.Analog)
                {
                    if (TriggerTargetBItem.EqualsPrmID(Analog1Item))
                    {
                        uiObjId = 1;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(Analog2Item))
                    {
                        uiObjId = 2;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(Analog3Item))
                    {
                        uiObjId = 3;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(Analog4Item))
                    {
                        uiObjId = 4;
                    }
                }
                else if (TriggerTargetBItem.PrmType == NorroBex.Modules.Trace.DataItem.TracePrmType.IO)
                {
                    if (TriggerTargetBItem.EqualsPrmID(IO1Item))
                    {
                        uiObjId = 101;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(IO2Item))
                    {
                        uiObjId = 102;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(IO3Item))
                    {
                        uiObjId = 103;
                    }
                    else if (TriggerTargetBItem.EqualsPrmID(IO4Item))
                    {
                        uiObjId = 104;
                    }
                }
            }
            stinfo.TriggerObjectB =(ushort)( uiObjId);
            stinfo.TriggerLevelB = TriBLvVal;
            stinfo.EddgeTypeB = ConvertSTCEdgeTypeName(SelectComboTriggerTypeB.Val);

            // The priority value is truncated to ushort.
            stinfo.PriTrigger = (ushort)PriTriggerVal;
            // Every saved record is marked with IsUserPrmRead set to true.
            stinfo.IsUserPrmRead = true;
            // Each measured axis number that is found among the reserved axes adds an item whose
            // DataNo is the axis number plus one; for example, axis 0 gives DataNo 1. Numbers with
            // no reserved axis are skipped.
            foreach (ushort axisNo in m_MeasureAxisNo)
            {
                NorroBex.Modules.Trace.DataItem.TraceAxisInfo target = m_ServoInfo.ReserveAxesInfo.FirstOrDefault(x =>
                {
                    return x.AxisNo == axisNo;
                });
                if (target != null)
                {
                    NorroBex.Modules.Trace.DataItem.MeasureAxisItem maItem = new NorroBex.Modules.Trace.DataItem.MeasureAxisItem();
                    maItem.No = target.AxisNo;
                    maItem.DataNo = (ushort)(target.AxisNo + 1);
                    stinfo.MeasureAxes.Add(maItem);
                }
            }
            result = true;
            return result;
        }
        /// <summary>
        /// The window closes with m_OK true only after the checks pass and ApplyData succeeds. Any
        /// failure leaves the dialog open.
        /// </summary>
        private void ClickOKBtn()
        {
            if (CheckPreSetInputData())
            {
                // A DataSize of 0 means the edit data has no size yet, so both the requested count
                // and the size are seeded from the sampling combo value before ApplyData.
                if (SelectServo.EditSettingData.DataSize == 0)
                {
                    SelectServo.EditSettingData.ReqSamplingCount = (uint)SelectComboSampling.Val;
                    SelectServo.EditSettingData.DataSize = (ushort)SelectComboSampling.Val;
                }
                if (ApplyData())
                {
                    m_OK = true;
                    m_BtnClose = true;
                    CloseWindow = true;
                }
            }
        }
        /// <summary>
        /// Closes without applying anything. m_BtnClose marks the close as coming from a button.
        /// </summary>
        private void ClickCancelBtn()
        {
            m_OK = false;
            m_BtnClose = true;
            CloseWindow = true;
        }
        /// <summary>
        /// Checks the trigger levels for index 0 (A) and index 1 (B), then CheckData. CheckData
        /// runs only if neither level was reported out of range.
        /// </summary>
        private bool CheckPreSetInputData()
        {
            bool result = false;

            bool bNotOK = false;
            for (int i = 0; i < 2; i++)
            {
                // A trigger with no target selected is skipped, since CheckErrorTriLv reads its
                // unit name.
                if (i == 0 && TriggerTargetAItem == null)
                {
                    continue;
                }
                if (i == 1 && TriggerTargetBItem == null)
                {
                    continue;
                }
                // The loop goes on after a failure, so both triggers can show a message. Focus
                // ends on the last failing box. Any reported level fails this press even when the
                // user accepted the corrected value, so a second OK passes with the clamped value.
                if (CheckErrorTriLv(i.ToString()))
                {
                    bNotOK = true;
                    if (i == 0)
                    {
                        m_TriALv.Focus();
                    }
                    else if (i == 1)
                    {
                        m_TriBLv.Focus();
                    }
                    continue;
                }
            }

            if (!bNotOK)
            {
                if (CheckData())
                {
                    result = true;

                }
            }


            return result;
        }
        /// <summary>
        /// Compares one trigger level with its limits; sId "0" selects A and "1" selects B. Any
        /// other ID leaves min, max and value at 0, which is in range, and returns false. Returns
        /// true whenever the value was out of range, whatever the user answers.
        /// </summary>
        private bool CheckErrorTriLv(string sId)
        {
            bool result = false;
            int iMinVal = 0;
            int iMaxVal = 0;
            int iSetVal = 0;
            int iSetVal2 = 0;
            string sResource = string.Empty;
            string sUnit = string.Empty;
            switch (sId)
            {
                case "0":
                    iMinVal = TriALvMin;
                    iMaxVal = TriALvMax;
                    iSetVal = TriALvVal;
                    iSetVal2 = TriALvVal;
                    sUnit = TriggerTargetAItem.UnitName;
                    break;
                case "1":
                    iMinVal = TriBLvMin;
                    iMaxVal = TriBLvMax;
                    iSetVal = TriBLvVal;
                    iSetVal2 = TriBLvVal;
                    sUnit = TriggerTargetBItem.UnitName;
                    break;
            }
            // A value below the minimum is clamped to the minimum, and one above the maximum to
            // the maximum. For example, with limits −100 to 100, a value of 150 proposes 100.
            if (iSetVal < iMinVal)
            {
                sResource = _resourceService.GetResourceString(_resxName, "MSG_DATA_LOWER_ERROR");

                iSetVal = iMinVal;
            }
            else if (iMaxVal < iSetVal)
            {
                sResource = _resourceService.GetResourceString(_resxName, "MSG_DATA_UPPER_ERROR");

                iSetVal = iMaxVal;
            }
            // A non-empty message string is what marks the value as out of range. In range, no
            // resource is loaded, and the method returns false.
            if (sResource != null && sResource != "")
            {
                // The message shows the trigger-level label, the clamped value and the unit. OK
                // keeps the clamped value; any other answer restores the original value kept in
                // iSetVal2.
                string sMsg = string.Format(sResource, _resourceService.GetResourceString(_resxName, "LABEL_TEXT_TRILEV"), iSetVal, sUnit);
                System.Windows.Forms.DialogResult eResult = _messageBoxService.ShowMsg(sMsg, System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                if (eResult != System.Windows.Forms.DialogResult.OK)
                {
                    iSetVal = iSetVal2;
                }
                // Brings the dialog window back to the front after the message box, before the
                // level property is written.
                m_Window.Activate();
                switch (sId)
                {
                    case "0":
                        TriALvVal = iSetVal;
                        break;
                    case "1":
                        TriBLvVal = iSetVal;
                        break;
                }
                result = true;
            }
            return result;
        }
    }
}

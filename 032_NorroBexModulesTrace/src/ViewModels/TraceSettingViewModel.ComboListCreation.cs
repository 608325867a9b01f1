/*
 * Builds the item lists for the trace settings dialog's combo boxes and stores each list in a
 * bound property. The lists come from the selected servo's trace setting data and from trigger
 * queries made through _functionServo. InitCombo runs the builders in a fixed order: sampling
 * interval, sample count, trigger condition, trigger type, the four waveform trace slots, the four
 * I/O trace slots, then advanced options. The waveform and I/O builders first fill four unfiltered
 * base lists each, and InitCombo filters those by the access level bitmask to make the displayed
 * lists. The trigger target list is rebuilt separately from the current waveform and I/O
 * selections, and the sample count list is rebuilt with a conversion when the advanced panel is
 * toggled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.ViewModels
{
    /// <summary>
    /// トレース設定ダイアログViewModel
    /// </summary>
    public partial class TraceSettingViewModel : BindableBase, IDisposable 
    {
        // データ収集条件選択コンボ用コンボアイテム初期化
        private void InitCombo(MaTraceFileData listData)
        {
            // 演算間隔コンボアイテム作成
            CreateAutoSettingInfo();

            // 収集データ数コンボアイテム作成
            CreateSamplingCount();

            // トリガ条件コンボアイテム
            CreateTriggerConditionInfo();

            // トリガ種類コンボアイテム
            CreateTriggerTypeInfo();

            // 波形トレースコンボアイテム
            CreateAnalogTraceInfo();
            // Each slot keeps an item only when its precision is Normal and its Access_level
            // shares at least one bit with m_AccessLevel. For example, Access_level 7 passes for
            // any m_AccessLevel with one of its low three bits set, while 2 fails against 1. The
            // four fixed indexes are valid because CreateAnalogTraceInfo always creates four base
            // lists.
            List<List<ItemTraceSetInfoE>> analogCombo = new List<List<ItemTraceSetInfoE>>();
            analogCombo.Add(m_AnalogComboBaseInfo[0].Where(x => x.CanSelectPrecision.Equals(TraceDataDataLength.Normal)
                && (x.Access_level & this.m_AccessLevel) > 0).ToList());
            analogCombo.Add(m_AnalogComboBaseInfo[1].Where(x => x.CanSelectPrecision.Equals(TraceDataDataLength.Normal)
                && (x.Access_level & this.m_AccessLevel) > 0).ToList());
            analogCombo.Add(m_AnalogComboBaseInfo[2].Where(x => x.CanSelectPrecision.Equals(TraceDataDataLength.Normal)
                && (x.Access_level & this.m_AccessLevel) > 0).ToList());
            analogCombo.Add(m_AnalogComboBaseInfo[3].Where(x => x.CanSelectPrecision.Equals(TraceDataDataLength.Normal)
                && (x.Access_level & this.m_AccessLevel) > 0).ToList());
            this.AnalogComboInfo = analogCombo;

            // 入出力トレースコンボアイテム
            CreateIOTraceInfo();
            // I/O slots are filtered by access level only, with no precision check, unlike the
            // waveform slots above.
            List<List<ItemTraceSetInfoE>> ioCombo = new List<List<ItemTraceSetInfoE>>();
            ioCombo.Add(m_IOComboBaseInfo[0].Where(x => (x.Access_level & this.m_AccessLevel) > 0).ToList());
            ioCombo.Add(m_IOComboBaseInfo[1].Where(x => (x.Access_level & this.m_AccessLevel) > 0).ToList());
            ioCombo.Add(m_IOComboBaseInfo[2].Where(x => (x.Access_level & this.m_AccessLevel) > 0).ToList());
            ioCombo.Add(m_IOComboBaseInfo[3].Where(x => (x.Access_level & this.m_AccessLevel) > 0).ToList());
            this.IOComboInfo = ioCombo;

            // 高度な設定コンボアイテム
            CreateOptionInfo();
        }

        // 演算間隔コンボアイテム作成
        private void CreateAutoSettingInfo()
        {
            // One combo item is made per AutoSettings entry, in the same order, copying its
            // display text, key and condition expression. An empty AutoSettings gives an empty
            // combo list.
            List<AutoSettingComboItem> setAutSettingCmb = new List<AutoSettingComboItem>();
            foreach (TraceDataAutoSetting autItem in m_ServoInfo.TraceSetting.AutoSettings)
            {
                AutoSettingComboItem settingItem = new AutoSettingComboItem()
                {
                    Disp = autItem.Display,
                    Val = autItem.Key,
                    ConditionEx = autItem.ConditionEx
                };
                setAutSettingCmb.Add(settingItem);
            }
            AutoSettingComboInfo = setAutSettingCmb;
        }

        /// <summary>
        /// 収集データ数コンボアイテム作成
        /// </summary>
        /// <param name="bSelectData">設定ファイルの値をコンボの初期値にしたいときのみtrue</param>
        /// <param name="bAdvancedCahnge">高度な設定パネルを表示変更時コールのみtrue</param>
        private void CreateSamplingCount(bool bSelectData = false, bool bAdvancedCahnge = false)
        {
            // comboIndex is the number of entries to build and defaults to 1 for series not
            // handled below. comboSize is recomputed for each entry.
            int comboSize = 0;
            int comboIndex = 1;

            // サンプリング周期と分解能で個数変える
            if (SelectServo.ServoInfo.SeriesID == 13)  // SGDV-oE時
            {
                if (SelectServo.ServoInfo.ReserveAxesInfo.Count == 1)   // 1軸の場合のみ
                {
                    comboIndex = 3;
                }
                else
                {
                    comboIndex = 2;
                }
            }
            else if (SelectServo.ServoInfo.SeriesID == 14)  // NE時
            {
                if (SelectServo.ServoInfo.ReserveAxesInfo.Count == 1)   // 1軸の場合のみ
                {
                    comboIndex = 3; //200μｓのみ
                }
                else
                {
                    comboIndex = 2; //200μｓは不可であり400、800μｓのみサポート;
                }
            }

            // The current selection's value is saved before the list is replaced so it can be
            // mapped onto the new list below. A value of 0 means nothing was selected.
            int iComboValBack = 0;
            if (SelectComboSampling != null)
            {
                iComboValBack = SelectComboSampling.Val;
            }

            List<ItemComboBase> tmpSampling = new List<ItemComboBase>();
            // Entry i holds POINTS_BASE × 2^i. Three entries therefore give POINTS_BASE,
            // 2×POINTS_BASE and 4×POINTS_BASE in ascending order.
            for (int i = 0; i < comboIndex; i++)
            {
                comboSize = POINTS_BASE * (int)Math.Pow(2, i);
                ItemComboBase item = new ItemComboBase();
                // While the advanced panel is shown, each value is scaled by m_dSizeChange and
                // truncated to int. In both branches the display text equals the stored value.
                if (IsCheckedAdvanced)
                {
                    item.Val = (int)(comboSize * m_dSizeChange);
                    item.Disp = item.Val.ToString();
                }
                else
                {
                    item.Val = comboSize;
                    item.Disp = item.Val.ToString();
                }
                tmpSampling.Add(item);
            }
            SamplingComboInfo = tmpSampling;

            // With bSelectData set, ReqSamplingCount from the settings data is matched exactly
            // against the new values. If nothing matches, the first and smallest entry is
            // selected.
            if (bSelectData)
            {
                ItemComboBase selItem = SamplingComboInfo.FirstOrDefault(x => x.Val == SelectServo.BaseSettingData.ReqSamplingCount);
                if (selItem != null)
                {
                    SelectComboSampling = selItem;
                }
                else
                {
                    SelectComboSampling = SamplingComboInfo[0];
                }
            }
            else  // 高度な設定パネル表示時の変換用
            {
                // With no previous selection, the first entry is chosen whatever the flags are.
                if (iComboValBack == 0)
                {
                    SelectComboSampling = SamplingComboInfo[0];
                }
                else
                {
                    // Only a toggle of the advanced panel tries to carry the old value over. Any
                    // other rebuild resets the selection to the first entry.
                    if (bAdvancedCahnge)
                    {
                        // 表示切り替えに合わせて変換
                        if (IsCheckedAdvanced)
                        {
                            // The saved value is halved when the panel has just been turned on and
                            // doubled when it has been turned off, then matched exactly. For
                            // example, a saved 2000 looks for 1000 after turning the panel on. A
                            // converted value missing from the new list falls back to the first
                            // entry.
                            iComboValBack = iComboValBack / 2;
                        }
                        else
                        {
                            iComboValBack = iComboValBack * 2;
                        }
                        ItemComboBase item = SamplingComboInfo.FirstOrDefault(x => x.Val == iComboValBack);
                        if (item != null)
                        {
                            SelectComboSampling = item;
                        }
                        else
                        {
                            SelectComboSampling = SamplingComboInfo[0];
                        }
                    }
                    else
                    {
                        SelectComboSampling = SamplingComboInfo[0];
                    }
                }
            }
        }

        // 波形トレースコンボアイテム
        private void CreateAnalogTraceInfo()
        {
            // Four base lists are always created, so the fixed indexes 0–3 used by InitCombo hold
            // even when the servo defines fewer slots. Slots 0–2 read AnalogTraceData[0..2]
            // directly, so that data needs at least three entries. The first item of each slot is
            // always added.
            m_AnalogComboBaseInfo = new List<List<ItemTraceSetInfoE>>() { new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>() };
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.AnalogTraceData[0].DataItem)
            {
                if (m_AnalogComboBaseInfo[0].Count == 0 || m_AnalogComboBaseInfo[0].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_AnalogComboBaseInfo[0].Add(item);
                }
            }
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.AnalogTraceData[1].DataItem)
            {
                if (m_AnalogComboBaseInfo[1].Count == 0 || m_AnalogComboBaseInfo[1].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_AnalogComboBaseInfo[1].Add(item);
                }
            }
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.AnalogTraceData[2].DataItem)
            {
                if (m_AnalogComboBaseInfo[2].Count == 0 || m_AnalogComboBaseInfo[2].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_AnalogComboBaseInfo[2].Add(item);
                }
            }
            // A fourth slot is read only when the data has one and it is not null.
            if (m_ServoInfo.TraceSetting.AnalogTraceData.Count > 3 && m_ServoInfo.TraceSetting.AnalogTraceData[3] != null)
            {
                foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.AnalogTraceData[3].DataItem)
                {
                    if (m_AnalogComboBaseInfo[3].Count == 0 || m_AnalogComboBaseInfo[3].Exists(x => x.EqualsPrmID(item) == false))
                    {
                        m_AnalogComboBaseInfo[3].Add(item);
                    }
                }
            }
            else
            {
                // Otherwise slot 3 receives only slot 0's Name_id 32767 entries, the unset marker,
                // so the fourth combo offers nothing but the unset choice.
                foreach (ItemTraceSetInfoE item in m_AnalogComboBaseInfo[0].Where(x => x.Name_id == 32767))  // 未設定対応
                {
                    m_AnalogComboBaseInfo[3].Add(item);
                }
            }
        }

        // 入出力トレースコンボアイテム
        private void CreateIOTraceInfo()
        {
            // Built the same way as CreateAnalogTraceInfo but reading IOTraceData. Four base lists
            // always exist, slots 0–2 must be present in the data, and the first item of each slot
            // is always added.
            m_IOComboBaseInfo = new List<List<ItemTraceSetInfoE>>() { new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>(), new List<ItemTraceSetInfoE>() };
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.IOTraceData[0].DataItem)
            {
                if (m_IOComboBaseInfo[0].Count == 0 || m_IOComboBaseInfo[0].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_IOComboBaseInfo[0].Add(item);
                }
            }
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.IOTraceData[1].DataItem)
            {
                if (m_IOComboBaseInfo[1].Count == 0 || m_IOComboBaseInfo[1].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_IOComboBaseInfo[1].Add(item);
                }
            }
            foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.IOTraceData[2].DataItem)
            {
                if (m_IOComboBaseInfo[2].Count == 0 || m_IOComboBaseInfo[2].Exists(x => x.EqualsPrmID(item) == false))
                {
                    m_IOComboBaseInfo[2].Add(item);
                }
            }
            // 4つ目は存在しない機種があるので、その場合はすべて未設定になるように特殊処理をいれる
            if (m_ServoInfo.TraceSetting.IOTraceData.Count > 3 && m_ServoInfo.TraceSetting.IOTraceData[3] != null)
            {
                foreach (ItemTraceSetInfoE item in m_ServoInfo.TraceSetting.IOTraceData[3].DataItem)
                {
                    if (m_IOComboBaseInfo[3].Count == 0 || m_IOComboBaseInfo[3].Exists(x => x.EqualsPrmID(item) == false))
                    {
                        m_IOComboBaseInfo[3].Add(item);
                    }
                }
            }
            else
            {
                // Only the Name_id 32767 unset entries are copied from slot 0, which leaves the
                // fourth I/O combo with nothing else to pick.
                foreach (ItemTraceSetInfoE item in m_IOComboBaseInfo[0].Where(x => x.Name_id == 32767))  // 未設定対応
                {
                    m_IOComboBaseInfo[3].Add(item);
                }
            }
        }

        /// <summary>
        /// トリガ条件コンボアイテム作成
        /// </summary>
        private void CreateTriggerConditionInfo()
        {
            // Uses a two-step query with category argument 2, where the trigger type list uses 1.
            // The first call gets the entry count; the second fills an array of that size,
            // pre-filled with new structs, passed by ref. If either call does not return TRACE_OK,
            // the list stays empty. Only the first ReserveAxesInfo axis is queried, so at least
            // one axis is required.
            List<ItemComboBase> setTriggerCmb = new List<ItemComboBase>();
            ushort typeNum = 0;
            if (_functionServo.YeMaTraceGetTriggerTypeNumberIF(this.m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, 2, ref typeNum) == (uint)EVLAVAN_SERVO_STATUS.TRIG_EVLAVAN_SERVO_TRACE_OK)
            {
                EvlavanServoTRIGTYPE[] _trigtype = new EvlavanServoTRIGTYPE[typeNum];
                for (int t = 0; t < typeNum; t++)
                {
                    _trigtype[t] = new EvlavanServoTRIGTYPE();
                }
                if (_functionServo.YeMaTraceGetTriggerTypeListIF(this.m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, 2, ref _trigtype) == (uint)EVLAVAN_SERVO_STATUS.TRIG_EVLAVAN_SERVO_TRACE_OK)
                {
                    foreach (var trigtype in _trigtype)
                    {
                        // Entries whose data value is already listed are skipped, so the first
                        // display text for each value wins.
                        if (!setTriggerCmb.Exists(x => x.Val == trigtype.data))
                        {
                            ItemComboBase tmpCmb = new ItemComboBase();
                            tmpCmb.Val = trigtype.data;
                            tmpCmb.Disp = trigtype.trace_str;
                            setTriggerCmb.Add(tmpCmb);
                        }
                    }
                }
            }
            TriggerCondiComboInfo = setTriggerCmb;
        }

        // トリガ対象コンボアイテム初期化作成
        private void CreateInitTriggerTargetInfo(List<ItemServoInfo> servoInfo)
        {
            // The list holds only the unset entry, whose ids are all 32767 and whose text comes
            // from the TRIGGER_TARGET_NON resource. No waveform or I/O selections are merged in
            // here.
            List<ItemTraceSetInfoE> tmpCmb = new List<ItemTraceSetInfoE>();
            // 未設定項目
            tmpCmb.Add(new ItemTraceSetInfoE()
            {
                CanSelectPrecision = TraceDataDataLength.Both,
                Id_Normal = 32767,
                Id_High = 32767,
                Name_id = 32767,
                Access_level = 7,
                PrmType = TracePrmType.Edit,
                DataName = _resourceService.GetResourceString(_resxName, "TRIGGER_TARGET_NON")
            });
            this.TriggerTargetComboInfo = tmpCmb;
        }

        // トリガ対象用選択コンボ用コンボアイテム作成
        private void ReCreateTriggerTargetInfo(bool bSelectItem = true)
        {
            // Previous selections are captured before TriggerTargetComboInfo is replaced, because
            // they are matched against the new list afterwards.
            ItemTraceSetInfoE oldSelectA = this.TriggerTargetAItem;
            ItemTraceSetInfoE oldSelectB = this.TriggerTargetBItem;
            List<ItemTraceSetInfoE> tmpCmb = new List<ItemTraceSetInfoE>();
            // 未設定項目
            tmpCmb.Add(new ItemTraceSetInfoE()
            {
                CanSelectPrecision = TraceDataDataLength.Both,
                Id_Normal = 32767,
                Id_High = 32767,
                Name_id = 32767,
                Access_level = 7,
                PrmType = TracePrmType.Edit,
                DataName = _resourceService.GetResourceString(_resxName, "TRIGGER_TARGET_NON")
            });
            // 波形トレース、入出力トレースをマージしてできるだけ重複ないようにコンボ作成
            List<ItemTraceSetInfoE> combi = new List<ItemTraceSetInfoE>() { this.Analog1Item, this.Analog2Item, this.Analog3Item, this.Analog4Item };
            List<ItemTraceSetInfoE> combi2 = new List<ItemTraceSetInfoE>() { this.IO1Item, this.IO2Item, this.IO3Item, this.IO4Item };
            // If any of the eight waveform or I/O selections is null, the method returns before
            // assigning the list. The combo then keeps its previous items and selections.
            if (combi.Exists(x => x == null) || combi2.Exists(x => x == null))
            {
                return;
            }
            // Waveform selections are added first, then I/O ones. Unset entries and items whose
            // parameter ID (EqualsPrmID) is already listed are skipped. The unset entry stays at
            // index 0, and the list holds at most nine items.
            foreach (ItemTraceSetInfoE alg in combi.Where(x => x != null && (x.Name_id != 32767)))
            {
                if (!tmpCmb.Exists(x => x.EqualsPrmID(alg)))
                {
                    tmpCmb.Add(alg);
                }
            }
            foreach (ItemTraceSetInfoE ioalg in combi2.Where(x => x != null && (x.Name_id != 32767)))
            {
                if (!tmpCmb.Exists(x => x.EqualsPrmID(ioalg)))
                {
                    tmpCmb.Add(ioalg);
                }
            }
            this.TriggerTargetComboInfo = tmpCmb;
            if (bSelectItem)
            {
                // 前回の選択と一致するものを見つけて選択
                // 見つからなければ'未設定'を表示
                if (oldSelectA != null)
                {
                    // Matching uses Id_Normal, Id_High and PrmType rather than reference, because
                    // the unset entry is a new object on every rebuild. A previous selection no
                    // longer present falls back to index 0, the unset entry. A null previous
                    // selection leaves that side unchanged.
                    ItemTraceSetInfoE item = this.TriggerTargetComboInfo.FirstOrDefault(x => x.Id_Normal == oldSelectA.Id_Normal && x.Id_High == oldSelectA.Id_High
                                         && x.PrmType.Equals(oldSelectA.PrmType));
                    if (item != null)
                    {
                        TriggerTargetAItem = item;
                    }
                    else
                    {
                        TriggerTargetAItem = TriggerTargetComboInfo[0];
                    }
                }
                if (oldSelectB != null)
                {
                    ItemTraceSetInfoE item = this.TriggerTargetComboInfo.FirstOrDefault(x => x.Id_Normal == oldSelectB.Id_Normal && x.Id_High == oldSelectB.Id_High
                                         && x.PrmType.Equals(oldSelectB.PrmType));
                    if (item != null)
                    {
                        TriggerTargetBItem = item;
                    }
                    else
                    {
                        TriggerTargetBItem = TriggerTargetComboInfo[0];
                    }
                }
            }
            else   // プロファイルONボタン押下時のみの挙動
            {
                // With bSelectItem false, both targets are reset to the unset entry whatever was
                // selected before.
                TriggerTargetAItem = TriggerTargetComboInfo[0];   // 未設定にする
                TriggerTargetBItem = TriggerTargetComboInfo[0];   // 未設定にする
            }
        }

        /// <summary>
        /// トリガ種類コンボアイテム作成
        /// </summary>
        private void CreateTriggerTypeInfo()
        {
            // Works like CreateTriggerConditionInfo but with category argument 1. The result is
            // kept in m_AllTriggerTypeInfo as well as in the bound properties. If either query
            // fails, the list stays empty.
            m_AllTriggerTypeInfo = new List<TriTypeComboItem>();
            ushort typeNum = 0;
            if (_functionServo.YeMaTraceGetTriggerTypeNumberIF(this.m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, 1, ref typeNum) == (uint)EVLAVAN_SERVO_STATUS.TRIG_EVLAVAN_SERVO_TRACE_OK)
            {
                EvlavanServoTRIGTYPE[] _trigtype = new EvlavanServoTRIGTYPE[typeNum];
                for (int t = 0; t < typeNum; t++)
                {
                    _trigtype[t] = new EvlavanServoTRIGTYPE();
                }
                if (_functionServo.YeMaTraceGetTriggerTypeListIF(this.m_ServoInfo.ReserveAxesInfo[0].AxisComponentId, 1, ref _trigtype) == (uint)EVLAVAN_SERVO_STATUS.TRIG_EVLAVAN_SERVO_TRACE_OK)
                {
                    foreach (var trigtype in _trigtype)
                    {
                        // Entries with data 15 are left out, and for duplicate data values only
                        // the first entry is kept.
                        if (trigtype.data != 15)
                        {
                            if (m_AllTriggerTypeInfo.Count == 0 || (m_AllTriggerTypeInfo.Exists(x => x.Val == trigtype.data) == false))
                            {
                                TriTypeComboItem comboItem = new TriTypeComboItem();
                                comboItem.Val = trigtype.data;
                                comboItem.Disp = trigtype.trace_str;
                                // Data values 1–5 map to image indexes 0–4 of
                                // m_TriggerTypeImageFileNm; for example, data 3 uses index 2. Any
                                // other value gets no TypeImage.
                                int chkValWork = trigtype.data - 1;
                                if (0 <= chkValWork && chkValWork <= 4)
                                {
                                    comboItem.TypeImage = GetImageSource(m_TriggerTypeImageFileNm[chkValWork]);
                                }
                                m_AllTriggerTypeInfo.Add(comboItem);
                            }
                        }
                    }
                }
            }
            // The A and B trigger type combos share one list instance, so a later change to its
            // contents shows in both.
            this.TriggerTypeAComboInfo = m_AllTriggerTypeInfo;
            this.TriggerTypeBComboInfo = m_AllTriggerTypeInfo;
        }
    }
}

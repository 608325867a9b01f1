/*
 * Copies trace settings between a stored setting object and the view model's bound selection
 * properties, in both directions. DispEditData reads SelectServo.EditSettingData and fills the
 * data length, sampling, target axes, four analog and four IO channel choices with their colours,
 * trigger conditions A and B, and the option into the combo and check properties. SetAnalogData
 * and SetIOData go the other way: they write the current channel selections into the given
 * setting's per-channel entries and append one TraceDataPrm per channel to its TargetParamInfo.
 * Both fall back to the channel's entry with Name_id 32767 when a selection is not in that
 * channel's own list, and grow a three-channel setting to four channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Trace.DataItem;

namespace NorroBex.Modules.Trace.ViewModels
{
	public partial class TraceSettingViewModel : BindableBase, IDisposable
	{
		/// <summary>
		/// Display editing data
		/// </summary>
		bool DispEditData()
		{
			// The method has no other return path, so it returns true whenever it finishes; a
			// missing list entry shows up as an exception instead.
			bool Result = false;

			// Get editing trace setting data from received data.
			var g_TraceSetData = SelectServo.EditSettingData;

			// If the data length is Normal
			if (g_TraceSetData.DataLength.Equals(TraceDataDataLength.Normal))
			{
				// Uncheck the enhanced setting.
				IsCheckedAdvanced = false;
			}
			else
			{
				// Check the enhanced setting.
				IsCheckedAdvanced = true;
			}

			//Show the Sampling cycle (display value = frame * interval)
			m_nCycle = (ushort)g_TraceSetData.SamplingCycle;
			// FirstOrDefault leaves the selection null when no combo entry has Val equal to
			// ReqSamplingCount.
			SelectComboSampling = SamplingComboInfo.FirstOrDefault(x => x.Val == g_TraceSetData.ReqSamplingCount);
			// The displayed time is the cycle count times the setting cycle: a SamplingCycle of 4
			// and a SettingCycle of 125 give 500.
			SamplingTimeVal = m_nCycle * (int)g_TraceSetData.SettingCycle;

			//Get Target axis
			m_MeasureAxisNo = new List<ushort>();
			// The axis list is rebuilt from scratch on each call, so axes from an earlier setting
			// do not remain, and it is filled before the two Create calls below run.
			foreach (TraceAxisInfo axisInfo in g_TraceSetData.TargetAxesInfo)
			{
				m_MeasureAxisNo.Add(axisInfo.AxisNo);
			}
			CreateDisplayMeasureAxes();
			CreateListMeasureAxes();


			//Get Analog 1
			Analog1Item = AnalogComboInfo[0].FirstOrDefault(x => x.Name_id == g_TraceSetData.AnalogTraceData[0].SelectTraceVal.Name_id);
			Analog1Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.AnalogTraceData[0].LineBrush.ToString()));

			//Get Analog 2
			Analog2Item = AnalogComboInfo[1].FirstOrDefault(x => x.Name_id == g_TraceSetData.AnalogTraceData[1].SelectTraceVal.Name_id);
			Analog2Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.AnalogTraceData[1].LineBrush.ToString()));

			//Get Analog 3
			Analog3Item = AnalogComboInfo[2].FirstOrDefault(x => x.Name_id == g_TraceSetData.AnalogTraceData[2].SelectTraceVal.Name_id);
			Analog3Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.AnalogTraceData[2].LineBrush.ToString()));

			//Get Analog 4 
			// 4 waveforms at the same time
			if (g_TraceSetData.AnalogTraceData.Count > 3)
			{
				// Only a setting with four or more analog entries restores channel 4 from saved
				// data.
				Analog4Item = AnalogComboInfo[3].FirstOrDefault(x => x.Name_id == g_TraceSetData.AnalogTraceData[3].SelectTraceVal.Name_id);
				Analog4Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.AnalogTraceData[3].LineBrush.ToString()));
			}
			// 3 waveforms at the same time
			else
			{
				// A three-channel setting selects the entry with Name_id 32767, the same id the
				// save methods use as their fallback. Analog4Color is not changed on this path.
				Analog4Item = AnalogComboInfo[3].FirstOrDefault(x => x.Name_id == 32767u);
			}
			//Get IO 1
			IO1Item = IOComboInfo[0].FirstOrDefault(x => x.Name_id == g_TraceSetData.IOTraceData[0].SelectTraceVal.Name_id);
			IO1Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.IOTraceData[0].LineBrush.ToString()));

			//Get IO 2
			IO2Item = IOComboInfo[1].FirstOrDefault(x => x.Name_id == g_TraceSetData.IOTraceData[1].SelectTraceVal.Name_id);
			IO2Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.IOTraceData[1].LineBrush.ToString()));

			//Get IO 3
			IO3Item = IOComboInfo[2].FirstOrDefault(x => x.Name_id == g_TraceSetData.IOTraceData[2].SelectTraceVal.Name_id);
			IO3Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.IOTraceData[2].LineBrush.ToString()));

			// 4 waveforms at the same time
			if (g_TraceSetData.IOTraceData.Count > 3)
			{
				IO4Item = IOComboInfo[3].FirstOrDefault(x => x.Name_id == g_TraceSetData.IOTraceData[3].SelectTraceVal.Name_id);
				IO4Color = SelectBrushes.FirstOrDefault(x => x.ToString().Equals(g_TraceSetData.IOTraceData[3].LineBrush.ToString()));
			}
			// 3 waveforms at the same time
			else
			{
				// As with analog channel 4, a three-channel setting selects the 32767 entry and
				// leaves IO4Color unchanged.
				IO4Item = IOComboInfo[3].FirstOrDefault(x => x.Name_id == 32767u);
			}

			// Set data for trigger condition.
			SelectComboTriggerCondi = TriggerCondiComboInfo.FirstOrDefault(x => x.Val == (UInt16)g_TraceSetData.TriggerCondition);

			// If condition A exists.
			if (g_TraceSetData.TriggerA.Prm != null)
			{
				// Set target of condition A.
				TriggerTargetAItem = TriggerTargetComboInfo.FirstOrDefault(x => x.PrmType.Equals(g_TraceSetData.TriggerA.Prm.PrmType) && x.Name_id == g_TraceSetData.TriggerA.Prm.Id);

				// Set axis of condition A.
				SelectComboTargetAxisA = TargetAxisListInfo.FirstOrDefault(x => x.Val == g_TraceSetData.TriggerA.Axis.AxisNo);

				// Set level of condition A.
				TriALvVal = g_TraceSetData.TriggerA.Level;

				// Set detail of condition A.
				SelectComboTriggerTypeA = TriggerTypeAComboInfo.FirstOrDefault(x => x.Val == (Int32)g_TraceSetData.TriggerA.EdgeType);
			}
			// If condition A does not exist.
			else
			{
				// Set target of condition A.
				TriggerTargetAItem = TriggerTargetComboInfo[0];

				// Set axis of condition A.
				SelectComboTargetAxisA = TargetAxisListInfo[0];

				// Set level of condition A.
				TriALvVal = 0;

				// Set detail of condition A.
				SelectComboTriggerTypeA = TriggerTypeAComboInfo[0];
			}

			// If condition B exists.
			if (g_TraceSetData.TriggerB.Prm != null)
			{
				// Set target of condition B.
				TriggerTargetBItem = TriggerTargetComboInfo.FirstOrDefault(x => x.PrmType.Equals(g_TraceSetData.TriggerB.Prm.PrmType) && x.Name_id == g_TraceSetData.TriggerB.Prm.Id);

				// Set axis of condition B.
				SelectComboTargetAxisB = TargetAxisListInfo.FirstOrDefault(x => x.Val == g_TraceSetData.TriggerB.Axis.AxisNo);

				// Set level of condition B.
				TriBLvVal = g_TraceSetData.TriggerB.Level;

				// Set detail of condition B.
				SelectComboTriggerTypeB = TriggerTypeBComboInfo.FirstOrDefault(x => x.Val == (Int32)g_TraceSetData.TriggerB.EdgeType);
			}
			// If condition B does not exist.
			else
			{
				// Set target of condition B.
				TriggerTargetBItem = TriggerTargetComboInfo[0];

				// Set axis of condition B.
				SelectComboTargetAxisB = TargetAxisListInfo[0];

				// Set level of condition B.
				TriBLvVal = 0;

				// Set detail of condition B.
				SelectComboTriggerTypeB = TriggerTypeBComboInfo[0];
			}

			//Get option data
			if (g_TraceSetData.DataOption.optionId.Equals(TraceOption.DEF_TRC_OPTION_NONE))
			{
				//If the option is "None": no option
				IsOptionChecked = false;
			}
			else
			{
				// SelectComboOption is set only on this path, so a None option keeps whatever
				// option was selected before.
				IsOptionChecked = true;

				//Select the opion in the setting data
				SelectComboOption = OptionComboInfo.FirstOrDefault(x => x.Val == (UInt16)g_TraceSetData.DataOption.optionId);
			}

			Result = true;
			return Result;
		}

		/// <summary>
		/// Set Analog data
		/// </summary>
		bool SetAnalogData(ItemTraceSetting setting)
		{
			bool Result = false;

			ItemTraceSetInfoE setData = null;

			// Channels 1 to 3 always exist in the setting, so each one updates its existing entry
			// in place.
			for (int i = 0; i < 3; ++i)
			{
				var prev_AnalogData = setting.AnalogTraceData[i];
				// The fallback comes from this channel's own DataItem list and is null if that
				// list has no 32767 entry.
				var prev_ComboToSave = prev_AnalogData.DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				setData = null;
				Brush lineBrush = null;
				switch (i)
				{
					case 0:
						setData = Analog1Item;
						lineBrush = Analog1Color;
						break;
					case 1:
						setData = Analog2Item;
						lineBrush = Analog2Color;
						break;
					case 2:
						setData = Analog3Item;
						lineBrush = Analog3Color;
						break;
				}

				// A null selection, or an item that is not in this channel's list by EqualsPrmID,
				// is replaced by the fallback before anything is written.
				if (!prev_AnalogData.DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}

				prev_AnalogData.DataName = setData.DataName;
				// DataNo is the 1-based channel number as text: i = 0 gives "1".
				prev_AnalogData.DataNo = (i + 1).ToString();
				prev_AnalogData.DataUnit = setData.UnitName;
				prev_AnalogData.LineBrush = lineBrush;
				prev_AnalogData.SelectTraceVal = setData;

				// The id sent depends on the item's precision: Normal gives Id_Normal, and any
				// other value gives Id_High. It is then narrowed to ushort.
				var result_id = setData.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? setData.Id_Normal : setData.Id_High;
				// TargetParamInfo is only appended to here, so its entries follow channel order 1,
				// 2, 3 and then 4.
				setting.TargetParamInfo.Add(new TraceDataPrm()
				{
					Id = (ushort)result_id,
					Name = setData.DataName,
					Unit = setData.UnitName,
					ItemColor = lineBrush,
					PrmType = setData.PrmType,
				});
			}

			setData = Analog4Item;
			// A setting with exactly four analog entries has its fourth entry updated; any other
			// count leads to a new fourth entry being added.
			if (setting.AnalogTraceData.Count == 4)
			{
				var prev_AnalogData = setting.AnalogTraceData[3];
				var prev_ComboToSave = prev_AnalogData.DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				if (!prev_AnalogData.DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}

				prev_AnalogData.DataName = setData.DataName;
				prev_AnalogData.DataNo = "4";
				prev_AnalogData.DataUnit = setData.UnitName;
				prev_AnalogData.LineBrush = Analog4Color;
				prev_AnalogData.SelectTraceVal = setData;
			}
			else
			{
				// The new fourth channel is checked against channel 3's list and takes the same
				// list reference as its DataItem, so both channels offer the same items.
				var prev_ComboToSave = setting.AnalogTraceData[2].DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				var add_AnalogData = new ItemTraceData();
				if (!setting.AnalogTraceData[2].DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}
				add_AnalogData.DataName = setData.DataName;
				add_AnalogData.DataNo = "4";
				add_AnalogData.DataUnit = setData.UnitName;
				add_AnalogData.LineBrush = Analog4Color;
				add_AnalogData.SelectTraceVal = setData;
				add_AnalogData.DataItem = setting.AnalogTraceData[2].DataItem;
				setting.AnalogTraceData.Add(add_AnalogData);
			}

			// setData here is the channel 4 value after any fallback from either branch above.
			var result_id2 = setData.CanSelectPrecision.Equals(TraceDataDataLength.Normal) ? setData.Id_Normal : setData.Id_High;
			setting.TargetParamInfo.Add(new TraceDataPrm()
			{
				Id = (ushort)result_id2,
				Name = setData.DataName,
				Unit = setData.UnitName,
				ItemColor = Analog4Color,
				PrmType = setData.PrmType
			});

			Result = true;
			return Result;
		}

		/// <summary>
		/// Set IO data
		/// </summary>
		bool SetIOData(ItemTraceSetting setting)
		{
			bool Result = false;

			ItemTraceSetInfoE setData = null;

			for (int i = 0; i < 3; ++i)
			{
				// IO channels 1 to 3 are updated in place just like the analog ones, but no unit
				// is written.
				var prev_IOData = setting.IOTraceData[i];
				var prev_ComboToSave = prev_IOData.DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				setData = null;
				Brush lineBrush = null;
				switch (i)
				{
					case 0:
						setData = IO1Item;
						lineBrush = IO1Color;
						break;
					case 1:
						setData = IO2Item;
						lineBrush = IO2Color;
						break;
					case 2:
						setData = IO3Item;
						lineBrush = IO3Color;
						break;
				}

				// Any selection missing from this IO channel's list by EqualsPrmID is replaced by
				// that list's 32767 entry.
				if (!prev_IOData.DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}

				prev_IOData.DataName = setData.DataName;
				prev_IOData.DataNo = (i + 1).ToString();
				prev_IOData.LineBrush = lineBrush;
				prev_IOData.SelectTraceVal = setData;

				// Unlike the analog parameters, the IO id is the item's Name_id with no precision
				// choice, and no Unit is set.
				setting.TargetParamInfo.Add(new TraceDataPrm()
				{
					Id = (ushort)setData.Name_id,
					Name = setData.DataName,
					ItemColor = lineBrush,
					PrmType = setData.PrmType
				});
			}

			setData = IO4Item;
			// A count of exactly four updates the existing fourth IO entry; otherwise a fourth
			// entry is added that shares channel 3's item list.
			if (setting.IOTraceData.Count == 4)
			{
				var prev_IOData = setting.IOTraceData[3];
				var prev_ComboToSave = prev_IOData.DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				if (!prev_IOData.DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}

				prev_IOData.DataName = setData.DataName;
				prev_IOData.DataNo = "4";
				prev_IOData.LineBrush = IO4Color;
				prev_IOData.SelectTraceVal = setData;
			}
			else
			{
				var prev_ComboToSave = setting.IOTraceData[2].DataItem.FirstOrDefault(x => x.Name_id == 32767u);
				var add_IOData = new ItemTraceData();
				if (!setting.IOTraceData[2].DataItem.Exists(x => x.EqualsPrmID(setData)))
				{
					setData = prev_ComboToSave;
				}
				add_IOData.DataName = setData.DataName;
				add_IOData.DataNo = "4";
				add_IOData.LineBrush = IO4Color;
				add_IOData.SelectTraceVal = setData;
				add_IOData.DataItem = setting.IOTraceData[2].DataItem;
				setting.IOTraceData.Add(add_IOData);
			}
			// This last parameter uses the channel 4 selection after fallback, so TargetParamInfo
			// gains four IO entries in channel order.
			setting.TargetParamInfo.Add(new TraceDataPrm()
			{
				Id = (ushort)setData.Name_id,
				Name = setData.DataName,
				ItemColor = IO4Color,
				PrmType = setData.PrmType
			});

			Result = true;
			return Result;
		}
	}
}

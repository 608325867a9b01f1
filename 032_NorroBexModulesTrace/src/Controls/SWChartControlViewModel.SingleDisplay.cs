/*
 * Builds and updates the servo trace chart for one base file, and removes overlay files from it.
 * SetSingleDispData clears the chart's series and rebuilds them from the base data's display file.
 * It adds one series per measured axis for each valid analog trace and each valid I/O trace, all
 * sharing a time axis built from the sample count. It then sets the X and Y ranges, cursors,
 * trigger and zero marks. RemoveOverlayData drops one overlay item; if the dropped item was the
 * reference, the next item takes its place and the overlay display is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using C1.WPF.C1Chart;
using C1.WPF.C1Chart.Imaging;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Win32;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Properties;

namespace NorroBex.Modules.Trace.Controls
{
	public partial class SWChartControlViewModel : BindableBase, IDisposable
	{
		/// <summary>
		/// Items missing from m_OverlayItem are ignored. Removing the first item while others
		/// remain hands the reference role to the new first item and redraws. In every other case,
		/// including a lone first item, only the series tagged with that item are removed.
		/// </summary>
		public void RemoveOverlayData(SWHistoryItem item)
		{
			int index = m_OverlayItem.IndexOf(item);

			if (index < 0)
			{
				return;
			}

			if (index == 0 && m_OverlayItem.Count > 1)
			{
				m_OverlayItem.Remove(item);
				item.IsReferenceData = false;

				// After the removal the old second item sits at index 0. Its file data becomes the
				// base display data, so SetOverlayDispData rebuilds the chart around it.
				SWHistoryItem swItem = m_OverlayItem[0];
				swItem.IsReferenceData = true;
				m_SwServoInfo.BaseData.DispFileData = swItem.FileData;

				if (m_OverlayItem.Count > 0)
				{
					SetOverlayDispData();
				}
			}
			else
			{
				if (m_Chart.Data.Children != null)
				{
					// Series are matched by the history item stored in their
					// AxisDataConnectionInfo tag. Series with any other tag, such as the hidden
					// placeholder series, are left alone.
					List<DataSeries> deleteSeries = m_Chart.Data.Children.Where(x => x.Tag is AxisDataConnectionInfo && ((AxisDataConnectionInfo)x.Tag).HistoryItem == item).ToList();
					foreach (DataSeries series in deleteSeries)
					{
						m_Chart.Data.Children.Remove(series);
					}
				}

				m_OverlayItem.Remove(item);
			}
		}

		/// <summary>
		/// Sets Single DispData
		/// </summary>
		/// <returns></returns>
		public bool SetSingleDispData()
		{
			bool blnRtn = false;
			// Incremented once for each series across both the analog and the I/O loops, so keys
			// are unique within one rebuild and start at 0.
			uint connectKey = 0;

			AxisDataConnectionInfo axisInfo = null;

			InitChart();

			if (m_Chart != null)
			{
				// Stays true only when the chart had no series collection yet. It is later passed
				// to SetInitFileCursorPosition, which can then tell a first display from a
				// rebuild.
				bool isInitial = true;
				try
				{
					m_Chart.BeginUpdate();

					if (m_Chart.Data.Children != null)
					{
						m_Chart.Data.Children.Clear();
						isInitial = false;
					}

					MaTraceFileData fileData = m_SwServoInfo.BaseData.DispFileData;
					MaTraceFileDataEx fileDataEx = m_SwServoInfo.BaseData.ExData;

					if (fileData.DataLength == 2)
					{
						m_HighPrecisionFlg = true;
					}
					else
					{
						m_HighPrecisionFlg = false;
					}

					List<double> graphData = new List<double>();

					for (int i = 0; i < fileData.DataSize; i++)
					{
						// Time in seconds for sample i: i × SamplingCycle × SettingCycle / 1000.
						// For example, with a SamplingCycle of 2, a SettingCycle of 1 and i = 500,
						// the time is 1.0. This one list is shared as the X source of every
						// series.
						graphData.Add(((double)i * fileData.SamplingCycle * fileData.SettingCycle) / 1000.0);
					}

					int anlgCnt = fileData.DataTrace.Count();
					for (int anlgSelectNo = 0; anlgSelectNo < anlgCnt; anlgSelectNo++)
					{
						MaTraceItem maTrace = fileData.DataTrace[anlgSelectNo];
						// The title, Y axis and offset slider lists are indexed by trace slot.
						// They must hold at least as many entries as DataTrace.
						TextBlock controlTitle = m_ListAnlgTitle[anlgSelectNo];
						Axis controlAxisY = m_ListAxisY[anlgSelectNo];
						// An Id of 32767 is handled the same as a null entry. The slot's title is
						// marked invalid and its axis is disabled with a fixed range from -5 to 5,
						// and no series is added.
						if (maTrace == null || maTrace.Id == 32767)
						{
							controlTitle.Text = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), anlgSelectNo + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));
							controlAxisY.Min = -5;
							controlAxisY.Max = 5;
							controlAxisY.MajorUnit = 1.0;
							controlAxisY.IsEnabled = false;
							controlAxisY.MinScale = 1;
						}
						else
						{
							controlAxisY.IsEnabled = true;
							m_ListOffsetSlider[anlgSelectNo].IsEnabled = true;
							controlTitle.Text = string.Format(
								_resourceService.GetResourceString(_resxName,
									"SW_CHART_YTITLE_FORMAT_ANLG"), anlgSelectNo + 1, maTrace.Name + maTrace.Unit);

							CDCursorList[anlgSelectNo].CursorCDUnit = maTrace.Unit;

							controlAxisY.Foreground = ConvertSolidColorBrushFromInt(maTrace.ItemColor);

							var axisNo = 0;
							foreach (MaMeasureAxisItem axis in fileData.MeasureAxes)
							{
								string axisName = axis.DataNo.ToString();

								// The axis label comes from the matching servo info's axis_str
								// when one exists. Otherwise it falls back to the axis DataNo as
								// text.
								MaTraceServoInfo serboInfo = fileData.ServoInfo.FirstOrDefault(
									x => x.axis == axis.No);

								if (serboInfo != null)
								{
									axisName = serboInfo.axis_str;
								}

								axisInfo = new AxisDataConnectionInfo()
								{
									ConnectKey = connectKey++,
									DispNm = axisName,
									AxisNm = axisName,
									AxisDataNo = axis.DataNo,
									HistoryItem = m_SwServoInfo.BaseHistoryItem
								};

								SWXYDataSeries analog = new SWXYDataSeries();
								analog.ConnectionStrokeThickness = 1.5;

								if (m_SwServoInfo.BaseHistoryItem != null)
								{
									analog.ParentNm = m_SwServoInfo.BaseHistoryItem.ItemName;
								}
								else
								{
									analog.ParentNm = m_SwServoInfo.ServoName;
								}

								analog.Tag = axisInfo;
								analog.ChartType = ChartType.XYPlot;
								analog.XValuesSource = graphData;
								// Both sources use the same PlotY array here. Analog values are
								// not offset, unlike the I/O series below.
								analog.OriginValuesSource = maTrace.PlotY[axis.No];
								analog.ValuesSource = maTrace.PlotY[axis.No];
								analog.AxisY = controlAxisY.Name;

								if (fileDataEx != null)
								{
									Binding isActiveData1 = new System.Windows.Data.Binding("DataVisibility");
									// This two-way binding ties the series' visibility to the
									// extended data's per-slot, per-axis flag, so hiding a series
									// in the chart updates the stored flag too. IsShow is set once
									// from that flag's current value.
									isActiveData1.Source = fileDataEx.AxisDataVisibleAnalog[anlgSelectNo][axis.No];
									isActiveData1.Mode = BindingMode.TwoWay;
									analog.SetBinding(DataSeries.VisibilityProperty, isActiveData1);
									if (fileDataEx.AxisDataVisibleAnalog[anlgSelectNo][axis.No].DataVisibility.Equals(Visibility.Visible))
									{
										analog.IsShow = true;
									}
									else
									{
										analog.IsShow = false;
									}
								}

								Binding color = new System.Windows.Data.Binding("Foreground");
								color.Source = controlAxisY;
								color.Mode = System.Windows.Data.BindingMode.TwoWay;
								// Binding the stroke to the Y axis Foreground means every series
								// on an axis takes the trace's item color. A later color change on
								// the axis recolors them all.
								analog.SetBinding(DataSeries.ConnectionStrokeProperty, color);

								m_Chart.Data.Children.Add(analog);
								axisNo++;
							}
						}
					}

					// I/O
					int iocnt = fileData.IOTrace.Count();
					// I/O traces are built the same way as analog traces. They differ in using a
					// scatter plot, a fixed "I/O" title format, a disabled range of -10 to 10, and
					// offset values.
					for (int ioSelectNo = 0; ioSelectNo < iocnt; ioSelectNo++)
					{
						MaTraceItem maTrace = fileData.IOTrace[ioSelectNo];
						TextBlock controlTitle = m_ListIOName[ioSelectNo];
						Axis controlAxisY = m_ListIOY[ioSelectNo];
						if (maTrace == null || maTrace.Id == 32767)
						{
							controlTitle.Text = string.Format("I/O{0}: {1}", ioSelectNo + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));
							controlAxisY.Min = -10;
							controlAxisY.Max = 10;
							controlAxisY.IsEnabled = false;
							controlAxisY.MinScale = 1;
						}
						else
						{
							controlAxisY.IsEnabled = true;
							controlTitle.Text = string.Format("I/O{0}: {1}", ioSelectNo + 1, maTrace.Name);
							controlAxisY.Foreground = ConvertSolidColorBrushFromInt(maTrace.ItemColor);

							var axisNo = 0;

							foreach (MaMeasureAxisItem axis in fileData.MeasureAxes)
							{
								string axisName = axis.DataNo.ToString();

								MaTraceServoInfo serboInfo = fileData.ServoInfo.FirstOrDefault(
									x => x.axis == axis.No);

								if (serboInfo != null)
								{
									axisName = serboInfo.axis_str;
								}

								axisInfo = new AxisDataConnectionInfo()
								{
									ConnectKey = connectKey++,
									DispNm = axisName,
									AxisNm = axisName,
									AxisDataNo = axis.DataNo,
									HistoryItem = m_SwServoInfo.BaseHistoryItem
								};

								SWXYDataSeries analog = new SWXYDataSeries();
								analog.ConnectionStrokeThickness = 1.5;

								if (m_SwServoInfo.BaseHistoryItem != null)
								{
									analog.ParentNm = m_SwServoInfo.BaseHistoryItem.ItemName;
								}
								else
								{
									analog.ParentNm = m_SwServoInfo.ServoName;
								}

								analog.Tag = axisInfo;
								analog.ChartType = ChartType.Scatter;
								analog.XValuesSource = graphData;

								analog.OriginValuesSource = maTrace.PlotY[axis.No];
								// OriginValuesSource keeps the raw samples, while the plotted
								// values are shifted by AddIOOffset using the slot's GDataintDummy
								// entry and slot index.
								analog.ValuesSource = AddIOOffset(maTrace.PlotY[axis.No], fileData.GDataintDummy[ioSelectNo], ioSelectNo);
								analog.AxisY = controlAxisY.Name;

								if (fileDataEx != null)
								{
									Binding isActiveData1 = new System.Windows.Data.Binding("DataVisibility");
									isActiveData1.Source = fileDataEx.AxisDataVisibleIO[ioSelectNo][axis.No];
									isActiveData1.Mode = BindingMode.TwoWay;
									analog.SetBinding(DataSeries.VisibilityProperty, isActiveData1);
									if (fileDataEx.AxisDataVisibleIO[ioSelectNo][axis.No].DataVisibility.Equals(Visibility.Visible))
									{
										analog.IsShow = true;
									}
									else
									{
										analog.IsShow = false;
									}
								}

								Binding color = new System.Windows.Data.Binding("Foreground");
								color.Source = controlAxisY;
								color.Mode = System.Windows.Data.BindingMode.TwoWay;
								analog.SetBinding(DataSeries.ConnectionStrokeProperty, color);

								m_Chart.Data.Children.Add(analog);
								axisNo++;
							}
						}
					}

					//m_ListAxisY[0]のTagの値が-1で、IsVisible可視状態になる場合にかけて
					//widthがまれに0になるので、dataseriesを追加します
					DataSeries tempSeries = new DataSeries();
					// The collapsed series holds the double extremes and is never matched by
					// RemoveOverlayData's tag filter.
					tempSeries.ValuesSource = new List<double>() { double.MaxValue, double.MinValue };
					tempSeries.Visibility = System.Windows.Visibility.Collapsed;
					m_Chart.Data.Children.Add(tempSeries);

					// The X axis ends at the full trace duration, SamplingCount × SamplingCycle ×
					// SettingCycle / 1000. For example, 1000 samples at cycles 2 and 1 give 2
					// seconds.
					m_BaseX.Max = ((double)fileData.SamplingCycle * fileData.SettingCycle * fileData.SamplingCount) / 1000.0;
					int refPoint = (int)fileData.SamplingCount / SWChartControlViewModel.REF_POINT;
					// refCycle is the duration of SamplingCount rounded down to a whole multiple
					// of REF_POINT. The major X tick is a fifth of it and the minor tick half of
					// that. m_BackupXUnit keeps the major unit for later restoring.
					double refCycle = fileData.SamplingCycle * fileData.SettingCycle * (refPoint * SWChartControlViewModel.REF_POINT) / 1000;
					m_BaseX.MajorUnit = refCycle / 5;
					m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;
					m_BackupXUnit = m_BaseX.MajorUnit;

					m_Chart.EndUpdate();
					CreateYRangeData();

					double dval = fileData.ComboBaseVal;

					if (!m_SwServoInfo.DispCategoly.Equals(DispDataType.FILE_VIEW))
					{
						if (m_SwServoInfo.BaseData.IsOnlineTraceData)
						{
							// For online trace data outside file view, a base value of 0 means
							// nothing was stored yet. The current X-range combo selection is used
							// instead and written back into the file data.
							if (dval == 0 && XRangeComboInfo.SelectVal != 0)
							{
								dval = XRangeComboInfo.SelectVal;
								fileData.ComboBaseVal = dval;
							}
						}
					}

					CreateXRangeData(false, dval, fileData.SamplingCount);

					for (int axisNo = 0; axisNo < m_ListAxisY.Count(); axisNo++)
					{
						Axis axis = m_ListAxisY[axisNo];

						// Only enabled axes with a range Tag are rescaled. Tags 0 to 3 select
						// ComboLeftVal1 to ComboLeftVal4; any other tag leaves val at 0.
						if (axis.Tag != null && axis.IsEnabled)
						{
							int rangeNo = (int)axis.Tag;
							double val = 0;
							switch (rangeNo)
							{
								case 0:
									val = fileData.ComboLeftVal1;
									break;
								case 1:
									val = fileData.ComboLeftVal2;
									break;
								case 2:
									val = fileData.ComboLeftVal3;
									break;
								case 3:
									val = fileData.ComboLeftVal4;
									break;
							}

							SetRangeY(axis, rangeNo, val, false);
						}
					}
					// When settings have changed, the current slider base positions and range
					// combo selections are written back. Slider positions go to the base display
					// data, or to the base history item's file data when that is missing. Combo
					// values go to fileData.
					if (m_SwServoInfo.IsSettingChange)
					{
						MaTraceFileData baseDispData = null;
						if (m_SwServoInfo.BaseData != null && m_SwServoInfo.BaseData.DispFileData != null)
						{
							baseDispData = m_SwServoInfo.BaseData.DispFileData;
						}
						else if (m_SwServoInfo.BaseHistoryItem != null)
						{
							baseDispData = m_SwServoInfo.BaseHistoryItem.FileData;
						}

						if (baseDispData != null)
						{
							// Only the first four entries map to ComboLeftVal fields; further
							// entries update only the slider positions.
							for (int i = 0; i < AxisMajorUnit.Count(); i++)
							{
								baseDispData.GDataSliderLeftPos[i] = (int)(AxisMajorUnit[i].BasePosition);
								switch (i)
								{
									case 0:
										fileData.ComboLeftVal1 = RangeComboInfo[i].SelectVal;
										break;
									case 1:
										fileData.ComboLeftVal2 = RangeComboInfo[i].SelectVal;
										break;
									case 2:
										fileData.ComboLeftVal3 = RangeComboInfo[i].SelectVal;
										break;
									case 3:
										fileData.ComboLeftVal4 = RangeComboInfo[i].SelectVal;
										break;
								}
							}
						}
					}

					DispTriggerInfo(fileData);

					IsEnabledZoom = true;
					IsEnabledCursor = true;
					IsEnabledDispAxis = true;

					SetInitFileCursorColor(fileData);

					if (!m_SwServoInfo.DispCategoly.Equals(DispDataType.FILE_VIEW))
					{
						// In file view, cursor positions are not reset; only their colors are
						// applied above.
						SetInitFileCursorPosition(fileData, isInitial);
					}

					SetPriTriMark(fileData.PriTrigger, fileData.SamplingCount, (ushort)(fileData.SamplingCycle * fileData.SettingCycle));

					InitZeroMark(fileData);
					CreateDispAxisList(null);
					UpdataDispAxis();

				}
				finally
				{
					// Runs on every exit, including when a step above throws, so the chart is not
					// left in update mode.
					m_Chart.EndUpdate();
				}

				blnRtn = true;
			}

			return blnRtn;
		}
	}
}

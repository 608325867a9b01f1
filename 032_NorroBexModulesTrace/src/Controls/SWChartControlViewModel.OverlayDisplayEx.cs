/*
 * Builds the waveform chart for a base trace file and for any files overlaid on it. The base
 * (index 0) resets the chart and sets up the analog and I/O axes, X scale, range choices, trigger
 * marks and cursors. Each later overlay only adds series, matched by channel Id onto the base
 * file's axes. Every series carries an AxisDataConnectionInfo tag whose ConnectKey keeps rising
 * across overlays, and keeps its unshifted data in OriginValuesSource so RestoreFilePosi can
 * re-apply I/O offsets. Cursor colours and positions saved in a trace file are restored within the
 * current axis limits or fall back to defaults, and the base must be shown before any overlay.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using System.Data;
using System.Diagnostics;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Trace.Controls
{
	/// <summary>
	/// 波形グラフ制御用機能クラス
	/// </summary>
	public partial class SWChartControlViewModel : BindableBase, IDisposable
	{
		/// <summary>
		/// 値域情報を作成する
		/// </summary>
		private void CreateYRangeData()
		{
			// Four combo infos, each to be filled with the same list of Y units.
			List<ItemSWRangeComboInfo> ListYRange = new List<ItemSWRangeComboInfo>()
			{
				new ItemSWRangeComboInfo(),
				new ItemSWRangeComboInfo(),
				new ItemSWRangeComboInfo(),
				new ItemSWRangeComboInfo()
			};

			// Returns without rebuilding when RangeComboInfo exists and its Count is greater than
			// m_YUnit.Length in high-precision mode, or equal to it otherwise; the list is
			// replaced only when neither holds.
			if ((this.RangeComboInfo != null && this.m_HighPrecisionFlg && this.RangeComboInfo.Count > this.m_YUnit.Length) || (this.RangeComboInfo != null && !this.m_HighPrecisionFlg && this.RangeComboInfo.Count == this.m_YUnit.Length))
			{
				return;
			}

			// ToList gives a separate list, so the inserts leave m_YUnit unchanged; inserting at 0
			// twice puts 0.01 before 0.1, so high-precision lists start 0.01, 0.1, then the normal
			// units.
			List<double> addUnit = this.m_YUnit.ToList();
			if (this.m_HighPrecisionFlg)
			{
				addUnit.Insert(0, 0.1d);
				addUnit.Insert(0, 0.01d);
			}
			foreach (ItemSWRangeComboInfo combo in ListYRange)
			{
				foreach (double dUnit in addUnit)
				{
					combo.ListSource.Add(new ItemSWCombo() { Disp = dUnit.ToString(), Val = dUnit });
				}
				// The default stays m_YUnit[0] even in high-precision mode, so the two finer units
				// are offered but not preselected.
				combo.SelectVal = this.m_YUnit[0];
			}
			this.RangeComboInfo = ListYRange;
		}
		/// <summary>
		/// X軸値域情報を作成する
		/// </summary>
		private void CreateXRangeData(bool bInit = true,double dRange = 0,uint dataSize = 0)
		{
			ItemSWRangeComboInfo ListXRange = new ItemSWRangeComboInfo();
			// FULL with value 0 is always the first entry, and 0 is also the fallback selection
			// below.
			ListXRange.ListSource.Add(new ItemSWCombo() { Disp = "FULL", Val = 0d });

			// On initialisation, or without a base X axis, FULL is the only choice.
			if (!bInit && this.m_BaseX != null)
			{
				// double.Equals treats NaN as equal to NaN (unlike ==), so this really excludes an
				// unset Max.
				if (!this.m_BaseX.Max.Equals(Double.NaN))
				{
					foreach (double dUnit in this.m_XUnit)
					{
						// Each entry scales DBOW, the time covered by the largest whole multiple
						// of REF_POINT samples, by one unit of m_XUnit; e.g. if REF_POINT were
						// 500, dataSize 1200 and Max 12 give refcnt 2 and DBOW 12/1200*1000 = 10,
						// so a unit of 0.5 yields "5.000".
						int refcnt = (int)dataSize / (REF_POINT);					// 500点で何回分のサンプルカウント数になるか
						double DBOW = this.m_BaseX.Max / dataSize * refcnt * REF_POINT;	// ミリ秒に換算して、基準ポイントの何倍分の時間幅かを求める

						ListXRange.ListSource.Add(new ItemSWCombo() { Disp = ((DBOW* dUnit).ToString("0.000")), Val = (DBOW * dUnit) });
					}

				}
			}
			double dSetVal = 0;
			if (dRange != 0)
			{
				// Exact double comparison; a requested range that is not among the computed
				// entries falls back to FULL (0).
				var value = ListXRange.ListSource.Where(x => x.Val == dRange).FirstOrDefault();
				if(value != null)
				{
					dSetVal = dRange;
				}
			}
			ListXRange.SelectVal = dSetVal;
			this.XRangeComboInfo = ListXRange;
		}

		#region SetOverlayDispDataEx
		/// <summary>
		/// オーバーレイ情報表示メソッド
		/// </summary>
		/// <param name="iDataNo"></param>
		/// <returns></returns>
		public bool SetOverlayDispDataEx(int iDataNo)
		{
			bool bRet = false;
			// seqNo is the ConnectKey for the next series; pri, sci and per are filled only from
			// the base data, so overlays pass zeros to SetPriTriMark.
			uint seqNo = 0;
			ushort pri = 0;
			uint sci = 0;
			ushort per = 0;
			AxisDataConnectionInfo xi = null;

			#region グラフ初期化
			// Index 0 is the base data; InitChart runs even before m_Chart is checked for null.
			if (iDataNo == 0)
			{//オーバーレイの基準データは初期化する
				InitChart();
			}
			#endregion グラフ初期化

			if (this.m_Chart != null)
			{
				try
				{
					m_Chart.BeginUpdate();

					#region プロット領域のクリア
					// The base clears every series; an overlay continues ConnectKey numbering
					// after the highest tagged series so keys stay unique, which needs tagged base
					// series to exist, since Max throws on an empty sequence.
					if (iDataNo == 0 && m_Chart.Data.Children != null)
						m_Chart.Data.Children.Clear();
					else
					{
						seqNo = m_Chart.Data.Children.Where(x => x.Tag != null).
													  Max(x => (((AxisDataConnectionInfo)x.Tag).ConnectKey)) + 1;
					}
					#endregion

					double _MaxXValue = 0d;						//最大サンプリング時間
					List<double> xValuesSource = new List<double>();
					// 32767 marks an unused slot in both lists; slots are filled with channel Ids
					// so that IndexOf(Id) later finds the axis a trace belongs to.
					List<ushort> _BaseY = new List<ushort>() { 32767, 32767, 32767, 32767 };	//アナログデータ　CH=4
					List<ushort> _BaseY_DI = new List<ushort>() { 32767, 32767, 32767, 32767 };	//ON/OFFデータ　CH=4

					MaTraceFileData _mData = this.m_OverlayItem[iDataNo].FileData;

					#region 軸、サーボ表示系
					// An invisible series with no Tag is added whenever the chart is empty; having
					// no Tag keeps it out of the ConnectKey search above.
					if (m_Chart.Data.Children.Count == 0)
					{
						C1.WPF.C1Chart.DataSeries temp = new C1.WPF.C1Chart.DataSeries();
						temp.ValuesSource = new List<double>() { Double.MaxValue, Double.MinValue };
						temp.Visibility = Visibility.Collapsed;
						m_Chart.Data.Children.Add(temp);
					}
					#endregion サーボ表示系
                    
					if (iDataNo == 0)
					{
						// A DataLength of 2 selects high-precision mode, which CreateYRangeData
						// reads below, so this must be set first.
						if (_mData.DataLength == 2)
						{
							this.m_HighPrecisionFlg = true;
						}
						else
						{
							this.m_HighPrecisionFlg = false;
						}

						#region トリガ位置/パーセント等の退避
						pri = _mData.PriTrigger;
						sci = _mData.SamplingCount;
						// The product is cast to UInt16, so a value above 65535 wraps.
						per = (UInt16)((_mData.SamplingCycle * _mData.SettingCycle));
						#endregion トリガ位置/パーセント等の退避

						for (int iPNo = 0; iPNo < _mData.DataSize; iPNo++)
						{
							// Time of each point is index * SamplingCycle * SettingCycle / 1000;
							// e.g. cycles 2 and 1 put point 500 at 1.0.
							xValuesSource.Add(iPNo * (double)_mData.SamplingCycle * _mData.SettingCycle / 1000);
						}
						_MaxXValue = xValuesSource.Max();


						#region アナログ系
						for (int iNo = 0; iNo < _mData.DataTrace.Count(); iNo++)
						{
							MaTraceItem al = _mData.DataTrace[iNo];
							TextBlock ltext = this.m_ListAnlgTitle[iNo];
							Axis axisY = m_ListAxisY[iNo];

							#region 未使用
							// An unused channel gets a disabled axis and the invalid-status title,
							// and its slot stays 32767 so no trace maps to it.
							if ((al == null || al.Id == 32767))
							{
								ltext.Text = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), (iNo + 1).ToString(), _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));
								axisY.IsEnabled = false;
								axisY.MinScale = 1;
								continue;
							}
							#endregion 未使用

							axisY.IsEnabled = true;
							// Recording the Id in slot iNo lets the plot loop, and later overlays,
							// map traces with this Id onto this axis.
							_BaseY[iNo] = al.Id;

							string _AnlgTitle = "";
							_AnlgTitle = string.Format(
								_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"),
								(iNo + 1).ToString(),
								al.Name + al.Unit
								);

							ltext.Text = _AnlgTitle;

							// CDCursorList is indexed by the same slot as the analog axis.
							CDCursorList[iNo].CursorCDUnit = al.Unit;

							//色設定
							axisY.Foreground = ConvertSolidColorBrushFromInt(al.ItemColor);

							//Y軸変換
							axisY.DependentAxisConverter = new AxisConverter(y => ConvertAnalogAxisYValue(y, axisY));
						}
						#endregion アナログ系

						#region IO軸系
						for (int iIONo = 0; iIONo < _mData.IOTrace.Count(); iIONo++)
						{
							MaTraceItem io = _mData.IOTrace[iIONo];
							TextBlock ltext = this.m_ListIOName[iIONo];
							Axis axisIOY = this.m_ListIOY[iIONo];

							#region 未使用
							// An unused I/O channel is handled like an unused analog one: disabled
							// axis, invalid title, slot left at 32767.
							if ((io == null || io.Id == 32767))
							{
								ltext.Text = string.Format("I/O{0}: {1}", (iIONo + 1).ToString(), this._resourceService.GetResourceString(this._resxName, "CHART_STATUS_INVALID"));
								axisIOY.IsEnabled = false;
								axisIOY.MinScale = 1;
								continue;
							}
							#endregion 未使用

							axisIOY.IsEnabled = true;
							_BaseY_DI[iIONo] = io.Id;

							ltext.Text = string.Format("I/O{0}: {1}", (iIONo + 1).ToString(), io.Name);

							//色設定
							axisIOY.Foreground = ConvertSolidColorBrushFromInt(io.ItemColor);
						}
						#endregion IO軸系
						#region X軸Graph系

						// The division is done in double, so the quotient is not truncated.
						m_BaseX.Max = (double)_mData.SamplingCycle * _mData.SettingCycle * _mData.SamplingCount / 1000d;
						int iRefCnt = (int)_mData.SamplingCount / (REF_POINT);					// 500点で何回分のサンプルカウント数になるか
						double DBOW = (_mData.SamplingCycle * _mData.SettingCycle) * (iRefCnt * REF_POINT) / 1000;	// ミリ秒に換算して、基準ポイントの何倍分の時間幅かを求める
						// The major grid is a fifth of the span covering whole REF_POINT blocks
						// and the minor grid half of that; the major value is saved in
						// m_BackupXUnit.
						m_BaseX.MajorUnit = DBOW / 5;
						m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2;

						m_BackupXUnit = m_BaseX.MajorUnit;// 退避

						#endregion X軸Graph系
						#region 値域Y設定
						// Must follow the m_HighPrecisionFlg assignment above, which decides
						// whether the finer units are added.
						CreateYRangeData();
						#endregion 値域Y設定
						#region 値域X設定
						// Must follow the m_BaseX.Max assignment, because the X range entries are
						// derived from it; SamplingCount serves as dataSize.
						CreateXRangeData(false,0, _mData.SamplingCount);
						#endregion 値域X設定

						DispTriggerInfo(_mData);

						#region カーソル初期化

						SetInitFileCursorColor(_mData);

						#endregion カーソル初期化

						InitZeroMark(_mData);

					}
					else
					{
						MaTraceFileData _bData = this.m_OverlayItem[0].FileData;
						
						#region 高精度切り替え対応
						// _MaxOver is the time of the base file's last point; overlay points past
						// it are dropped so the X axis doesn't widen, e.g. a 1001-point base with
						// cycle product 1 ends at 1.0, so an overlay with product 2 keeps points
						// 0–500 and stops at 501 (1.002).
						double _MaxOver = (_bData.DataSize - 1) * (double)_bData.SamplingCycle * _bData.SettingCycle / 1000;

						xValuesSource = new List<double>();
						for (int iPNo = 0; iPNo < _mData.DataSize; iPNo++)
						{
							double tPos = (double)iPNo *  _mData.SamplingCycle * _mData.SettingCycle / 1000;	//対象データの時間軸

							if (tPos > _MaxOver)	//横幅発生させない対策
							{
								break;
							}

							xValuesSource.Add(tPos);
						}
						#endregion
						// Slot Ids come from the base file, not the overlay, so an overlay channel
						// is drawn only on an axis whose base channel has the same Id.
						for (int iNo = 0; iNo < _bData.DataTrace.Count(); iNo++)
						{
							MaTraceItem al = _bData.DataTrace[iNo];
							if (al != null && al.Id != 32767)
							{
								_BaseY[iNo] = al.Id;
							}
						}
						for (int iNo = 0; iNo < _bData.IOTrace.Count(); iNo++)
						{
							MaTraceItem io = _bData.IOTrace[iNo];
							if (io != null && io.Id != 32767)
							{
								_BaseY_DI[iNo] = io.Id;
							}
						}
					}

					#region プロット生成

					for (int iNo = 0; iNo < _mData.DataTrace.Count(); iNo++)
					{
						MaTraceItem al = _mData.DataTrace[iNo];

						if (al != null && al.Id != 32767)
						{

							#region 表示の順序を探す。
							// An Id missing from the base slots gives -1 and the trace is skipped;
							// a duplicated Id maps to its first slot.
							int iChNo = _BaseY.IndexOf(al.Id);
							#endregion 表示の順序を探す。

							if (iChNo >= 0)
							{
								Axis axisY = this.m_ListAxisY[iChNo];


								// One series is created per measured axis of the file, all sharing
								// the same X values.
								foreach (MaMeasureAxisItem axis in _mData.MeasureAxes)
								{
									string title = axis.DataNo.ToString();
									// The title defaults to the axis DataNo and is replaced by
									// axis_str when servo info exists for axis.No.
									NorroBex.Modules.Trace.DataItem.MaTraceServoInfo wServoInfo = _mData.ServoInfo.FirstOrDefault(x => x.axis == axis.No);
									if (wServoInfo != null)
									{//後で書き換える
										title = wServoInfo.axis_str;
									}
									xi = new AxisDataConnectionInfo()
									{
										ConnectKey = seqNo++,
										DispNm = title,
										HistoryItem = this.m_OverlayItem[iDataNo],
										AxisNm = title,
										AxisDataNo = axis.DataNo
									};

									SWXYDataSeries s0 = new SWXYDataSeries();
									s0.ConnectionStrokeThickness = 1.5;
									s0.ParentNm = this.m_OverlayItem[iDataNo].Parent.HeadName + " [" + this.m_OverlayItem[iDataNo].ItemName + "]";
									s0.Tag = xi;
									s0.ChartType = ChartType.XY_Polyline;
									s0.XValuesSource = xValuesSource;
									// Analog series draw their data unshifted, so both sources get
									// the same list.
									s0.OriginValuesSource = al.PlotY[axis.No];
									s0.ValuesSource = al.PlotY[axis.No];
									s0.AxisY = axisY.Name;

									// Binding the stroke to the axis Foreground makes every file's
									// series on a channel follow that axis colour.
									Binding dataBind = new Binding("Foreground");
									dataBind.Source = axisY;
									dataBind.Mode = BindingMode.TwoWay;
									s0.SetBinding(C1.WPF.C1Chart.DataSeries.ConnectionStrokeProperty, dataBind);


									this.m_Chart.Data.Children.Add(s0);
								}
							}
						}
					}

					#region IO軸グラフ系
					for (int iIONo = 0; iIONo < _mData.IOTrace.Count(); iIONo++)
					{
						MaTraceItem io = _mData.IOTrace[iIONo];
						if (io != null && io.Id != 32767)
						{
							int iChNo = _BaseY_DI.IndexOf(io.Id);
							if (iChNo >= 0)
							{
								Axis axisIOY = this.m_ListIOY[iChNo];

								foreach (MaMeasureAxisItem axis in _mData.MeasureAxes)
								{
									string title = axis.DataNo.ToString();
									NorroBex.Modules.Trace.DataItem.MaTraceServoInfo wServoInfo = _mData.ServoInfo.FirstOrDefault(x => x.axis == axis.No);
									if (wServoInfo != null)
									{//後で書き換える
										title = wServoInfo.axis_str;
									}

									xi = new AxisDataConnectionInfo()
									{
										ConnectKey = seqNo++,
										DispNm = title,
										HistoryItem = this.m_OverlayItem[iDataNo],
										AxisNm = title,
										AxisDataNo = axis.DataNo
									};

									SWXYDataSeries s0 = new SWXYDataSeries();

									s0.ConnectionStrokeThickness = 1.5;

									s0.ParentNm = this.m_OverlayItem[iDataNo].Parent.HeadName + " [" + this.m_OverlayItem[iDataNo].ItemName + "]";

									s0.Tag = xi;
									// Step lines suit the on/off values of I/O data.
									s0.ChartType = ChartType.XY_Polyline_Step;
									s0.XValuesSource = xValuesSource;
									s0.OriginValuesSource = io.PlotY[axis.No];
									// OriginValuesSource keeps the unshifted data while the drawn
									// values get the channel's offset from AddIOOffset;
									// RestoreFilePosi rebuilds ValuesSource from
									// OriginValuesSource.
									s0.ValuesSource = AddIOOffset(io.PlotY[axis.No], this.IOZeroPosi[iChNo] - 1, iChNo);
									s0.AxisY = axisIOY.Name;

									Binding dataBind = new Binding("Foreground");
									dataBind.Source = axisIOY;
									dataBind.Mode = BindingMode.TwoWay;
									s0.SetBinding(C1.WPF.C1Chart.DataSeries.ConnectionStrokeProperty, dataBind);

									this.m_Chart.Data.Children.Add(s0);
								}
							}
						}
					}
					#endregion IO軸グラフ系
					#endregion プロット生成
					// Ending the update here lets the Y ranges below be set on the drawn plot; the
					// finally block calls EndUpdate again.
					this.m_Chart.EndUpdate();


					#region Y軸の初期レンジ設定
					// プロット領域が表示された後でY軸のレンジを設定する
					if (iDataNo == 0)
					{//オーバーレイの基準データは設定する
						// Only axes carrying a Tag get an initial range, and that Tag holds the
						// int position passed to SetRangeY.
						for (int iChNo = 0; iChNo < m_ListAxisY.Count(); iChNo++)
						{
							Axis axisY = m_ListAxisY[iChNo];
							if (axisY.Tag != null)
							{
								int iPos = (int)axisY.Tag;

								// グラフの表示位置には影響しないように無効で呼ぶ
								SetRangeY(axisY, iPos, 0d, false);
							}
						}
					}

					#endregion

					#region チャート表示設定
                    //ズーム無効解除
                    this.IsEnabledZoom = true;
                    //カーソル無効解除
                    this.IsEnabledCursor = true;
					// 軸表示OFF機能有効にする
					this.IsEnabledDispAxis = true;
                    #endregion
                    
					// Cursors 0 and 1 are vertical lines at 10% and 90% of the X span (NaN Y) and
					// 2 and 3 horizontal lines at 4 and -4 (NaN X); e.g. Max 10 puts them at 1 and
					// 9, and this runs for overlays too.
					m_CursolLine[0].DataPoint = new System.Windows.Point(m_BaseX.Max * 0.1, double.NaN);
					m_CursolLine[1].DataPoint = new System.Windows.Point(m_BaseX.Max * 0.9, double.NaN);
					m_CursolLine[2].DataPoint = new System.Windows.Point(double.NaN, 4);
					m_CursolLine[3].DataPoint = new System.Windows.Point(double.NaN, -4);

					SetPriTriMark(pri, sci, per);
					CreateDispAxisList(null);
					// Queued at Loaded priority so it runs after layout of the new series, putting
					// each major unit back at its BasePosition and refreshing the zero marks.
					m_Chart.Dispatcher.BeginInvoke(new System.Action(() =>
					{
						foreach (var mUnit in AxisMajorUnit)
						{
							mUnit.Position = mUnit.BasePosition;
						}
						UpdateZeroMarkPosi();
					}), System.Windows.Threading.DispatcherPriority.Loaded);
				}
				finally
				{
					//　描画終了および再描画
					m_Chart.EndUpdate();
				}
				// True only when m_Chart exists; an exception propagates after the finally block
				// runs.
				bRet = true;
			}
			return bRet;
		}
		#endregion SetOverlayDispDataEx
		/// <summary>
		/// カーソル色初期設定メソッド
		/// </summary>
		/// <param name="data"></param>
		private void SetInitFileCursorColor(MaTraceFileData data)
		{
			#region カーソル初期化

			// Colour 0 means none was saved; the saved colour is matched to an offered brush by
			// ToString text, since a new brush instance would not equal one in the list, and no
			// match leaves the colour unchanged.
			if (data.CursorA_Color != 0)
			{
				SolidColorBrush brushA = this.ListCursorInfo[0].SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(data.CursorA_Color).ToString()));
				if(brushA != null)
				{
					ListCursorInfo[0].Color = brushA;
				}
			}
			if (data.CursorB_Color != 0)
			{
				SolidColorBrush brushB = this.ListCursorInfo[1].SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(data.CursorB_Color).ToString()));

				if (brushB != null)
				{
					ListCursorInfo[1].Color = brushB;
				}
			}

			#region カーソル初期化（C/D）
			// Cursors C and D also ignore the value 16777215.
			if (data.CursorC_Color != 0 && data.CursorC_Color != 16777215)
			{
				SolidColorBrush brushC = this.ListCursorInfo[2].SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(data.CursorC_Color).ToString()));
				if (brushC != null)
				{
					ListCursorInfo[2].Color = brushC;
				}
			}
			if (data.CursorD_Color != 0 && data.CursorD_Color != 16777215)
			{
				SolidColorBrush brushD = this.ListCursorInfo[3].SelectBrushes.FirstOrDefault(x => x.ToString().Equals(ConvertSolidColorBrushFromInt(data.CursorD_Color).ToString()));
				if (brushD != null)
				{
					ListCursorInfo[3].Color = brushD;
				}
			}

			#endregion カーソル初期化（C/D）
			#endregion カーソル初期化

		}
		/// <summary>
		/// Restores time cursors 0/1 and measuring cursors 2/3 from GDataCursolPos, writing
		/// defaults or adopted positions back into data; a pair of zeros means no saved positions.
		/// </summary>
		private void SetInitFileCursorPosition(MaTraceFileData data, bool bInit)
		{
			#region カーソル初期化

			#region 時間軸カーソル系
			if (data.GDataCursolPos[0][0] == 0 && data.GDataCursolPos[0][1] == 0)
			{
				// On init or with cursors hidden the defaults are 10% and 90% of X max; otherwise
				// the current positions are kept, clamped to Max and stored.
				if (bInit || !m_IsCursolVis)
				{
					data.GDataCursolPos[0][0] = m_BaseX.Max * 0.1;
					data.GDataCursolPos[0][1] = m_BaseX.Max * 0.9;
					m_CursolLine[0].DataPoint = new System.Windows.Point(m_BaseX.Max * 0.1, double.NaN);
					m_CursolLine[1].DataPoint = new System.Windows.Point(m_BaseX.Max * 0.9, double.NaN);
				}
				else
				{
					data.GDataCursolPos[0][0] = m_CursolLine[0].DataPoint.X;
					data.GDataCursolPos[0][1] = m_CursolLine[1].DataPoint.X;

					if (m_CursolLine[0].DataPoint.X > m_BaseX.Max)
					{
						m_CursolLine[0].DataPoint = new System.Windows.Point(m_BaseX.Max, double.NaN);
						data.GDataCursolPos[0][0] = m_BaseX.Max;
					}
					if (m_CursolLine[1].DataPoint.X > m_BaseX.Max)
					{
						m_CursolLine[1].DataPoint = new System.Windows.Point(m_BaseX.Max, double.NaN);
						data.GDataCursolPos[0][1] = m_BaseX.Max;
					}
				}
			}
			else
			{
				// A saved position outside [Min, Max] is drawn at Max, but data keeps its saved
				// value.
				if (m_BaseX.Min <= data.GDataCursolPos[0][0] && data.GDataCursolPos[0][0] <= m_BaseX.Max)
				{
					m_CursolLine[0].DataPoint = new System.Windows.Point(data.GDataCursolPos[0][0], double.NaN);
				}
				else
				{
					m_CursolLine[0].DataPoint = new System.Windows.Point(m_BaseX.Max, double.NaN);
				}
				if (m_BaseX.Min <= data.GDataCursolPos[0][1] && data.GDataCursolPos[0][1] <= m_BaseX.Max)
				{
					m_CursolLine[1].DataPoint = new System.Windows.Point(data.GDataCursolPos[0][1], double.NaN);
				}
				else
				{
					m_CursolLine[1].DataPoint = new System.Windows.Point(m_BaseX.Max, double.NaN);
				}
			}
			#endregion 時間軸カーソル系
			#region CD測定用カーソル系
			if (data.GDataCursolPos[1][0] == 0 && data.GDataCursolPos[1][1] == 0)
			{
				// The non-short-circuit | evaluates both operands; a settings change or init
				// resets to 4 and -4, otherwise current positions are kept unless outside m_BaseY,
				// where they reset to defaults instead of being clamped.
				if (m_SwServoInfo.IsSettingChange | bInit)
				{
					data.GDataCursolPos[1][0] = 4;
					data.GDataCursolPos[1][1] = -4;
					m_CursolLine[2].DataPoint = new System.Windows.Point(double.NaN, 4);
					m_CursolLine[3].DataPoint = new System.Windows.Point(double.NaN, -4);
				}
				else
				{
					data.GDataCursolPos[1][0] = m_CursolLine[2].DataPoint.Y;
					data.GDataCursolPos[1][1] = m_CursolLine[3].DataPoint.Y;

					if (m_BaseY.Min > m_CursolLine[2].DataPoint.Y || m_CursolLine[2].DataPoint.Y > m_BaseY.Max)
					{
						m_CursolLine[2].DataPoint = new System.Windows.Point(double.NaN, 4);
						data.GDataCursolPos[1][0] = 4;
					}
					if (m_BaseY.Min > m_CursolLine[3].DataPoint.Y || m_CursolLine[3].DataPoint.Y > m_BaseY.Max)
					{
						m_CursolLine[3].DataPoint = new System.Windows.Point(double.NaN, -4);
						data.GDataCursolPos[1][1] = -4;
					}
				}
			}
			else
			{
				// Saved Y positions outside m_BaseY are replaced by 4 or -4 on the chart only.
				if (m_BaseY.Min <= data.GDataCursolPos[1][0] && data.GDataCursolPos[1][0] <= m_BaseY.Max)
				{
					m_CursolLine[2].DataPoint = new System.Windows.Point(double.NaN, data.GDataCursolPos[1][0]);
				}
				else
				{
					m_CursolLine[2].DataPoint = new System.Windows.Point(double.NaN, 4);
				}
				if (m_BaseY.Min <= data.GDataCursolPos[1][1] && data.GDataCursolPos[1][1] <= m_BaseY.Max)
				{
					m_CursolLine[3].DataPoint = new System.Windows.Point(double.NaN, data.GDataCursolPos[1][1]);
				}
				else
				{
					m_CursolLine[3].DataPoint = new System.Windows.Point(double.NaN, -4);
				}
			}
			#endregion CD測定用カーソル系
			#endregion カーソル初期化
		}
		/// <summary>
		/// ファイル再表示処理
		/// オフセットを戻す
		/// </summary>
		/// <param name="data"></param>
		public void RestoreFilePosi(MaTraceFileData data)
		{
			#region オフセット復元
			// Slider i gets GDataSliderLeftPos[i], so m_ListOffsetSlider needs at least as many
			// entries.
			for (int iNo = 0; iNo < data.GDataSliderLeftPos.Count(); iNo++)
			{
				if (data.GDataSliderLeftPos.Count > iNo)
				{
					int iSliderChVal = data.GDataSliderLeftPos[iNo];
					this.m_ListOffsetSlider[iNo].Value = iSliderChVal;
				}
			}
			#endregion オフセット復元
			#region 毎度のIO移動は必要ないので省く
			// アナロング波形がスライドされた際にIOがずれない様にするための下準備
			m_Chart.BeginUpdate();
			// Each enabled I/O axis with a stored value has its series rebuilt from
			// OriginValuesSource, so repeated calls don't stack offsets; the loop stops at the
			// first index past GDataintDummy.
			for (int iIONo = 0; iIONo < m_ListIOY.Count(); iIONo++)
			{
				if (!this.m_ListIOY[iIONo].IsEnabled)
				{
					continue;//無効
				}
				if (data.GDataintDummy.Count - 1 < iIONo)
				{
					break;  //以降は存在しない
				}
				//IO軸が無効を除外
				Axis axis = m_ListIOY[iIONo];

				foreach (SWXYDataSeries ser in m_Chart.Data.Children.Where(x => (x.AxisY.Equals(axis.Name))).Select(x => (SWXYDataSeries)x))
				{
					if (ser.OriginValuesSource is List<double> arr)
					{
						// The offset is stored value * 2 + 2, e.g. 1 shifts every point up by 4;
						// series whose originals are not List<double> keep their current values.
						double dOffsetVal = ((data.GDataintDummy[iIONo] * 2) + 2);
						ser.ValuesSource = arr.Select(x => x = x + dOffsetVal).ToList();
					}
				}
			}

			m_Chart.EndUpdate();
			#endregion
		}
	}
}

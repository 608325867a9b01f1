/*
 * Sets Y and X axis ranges, fills the Y-axis property dialog, and shows trigger text, cursors and
 * zero marks on the C1 chart of a trace view. SetRangeY gets the data extremes of the series on
 * one axis from GetAxisYMinMaxData and passes them to CalcMinMaxUnit. CalcMinMaxUnit then writes
 * the axis bounds, the offset-slider limits and the AxisMajorUnit entry for that axis. The int in
 * each Y axis's Tag is the shared index into the per-axis lists: titles, range combos, sliders,
 * AxisMajorUnit and CDCursorList. Cursors A/B move along X and C/D along Y, and a "fix" option
 * makes the partner cursor follow at a fixed distance. Cursor moves are written back into the
 * displayed file's GDataCursolPos, except in overlay mode or while m_Initializing is set.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Win32;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure;
using NorroBex.Modules.Trace.DataItem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NorroBex.Modules.Trace.Controls
{
    /// <summary> グラフ描画データマルチコントロールのViewModel </summary>
    public partial class SWChartControlViewModel : BindableBase, IDisposable
	{
		/// <summary> Y軸のプロパティ画面を表示する </summary>
		/// <param name="iType">0=アナログ、1＝接点</param>
		private void DispAxisYProperty( int iType, Axis axisY ) {
			// The dialog model is built from the axis and then filled with one entry per series on
			// that axis; its SelectBrush and Datas are read back after the dialog closes.
			SWAxisYPropertyInfo wnd = new SWAxisYPropertyInfo( axisY );

			List<SWDataInfo> listData = new List<SWDataInfo>();
			List<SWXYDataSeries> listSeries = new List<SWXYDataSeries>();

			// Series belong to this axis when their AxisY string equals the axis Name. Both lists
			// are filled in the same pass, so listSeries holds exactly the series offered in the
			// dialog.
			foreach( SWXYDataSeries xySeries in m_Chart.Data.Children.Where( x => x.AxisY.Equals( axisY.Name ) ) ) {
				string strName = xySeries.ParentNm;

				// Display name rule: outside overlay mode with a HistoryItem, the item name
				// replaces ParentNm; in overlay mode it becomes "HeadName [ItemName]"; otherwise
				// ParentNm stays.
				if( xySeries.Tag != null && xySeries.Tag is AxisDataConnectionInfo ) {

                    AxisDataConnectionInfo connectInfo = xySeries.Tag as AxisDataConnectionInfo;

					if( m_IsOverlayMode == false && connectInfo.HistoryItem != null ) {
						strName = connectInfo.HistoryItem.ItemName;
					} else if( m_IsOverlayMode ) {
						strName = $"{ connectInfo.HistoryItem.Parent.HeadName } [{connectInfo.HistoryItem.ItemName}]";
                    }
                }

                // For tagged series the DispNm is appended after a colon, so a name "N" with
                // DispNm "D" is shown as "N: D".
                var tagCI = xySeries.Tag as AxisDataConnectionInfo;

                if (tagCI != null)
                {
                    strName = $"{strName}: {tagCI.DispNm}";
                }

                SWDataInfo dataItem = new SWDataInfo( xySeries ) {
					IsShow = xySeries.IsShow,
					DataNm = strName
				};
				// Only tagged series get a Key. The lookup after the dialog only considers tagged
				// series, so the visibility of untagged ones is never changed by the dialog.
				if( tagCI != null ) {
					dataItem.Key = tagCI.ConnectKey;
				}
				listData.Add( dataItem );

				listSeries.Add( xySeries );
			}

			// traceItem stays null when iType is neither 0 nor 1, and strTitle stays empty.
			MaTraceItem traceItem = null;
			string strTitle = string.Empty;
			if( iType == 0 ) {
				// The axis Tag is used both as the title index and as the index into DataTrace
				// (analog) or IOTrace (contact).
				strTitle = m_ListAnlgTitle[(int)axisY.Tag].Text;

				int dataIndex = (int)axisY.Tag;
				traceItem = m_SwServoInfo.BaseData.DispFileData.DataTrace[dataIndex];
			} else if( iType == 1 ) {
				strTitle = m_ListIOName[(int)axisY.Tag].Text;

				int dataIndex = (int)axisY.Tag;
				traceItem = m_SwServoInfo.BaseData.DispFileData.IOTrace[dataIndex];
			}

			wnd.Title = strTitle;
			
			// Preselects the palette brush whose string form (its ARGB hex text) equals the
			// current axis color. If none matches, SelectBrush keeps whatever the dialog model
			// chose.
			SolidColorBrush colorBrush = wnd.SelectBrushes.FirstOrDefault( x => x.ToString().Equals( ( (SolidColorBrush)axisY.Foreground ).ToString() ) );
			if( colorBrush != null ) {
				wnd.SelectBrush = colorBrush;
			}

			wnd.Datas = listData;

			// Kept so the axis color can be put back when the dialog is cancelled.
			Brush prevBrush = axisY.Foreground;

			using( SWAnlgAxisPropertyWindow dialog = new SWAnlgAxisPropertyWindow( wnd ) ) {
				dialog.Owner = m_TraceMainVM.m_OwnerWindow;
				dialog.ShowDialog();

				if( dialog.IsOK ) {

					// The color is stored in the trace item and the edit flag is raised only
					// outside overlay mode, and only when the chosen brush differs from the old
					// one. Reopening and confirming the same color therefore does not mark the
					// data as edited.
					if( m_IsOverlayMode == false ) {
						if( ( (SolidColorBrush)prevBrush ).ToString().Equals( wnd.SelectBrush.ToString() ) == false ) {
							traceItem.ItemColor = this.ConvertColor( wnd.SelectBrush );
							this.SetEdit( true );
						}
					}

					// The zero-mark polygons are bound to this Foreground in InitZeroMark, so they
					// take the new color too.
					axisY.Foreground = wnd.SelectBrush;

					foreach( SWDataInfo dataInfo in wnd.Datas ) {

						// Results are matched back to series by ConnectKey, not by position. An
						// entry whose key matches no series is ignored.
						SWXYDataSeries series = listSeries.FirstOrDefault( x => x.Tag is AxisDataConnectionInfo && ( (AxisDataConnectionInfo)x.Tag ).ConnectKey == dataInfo.Key );

						if( series != null ) {
							series.IsShow = dataInfo.IsShow;
						}

					}

					// Runs once after all IsShow flags are updated, so the display is rebuilt a
					// single time.
					this.UpdataDispAxis();

				} else {
					axisY.Foreground = prevBrush;

					// On cancel, IsShow is left as it was, and each series' Visibility is reset
					// from that flag.
					foreach( SWXYDataSeries series in listSeries ) {
						if( series.IsShow == true ) {
							series.Visibility = Visibility.Visible;
						} else {
							series.Visibility = Visibility.Collapsed;
						}
					}
				}
			}
		}

		/// <summary> 設定値からY軸のレンジを設定する </summary>
		/// <param name="axisY">設定するAXISのコントロールオブジェクト</param>
		/// <param name="iYNo">設定するAXISのNO</param>
		/// <param name="dRange">表示レンジ。この幅にOFFSETを加減算して結果的にMaxMin±OFFSET分が表示される</param>
		/// <param name="bChangeRange">グラフ波形の最小値と最大値を表示域とするか</param>
		private void SetRangeY( Axis axisY, int iYNo, double dRange = 0.0, bool bChangeRange = false ) {
			//グラフの最大値と最小値を取得
			GetAxisYMinMaxData( axisY, out double dbMax, out double dbMin );

			// A nonzero dRange forces that value as the major unit. Zero fits the axis to the
			// data. In both cases the combo is written only when it differs, so no needless change
			// notification is raised.
			if( dRange != 0.0 ) {
				//設定値からメジャーユニットを割り当て
				CalcMinMaxUnit( axisY, dbMin, dbMax, dRange, bChangeRange );

				//コンボボックスが表示時のメジャーユニットの場合は表示更新を抑制する
				if( this.RangeComboInfo[iYNo].SelectVal != axisY.MajorUnit ) {
					this.RangeComboInfo[iYNo].SelectVal = axisY.MajorUnit;
				}

			} else {
				//フィット（最大最小 - ４捨５入）
				CalcMinMaxUnit( axisY, dbMin, dbMax );

				//コンボボックスが表示時のメジャーユニットの場合は表示更新を抑制する
				if( this.RangeComboInfo[iYNo].SelectVal != axisY.MajorUnit ) {
					this.RangeComboInfo[iYNo].SelectVal = axisY.MajorUnit;
				}
			}

			// BasePosition was just recomputed by CalcMinMaxUnit, so the slider is moved to the
			// new center before the axis is redrawn.
			m_ListOffsetSlider[iYNo].Value = this.AxisMajorUnit[iYNo].BasePosition;
			this.UpdateAxis( axisY );
        }

		/// <summary> 設定値からX軸のレンジを設定する </summary>
		/// <param name="dRange">表示レンジ</param>
		private void SetRangeX( double dRange = 0.0 ) {
			// The scale is relative to m_BackupXUnit: with m_BackupXUnit 10 and dRange 5, the
			// scale becomes 0.5.
			double dXScale = 1.0;
			if( dRange != 0.0 ) {
				dXScale = dRange / m_BackupXUnit;		//スケールにはデフォルトの縮尺が乗算されているので割る
			}

			// BeginUpdate/EndUpdate batch all the X-axis property changes into one redraw.
			m_Chart.BeginUpdate();
			// dRange 0 restores the full view: scale 1, fixed bounds and the major unit
			// precomputed from the sampling count.
			if( dRange == 0.0 ) {
				m_BaseX.MinScale = 1.0;								//最小スケールは1に修正
				m_BaseX.AutoMin	= false;
				m_BaseX.AutoMax = false;
				m_BaseX.MajorUnit = m_BackupXUnit;					//サンプリングカウント数から算出済みの値に戻す
				m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2.0;		
			} else {
				m_BaseX.MinScale = MIN_AXIS_SCALE;
				// The major unit is twice the requested range, e.g. dRange 5 gives MajorUnit 10
				// and MinorUnit 5.
				m_BaseX.MajorUnit = dRange * 2.0;
				m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2.0;
			}
			m_BaseX.Scale = dXScale;
			m_Chart.EndUpdate();
		}

		/// <summary> トリガのテキスト情報を表示更新する（条件、トリガレベル、サンプリング周期、データ長） </summary>
		private void DispTriggerInfo( MaTraceFileData filedata ) {
            //サンプリング周期 msec (短周期 m_Traceint ＊ 設定周期 m_Setteingint ＊ サンプリング数 m_Samplingint /1000 で算出==msecへの変換は1000.0で割っているだけです)
            this.SamplingCycle = (filedata.SamplingCycle * filedata.SettingCycle * filedata.SamplingCount / 1000.0).ToString( "#.000" );

            //トリガ展開の表示更新
            this.DataLengthNm = _resourceService.GetResourceString( _resxName, "SW_TRIHIPRE_OFF" );
			// Only DataLength 2 shows the ON text; every other value shows OFF.
			if( filedata.DataLength == 2 ) {
				this.DataLengthNm = _resourceService.GetResourceString( _resxName, "SW_TRIHIPRE_ON" );
			}

			//トリガ条件の表示更新
			if( filedata.TrigCond == 1 ) {
				// A TrigCond outside 1 to 3 leaves TriCondi as it was set for the previous file.
				this.TriCondi = _resourceService.GetResourceString( _resxName, "SW_TRICONDI_A" );
			} else if( filedata.TrigCond == 2 ) {
				this.TriCondi = _resourceService.GetResourceString( _resxName, "SW_TRICONDI_AANDB" );
			} else if( filedata.TrigCond == 3 ) {
				this.TriCondi = _resourceService.GetResourceString( _resxName, "SW_TRICONDI_AORB" );
			}

			//プリトリガの表示更新
			this.TriPri = filedata.PriTrigger.ToString();

            //Trigger A
            //トリガ情報A
            this.TriAInfoStr = string.Empty;
			// Both A fields are cleared first. With no trigger parameter, the level stays empty
			// and only the "none" text is shown.
			this.TriALev = string.Empty;
            if ( string.IsNullOrEmpty(filedata.TriggerPrmA)) {
				this.TriAInfoStr = _resourceService.GetResourceString( _resxName, "SW_TRICONDI_NON" );
            }
			else {
				//トリガ情報A
				var triggerA = filedata.ServoInfo.FirstOrDefault(x => x.axis_no == filedata.TriggerAxisA);

				// If no ServoInfo entry has the trigger axis number, no axis name is added and the
				// text starts with a space. Axis "S", parameter "P" and edge "E" give "S P E".
				if (triggerA != null) 
				{
                    this.TriAInfoStr = triggerA.axis_str;
                }

				//trigger parameter A
				this.TriAInfoStr = $"{this.TriAInfoStr} {filedata.TriggerPrmA}";

                //Trigger A edge type
                //トリガーAのエッジ
                this.TriAInfoStr = $"{this.TriAInfoStr} {filedata.EddgeTypeA}";

				//Trigger level A
				//トリガレベルA
				this.TriALev = filedata.TriggerLevelA.ToString();
			}

            //Trigger B
            //トリガー情報B
            this.TriBInfoStr = string.Empty;
			// Trigger B follows the same rules as trigger A: fields cleared, "none" when there is
			// no parameter, otherwise axis name, parameter and edge joined by spaces.
			this.TriBLev = string.Empty;

			if( string.IsNullOrEmpty(filedata.TriggerPrmB)) {
				this.TriBInfoStr = _resourceService.GetResourceString( _resxName, "SW_TRICONDI_NON" );
            } else {
                MaTraceServoInfo triggerB;

                //トリガ情報B
                triggerB = filedata.ServoInfo.FirstOrDefault(x => x.axis_no == filedata.TriggerAxisB);

				if (triggerB != null)
				{
					this.TriBInfoStr = triggerB.axis_str;
				}

				//trigger paremeter B
				this.TriBInfoStr = $"{this.TriBInfoStr} {filedata.TriggerPrmB}";

                //Trigger B edge type
                //トリガーBのエッジ
                this.TriBInfoStr = $"{this.TriBInfoStr} {filedata.EddgeTypeB}";

				//Trigger level B
				//トリガーレベルB
				this.TriBLev = filedata.TriggerLevelB.ToString();
			}

			// The option row is shown only when the first option has code 1 and exactly one axis
			// was measured. A value of UInt32.MaxValue is shown as "-"; any other value is shown
			// as a number in ms.
			if( filedata.Options != null && filedata.Options[0].Option == 1 && filedata.MeasureAxes.Count == 1 ) {
				this.OptionNm = _resourceService.GetResourceString( _resxName, "OPTION_SETTINGTIME" );
				if( filedata.Options[0].Value != UInt32.MaxValue ) {
					this.OptionVal = filedata.Options[0].Value.ToString();
				} else {
					this.OptionVal = "-";
				}
				this.OptionUnit = "ms";
				this.VisibilityOption = Visibility.Visible;
			} else {
				this.VisibilityOption = Visibility.Collapsed;
				this.OptionNm = string.Empty;
				this.OptionVal = string.Empty;
				this.OptionUnit = string.Empty;
			}
		}

		/// <summary> グラフのLineSeriesのValuesSourceからY軸の最大・最小を求める </summary>
		private void GetAxisYMinMaxData( Axis axisY, out double out_dbMax, out double out_dbMin) {
			// NaNを代入
			out_dbMax = double.NaN;
			// NaN marks "not yet set". Later comparisons use CompareTo because double.CompareTo
			// treats NaN as equal to NaN, whereas == with NaN is always false.
			out_dbMin = double.NaN;

			// 指定AXISに表示しているグラフ波形の最小値と最大値を求める
			// NaNを検索・除外して、最大 - 最小で領域とする
			foreach( SWXYDataSeries xySeries in m_Chart.Data.Children.Where( x => x.AxisY.Equals( axisY.Name ) ) ) {

				// OriginValuesSource is cast to List<double>, and its own Min and Max are taken
				// for each series on the axis.
				double dbWork = ( (List<double>)xySeries.OriginValuesSource ).Min();
				double dbMin = (double)dbWork;
				dbWork = ( (List<double>)xySeries.OriginValuesSource ).Max();
				double dbMax = (double)dbWork;

				// The first series seeds the result while the output is still NaN. Later series
				// only widen it, so series ranges 2 to 8 and -1 to 5 give a minimum of -1 and a
				// maximum of 8.
				if( out_dbMin.CompareTo( double.NaN ) == 0 || dbMin < out_dbMin ) {
					out_dbMin = dbMin;
				}

				if( out_dbMax.CompareTo( double.NaN ) == 0 || dbMax > out_dbMax ) {
					out_dbMax = dbMax;
				}
			}

			//エラー処理 ここに来るときは表示波形が見つからず、MIN/MAXも割り当てられていない時
			if ( out_dbMax.CompareTo( double.NaN ) == 0 ){
				if ( out_dbMin.CompareTo( double.NaN ) == 0 ) {
					//MINも入っていないときはMin=0 Max=0の線を表示
					out_dbMax = 0.0;
					out_dbMin = 0.0;
				} else {
				//maxとminのどちらかに値が入っているときに、もう一方の値を他方にあわせるかで処理を区分
				//他方が入っていないときはもう一方にあわせる
					out_dbMax = out_dbMin;
				}
			}
			//他方が入っていないときはもう一方にあわせる（実質Min=0で処理）
			if ( out_dbMin.CompareTo( double.NaN ) == 0) {
				// If only one side was found, it is copied to the other, so the range becomes a
				// single value.
				out_dbMin = out_dbMax; //Min＝Max
			}

		}

        /// <summary>
        /// Calculates the axis definition.
        /// </summary>
        /// <param name="axis">チャートTAGの値で参照するAXISのコントロールオブジェクト</param>
        /// <param name="io_dbMin">現状のValuesSourceの最小値</param>
        /// <param name="io_dbMax">現状のValuesSourceの最大値</param>
        /// <param name="in_range">システムエクスプローラで設定されたRange値；波形をいくつのMajorUnitに収めるかの値</param>
        /// <param name="bChangeRange">min maxをvaluessourceにあわせるかどうか</param>
        private void CalcMinMaxUnit(Axis axis, double io_dbMin, double io_dbMax, double in_range = 0.0, bool bChangeRange = false ) {

			// An untagged axis has no index into the per-axis lists, so nothing is changed.
			if( axis.Tag == null )
				return;

			double dbMax = io_dbMax;
			double dbMin = io_dbMin;

			//オフセットスライダの表示を更新
			//オフセットバーの目量を更新

			double dbOffsetUnit = 1.0;
			// The unit list is copied, so the 0.01 and 0.1 steps added in high-precision mode
			// never change m_YUnit itself.
			List<double> listUnit = m_YUnit.ToList();
			if( m_HighPrecisionFlg == true ) {
				//高精度設定時は10V用目盛りを再設定
				listUnit.Insert( 0, 0.1 );
				listUnit.Insert( 0, 0.01 );
			}

            //input dataのrangeが０の時は、自動設定 median one
            //システムエクスプローラでrange 設定値が０の時は、ValueSourceとChart値の最大最小値でrange設定
            if (in_range == 0.0) {
                //グラフのAXIS最大・最小からAXIS全域をa等分した時のYUnitを取得
                //全域を除数で割って完全一致する場合は百分割するとMajorUnit=MinorUnitになってしまうので除数を９とする
                dbOffsetUnit = (dbMax - dbMin) / 9.0;

                //MaxMinの幅が小さく除数で割った値が範囲外に大きく冗長な値になるケース
                if (dbOffsetUnit <= 0.0) {
                    // A zero span (min equals max) starts the search from 1.
                    dbOffsetUnit = 1.0;
                }

                bool bFlag = false;
                foreach (double item in listUnit) {
                    if (item >= dbOffsetUnit) {
                        dbOffsetUnit = item;
                        bFlag = true;
                        break;
                    }
                }
                // If no listed unit is large enough, the last m_YUnit entry is used. It is also
                // the last entry of listUnit, because the extra steps are inserted at the front.
                if (bFlag == false) {
                    //最大の目盛りに丸める
                    dbOffsetUnit = m_YUnit[m_YUnit.Length - 1];
                }
            } else {
                // A manual range is used as the major unit directly, without matching it to the
                // unit list.
                dbOffsetUnit = in_range;
            }

            //AXIS最大値の算出
            //AXIS最小値の算出
            if (bChangeRange == false) {
                //{グラフ最大値と最小値から算出された幅の中央値}+YUnit*5の値をCeilingで補正した値
                //{グラフ最大値と最小値から算出された幅の中央値}+YUnit*5SでSetRange 設定値が０の時は、ValueSourceとChart値の最大最小値でrange設定
                double dbAxisMax = dbMax - (dbMax - dbMin) / 2.0 + (dbOffsetUnit * 5);
                // The window spans 5 units on each side of the data midpoint. Data -3..15 with
                // unit 2 gives midpoint 6, so 16 and -4.
                double dbAxisMin = dbMax - (dbMax - dbMin) / 2.0 - (dbOffsetUnit * 5);

                //表示レンジを10未満は切り上げで丸める 10以上は目盛りで丸める
                if (dbOffsetUnit < 10) {
                    //丸め
                    dbMax = (double)Math.Ceiling(dbAxisMax);
                    dbMin = (double)Math.Ceiling(dbAxisMin);
                } else {
                    //丸め（小数点以下切捨てのため目盛りの整数倍になると消失する）
                    dbMax = (double)Math.Ceiling((int)(dbAxisMax / dbOffsetUnit) * dbOffsetUnit);
                    // For units of 10 or more, the bounds are truncated toward zero to a multiple
                    // of the unit. Midpoint 6 with unit 10 gives 56 and -44, which become 50 and
                    // -40.
                    dbMin = (double)Math.Ceiling((int)(dbAxisMin / dbOffsetUnit) * dbOffsetUnit);
                }
            } else {
				// Keep-range mode centers the window on the current offset in units. Position -2
				// with Backup_MUnit 1 gives offset 2, so unit 0.5 yields max 1.5 and min -3.5.
				double dbOffset = -( AxisMajorUnit[(int)( axis.Tag )].Position / AxisMajorUnit[(int)( axis.Tag )].Backup_MUnit );
				dbMax = ( 5.0 - dbOffset ) * dbOffsetUnit;
				dbMin = ( -5.0 - dbOffset ) * dbOffsetUnit;
            }


			//スライダの設定
			m_ListOffsetSlider[(int)( axis.Tag )].TickFrequency = dbOffsetUnit;
			// The slider limits come from the raw data padded by half its span. Data -3..15 gives
			// a padding of 9, so the padded bounds are 24 and -12. With unit 2 these stay 24 and
			// -12 after rounding to the unit.
			double dblFriction = (io_dbMax - io_dbMin) / 2.0;
			double dblTemp = 0.0;
			double dblMax = 0.0;
			double dblMin = 0.0;

			if (dbOffsetUnit < 1.0)
			{
				dblMax = io_dbMax + dblFriction;
				dblMin = io_dbMin - dblFriction;
			}
			else
			{
				dblMax = (long)(Math.Ceiling((io_dbMax + dblFriction) / dbOffsetUnit) * dbOffsetUnit);
				dblMin = (long)(Math.Ceiling((io_dbMin - dblFriction) / dbOffsetUnit) * dbOffsetUnit);
			}


			// The slider gets 7 units of margin beyond the padded bounds, or 10 when both are
			// zero. In the -3..15 example, max is 24+14=38 and min is -12-14=-26.
			int iMidCalc = 2;

			//チャートのシグナルが両方ともゼロのときはUI表示を調整
			if( dblMax == 0.0 && dblMin == 0.0 )
			{
				iMidCalc = 5;
			}

			m_ListOffsetSlider[(int)(axis.Tag)].Maximum = dblMax + ( dbOffsetUnit * ( iMidCalc + 5 ) );
			m_ListOffsetSlider[(int)(axis.Tag)].Minimum = dblMin - ( dbOffsetUnit * ( iMidCalc + 5 ) );

			// A window that extends past the slider range is pulled back inside it, keeping a
			// width of 10 units.
			if( dbMax > m_ListOffsetSlider[(int)( axis.Tag )].Maximum ) {
				dbMax = m_ListOffsetSlider[(int)( axis.Tag )].Maximum;
				dbMin = dbMax - ( dbOffsetUnit * 10.0 );
			}
			if( dbMin < m_ListOffsetSlider[(int)( axis.Tag )].Minimum ) {
				dbMin = m_ListOffsetSlider[(int)( axis.Tag )].Minimum;
				dbMax = dbMin + ( dbOffsetUnit * 10.0 );
			}

			// MUnit and Backup_MUnit are both reset to the new unit. Backup_MUnit is the divisor
			// later used for the zero mark and for keep-range mode.
			axis.MajorUnit = dbOffsetUnit;
			axis.MinorUnit = axis.MajorUnit / 2.0;
			AxisMajorUnit[(int)( axis.Tag )].MUnit = dbOffsetUnit;
			AxisMajorUnit[(int)( axis.Tag )].Backup_MUnit = dbOffsetUnit;

            //中央値の計算
            //triangleのところがバーの下のところに来るのを防止
            double dblMichinOld = 0.0;
            // The midpoint is moved half a unit away from zero and then truncated to a multiple of
            // the unit, which rounds it to the nearest multiple. With unit 2, midpoint 6 gives 7,
            // then 6; midpoint 5 gives 6, then 6; midpoint -5 gives -6, then -6.
            dblMichinOld = (dbMax + dbMin) / 2.0;

            if (dblMichinOld > 0.0) {
                dblMichinOld += dbOffsetUnit / 2.0;
            }
            if (dblMichinOld < 0.0) {
                dblMichinOld -= dbOffsetUnit / 2.0;
            }

            //AXIS Y軸の基本位置を算出 全域の中間をスライダーの下にいかないように定義する
            double iMichi = (int)(dblMichinOld / dbOffsetUnit) * dbOffsetUnit;
			AxisMajorUnit[(int)( axis.Tag )].BasePosition = iMichi;
			// Both bounds are cleared first, so the new Min is never applied while the old Max is
			// still set.
			axis.Min = double.NaN;
			axis.Max = double.NaN;
			// The visible axis is always BasePosition ±5 major units, that is 10 divisions. The
			// same values are stored as Backup_Min and Backup_Max.
			axis.Min = AxisMajorUnit[(int)(axis.Tag)].BasePosition - (axis.MajorUnit) * 5.0;
			axis.Max = AxisMajorUnit[(int)(axis.Tag)].BasePosition + (axis.MajorUnit) * 5.0;

			AxisMajorUnit[(int)(axis.Tag)].Backup_Min = iMichi - (axis.MajorUnit) * 5.0;
			AxisMajorUnit[(int)(axis.Tag)].Backup_Max = iMichi + (axis.MajorUnit) * 5.0;

		}

		/// <summary> C1チャートコントロールのカーソルを初期化 </summary>
		private void InitChartPanel() {
			//UIの表示状態をデータ化するコントロール一覧情報
			//uiCPCursorA,B,Cではない単体のコントロールからタグを使って指定    モニタ領域CDカーソル情報（カーソル値;差分値）
			List<CDCursorInfo> listCursor = new List<CDCursorInfo> {
					new CDCursorInfo(), new CDCursorInfo(), new CDCursorInfo(), new CDCursorInfo()
				};

			// Four C/D readout entries, indexed by the analog axis Tag in
			// CursorY_DataPointChanged.
			this.CDCursorList = listCursor;

			//A,B,Cの色を変更
			//カーソル色（左側LabelA） - 水
			ListCursorInfo[0].Color = new SolidColorBrush( Color.FromArgb( 0xFF, 0x00, 0xFF, 0xFF ) );

			//カーソルの値はDataPointにDoubleで格納される
			Binding bindAx1 = new Binding( "DataPoint" ) {
				// バインディングを行っているが、実際にはPolyLineのHeightに代入したように見えてPolyLineのDataPointを直接設定していることと等価
				Source = m_CursolLine[0],
				Mode = BindingMode.TwoWay
			};
			// The two-way binding ties the view's cursor A panel to m_CursolLine[0]. Indexes 0 and
			// 1 are the X cursors A/B, and indexes 2 and 3 are the Y cursors C/D.
			m_SwChartView.uiCPCursorA.SetBinding( ChartPanelObject.DataPointProperty, bindAx1 );

			//カーソル色（右側LabelB） - 緑
			ListCursorInfo[1].Color = new SolidColorBrush( Color.FromArgb( 0xFF, 0x00, 0xFF, 0x00 ) );

			Binding bindBx1 = new Binding( "DataPoint" ) {
				Source = m_CursolLine[1],
				Mode = BindingMode.TwoWay
			};
			m_SwChartView.uiCPCursorB.SetBinding( ChartPanelObject.DataPointProperty, bindBx1 );

			//カーソル色（上側LabelC） - 水
			ListCursorInfo[2].Color = new SolidColorBrush( Color.FromArgb( 0xFF, 0x00, 0xFF, 0xFF ) );
			Binding bindCx1 = new Binding( "DataPoint" ) {
				Source = m_CursolLine[2],
				Mode = BindingMode.TwoWay
			};
			m_SwChartView.uiCPCursorC.SetBinding( ChartPanelObject.DataPointProperty, bindCx1 );


			//カーソル色（下側LabelD） - 緑
			ListCursorInfo[3].Color = new SolidColorBrush( Color.FromArgb( 0xFF, 0x00, 0xFF, 0x00 ) );
			Binding bindDx1 = new Binding( "DataPoint" ) {
				Source = m_CursolLine[3],
				Mode = BindingMode.TwoWay
			};
			m_SwChartView.uiCPCursorD.SetBinding( ChartPanelObject.DataPointProperty, bindDx1 );

			//チェンジイベントを登録
			m_CursolLine[0].DataPointChanged += CursorX_DataPointChanged;
			m_CursolLine[1].DataPointChanged += CursorX_DataPointChanged;
			m_CursolLine[2].DataPointChanged += CursorY_DataPointChanged;
			m_CursolLine[3].DataPointChanged += CursorY_DataPointChanged;
		}

		/// <summary> InitChartViewの呼出タイミングで実施すべき内容が違うので別メソッドを作成 </summary>
		private void SetPriTriMark( ushort uPritriVal, UInt32 dataCount, ushort samplingCycle ) {
			if( uPritriVal > 0 ) {
				//マーカの表示更新（プリトリガ位置設定値）
				ushort pointSetVal = (ushort)( dataCount * uPritriVal / 100 );
				// The integer division truncates: with sampling cycle 5 and point 200, X is
				// 5*200/1000 = 1; with cycle 3 it would be 0. Only X is set.
				m_SwChartView.uiCPPriTri.DataPoint = new Point( samplingCycle * pointSetVal / 1000L, double.NaN );
				m_SwChartView.uiCPPriTri.Visibility = Visibility.Visible;
			} else {
				m_SwChartView.uiCPPriTri.Visibility = Visibility.Hidden;
			}
		}

		/// <summary> ゼロマークの初期化 </summary>
		private void InitZeroMark( MaTraceFileData data ) {
			// Both loops need exactly four axes. If the analog list does not have four, nothing is
			// done. If only the IO list does not, the analog marks are set up but their positions
			// are not updated.
			if( m_ListAxisY == null || m_ListAxisY.Count != 4 )
				return;
			for( int i = 0; i < m_ListAxisY.Count; i++ ) {

				// ゼロマーク幾何学図形を色分け
				// アナログ
				Binding bindPAnlg = new Binding( "Foreground" ) {
					Source = m_ListAxisY[i]
				};
				// Stroke and fill follow the axis Foreground, so a color chosen in the property
				// dialog recolors the zero mark.
				m_PolyAnlg[i].SetBinding( Polygon.StrokeProperty, bindPAnlg );
				m_PolyAnlg[i].SetBinding( Polygon.FillProperty, bindPAnlg );

				if( m_ListAxisY[i].IsEnabled == true ) {
					m_ZeroAnlg[i].Visibility = Visibility.Visible;
				} else {
					m_ZeroAnlg[i].Visibility = Visibility.Collapsed;
				}
			}

			if( m_ListIOY == null || m_ListIOY.Count != 4 )
				return;
			for( int i = 0; i < m_ListIOY.Count; i++ ) {
				// 接点
				Binding bindPIO = new Binding( "Foreground" ) {
					Source = m_ListIOY[i]
				};
				m_PolyIO[i].SetBinding( Polygon.StrokeProperty, bindPIO );
				m_PolyIO[i].SetBinding( Polygon.FillProperty, bindPIO );

				if( m_ListIOY[i].IsEnabled == true ) {
					m_ZeroIO[i].Visibility = Visibility.Visible;
				} else {
					m_ZeroIO[i].Visibility = Visibility.Collapsed;
				}

				//接点のゼロレベル
				if( data.GDataintDummy[i] + 1 != IOZeroPosi[i] )
					IOZeroPosi[i] = data.GDataintDummy[i] + 1;
			}

			//ゼロマークの描画位置を更新
			this.UpdateZeroMarkPosi();
		}

		/// <summary> マニュアルレンジ 値の変更時に位置を変更する </summary>
		private void UpdateZeroMarkPosi() {
			// Positions are updated only when exactly four AxisMajorUnit entries exist.
			if( AxisMajorUnit == null || AxisMajorUnit.Count != 4 )
				return;
			for( int i = 0; i < AxisMajorUnit.Count; i++ ) {
				//ゼロマークの描画位置を更新
				m_ZeroAnlg[i].DataPoint = new Point( double.NaN, -( AxisMajorUnit[i].Position / AxisMajorUnit[i].Backup_MUnit ) );

				//DataFileDataがある場合
				if( m_SwServoInfo.BaseData.DispFileData != null ) {
					// IO marks are moved only when file data is loaded.
					m_ZeroIO[i].DataPoint = new Point( double.NaN, IOZeroPosi[i] );
				}
			}
		}

		#region パネルDataPointChanged

		/// <summary> A or Bを移動した際に呼ばれる処理 </summary>
		private void CursorX_DataPointChanged( object sender, EventArgs e ) {
			ChartPanelObject cpo = sender as ChartPanelObject;
			if( cpo == null )
				return;

            //チャートパネルのAがFindMatch（条件に合致する要素を検索）であるか 移動した要素の時間（横軸方向情報）
            int index = m_CursolLine.FindIndex( x => x.Equals( cpo ) );
			// Only cursors A (index 0) and B (index 1) are handled; any other sender is ignored.
			if( index == 0 ) {
				CursorAVal = cpo.DataPoint.X;
			} else if( index == 1 ) {
				CursorBVal = cpo.DataPoint.X;
			} else {
				return;
			}

			// In fixed mode, the partner is placed m_FixedABDiff away on the same side it was on
			// before the move.
			if( this.IsCheckedABCursorFix == true ) {
				ChartPanelObject cpoB = null;
				double dblVal = 0.0;
                
				if ( index == 0) {
					cpoB = m_CursolLine[1];
                } else if ( index == 1) {
                    cpoB = m_CursolLine[0];
                }

                if (cpo.DataPoint.X <= cpoB.DataPoint.X) {
                    dblVal = cpo.DataPoint.X + m_FixedABDiff;
                } else {
                    dblVal = cpo.DataPoint.X - m_FixedABDiff;
                }
                //トレースグラフの表示範囲を超えないように
                if (dblVal < m_Chart.View.AxisX.Min) {
                    dblVal = m_Chart.View.AxisX.Min;
                    cpo.DataPoint = new Point( dblVal + m_FixedABDiff, double.NaN);
                } else if (dblVal > m_Chart.View.AxisX.Max) {
                    dblVal = m_Chart.View.AxisX.Max;
                    cpo.DataPoint = new Point( dblVal - m_FixedABDiff, double.NaN);
                }
                Point p = new Point(dblVal, double.NaN);
                // Both cursors use this handler, so when the partner's own change event runs, the
                // partner position it computes already matches and nothing is set again.
                if ( cpoB.DataPoint.X != p.X) {
                  cpoB.DataPoint = p;
                }
            }

			CursorABDiffVal = Math.Abs( CursorBVal - CursorAVal );
			// The readout frequency is the inverse of the gap scaled by 1000: a gap of 4 gives
			// 250, and a gap of 0 gives infinity.
			CursorABFreqVal = 1000 / CursorABDiffVal;

			if( m_IsOverlayMode == true ) {
				return;
			}

            //カーソルバーのDataPoint.Xを取得
            //前回と同じ値でなければ 新たな値をチャート奇数変数m_CursorPos[0][0]（時間軸）に代入する

            //A
            //カーソル読込みの初期化中は処理をスルーする
            if (m_Initializing == true) {
                return;
            }
			MaTraceFileData data = m_SwServoInfo.BaseData.DispFileData;
			// The position is written back only when it is not NaN and differs at the fourth
			// decimal. Values 1.23451 and 1.23449 both round to 1.2345, so no write happens.
			if( index == 0 ) {
                //NaN値でなければ
                if ( cpo.DataPoint.X.Equals( double.NaN) == false) {
                     if (Math.Round( data.GDataCursolPos[0][0],4) != Math.Round( cpo.DataPoint.X,4)) {
                        data.GDataCursolPos[0][0] = cpo.DataPoint.X;
                    }
                }
            }

            //B
            if ( index == 1) {
                //NaN値でなければ
                if (cpo.DataPoint.X.Equals( double.NaN) == false) {
                    if (Math.Round( data.GDataCursolPos[0][1],4) != Math.Round( cpo.DataPoint.X,4)) {
                        data.GDataCursolPos[0][1] = cpo.DataPoint.X;
                    }
				}
			}
        }

		/// <summary>  CDカーソル更新</summary>
		private void CursorY_DataPointChanged( object sender, EventArgs e ) {
			ChartPanelObject cpo = sender as ChartPanelObject;
			if( cpo == null )
				return;

			//チャートパネルのCDがFindMatch（条件に合致する要素を検索）であるか 移動した要素の時間（横軸方向情報）
			int index = m_CursolLine.FindIndex( x => x.Equals( cpo ) );
			// Each enabled analog axis converts the same Y position into its own value, and the
			// value is stored under that axis's Tag. The C-D difference is recomputed even when
			// another cursor moved.
			foreach( Axis item in m_ListAxisY ) {
				if( item.IsEnabled == true ) {
					int i = (int)( item.Tag );

					double dbVal = ConvertAnalogAxisYValue( cpo.DataPoint.Y, item );
					if( index == 2 ) {
						this.CDCursorList[i].CursorCVal = dbVal;
					} else if( index == 3 ) {
						this.CDCursorList[i].CursorDVal = dbVal;
					}

					this.CDCursorList[i].CursorCDDiffVal = Math.Abs( this.CDCursorList[i].CursorCVal - this.CDCursorList[i].CursorDVal );
				}
			}
			// Fixed C/D mode follows the same partner and clamping rules as A/B, but along the
			// chart's Y axis.
			if( this.IsCheckedCDCursorFix == true ) {
				ChartPanelObject cpoD = null;
				double dblVal = 0.0;

				if( index == 2 ) {
					cpoD = m_CursolLine[3];
				} else if( index == 3 ) {
					cpoD = m_CursolLine[2];
				}


				if( cpo.DataPoint.Y <= cpoD.DataPoint.Y ) {
					dblVal = cpo.DataPoint.Y + m_FixedCDDiff;
				} else {
					dblVal = cpo.DataPoint.Y - m_FixedCDDiff;
				}
				//トレースグラフの表示範囲を超えないように
				if( dblVal < m_Chart.View.AxisY.Min ) {
					dblVal = m_Chart.View.AxisY.Min;
					cpo.DataPoint = new Point( double.NaN, dblVal + m_FixedCDDiff );
				} else if( dblVal > m_Chart.View.AxisY.Max ) {
					dblVal = m_Chart.View.AxisY.Max;
					cpo.DataPoint = new Point( double.NaN, dblVal - m_FixedCDDiff );
				}
				Point p = new Point( double.NaN, dblVal );
				if( cpoD.DataPoint.Y != p.Y ) {
					cpoD.DataPoint = p;
				}
			}

			if( m_IsOverlayMode == true ) {
				return;
			}

			//C
			//カーソルバーのDataPoint.Yを取得
			//前回と同じ値でなければ 新たな値をチャート変数m_CursorPos[1][0]に代入する
			//カーソル読込みの初期化中は処理をスルーする
			if( m_Initializing == true ) {
				return;
			}

			MaTraceFileData data = m_SwServoInfo.BaseData.DispFileData;
			// C and D are written to the second row of GDataCursolPos under the same NaN and
			// four-decimal checks as A and B.
			if( index == 2 ) {
				//NaN値でなければ
				if( cpo.DataPoint.Y.Equals( double.NaN ) == false ) {
					if( Math.Round( data.GDataCursolPos[1][0],4) != Math.Round( cpo.DataPoint.Y,4)) {
						data.GDataCursolPos[1][0] = cpo.DataPoint.Y;
					}
				}
			}

			//D
			if( index == 3 ) {
				//NaN値でなければ
				if( cpo.DataPoint.Y.Equals( double.NaN ) == false ) {
					if( Math.Round( data.GDataCursolPos[1][1],4) != Math.Round( cpo.DataPoint.Y,4)) {
						data.GDataCursolPos[1][1] = cpo.DataPoint.Y;
					}
				}
			}
		}

		#endregion

		/// <summary> スクロールバーの表示状態を更新する </summary>
		private void UpdateScroll() {
			// A scale below 1.0 shows only part of the Y range, so the scrollbar is shown only
			// then.
			double scale = this.m_BaseY.Scale;
			// 軸Yコントロールに値渡し
			C1.WPF.C1Chart.AxisScrollBar axisSBY = m_SwChartView.uiScrollBar_AxisY;

			//スクロールバーの表示状態を更新
			if( scale >= 1.0 ) {
				axisSBY.Visibility = Visibility.Hidden;
			} else {
				axisSBY.Visibility = Visibility.Visible;
			}
		}
	}
}

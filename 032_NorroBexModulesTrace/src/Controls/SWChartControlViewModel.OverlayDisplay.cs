/*
 * Rebuilds the overlay trace chart from every entry in m_OverlayItem and reports whether a chart
 * was there to draw on. The first overlay item sets up the whole layout: the time axis, the analog
 * and I/O axis titles and colours, the trace ids that own each axis, the trigger information and
 * the zero marks. Every item, the first included, then adds one series per measure axis for each
 * trace whose id matches an axis set up by the first item. Later items are cut to the first item's
 * time span. After the batch update ends, the Y ranges, cursors and trigger mark are reset, and
 * the zero-mark positions are fixed up once the chart has been laid out.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Properties;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;
using Application = System.Windows.Application;

namespace NorroBex.Modules.Trace.Controls
{
    public partial class SWChartControlViewModel : BindableBase, IDisposable
    {
        /// <returns>
        /// true 表示データが適切に登録できました
        /// 
        /// false 表示データの登録に失敗しました
        ///         
        /// </returns>
        public bool SetOverlayDispData()
        {
            // Marks a trace slot as unused; the id lists below start filled with it, so a slot
            // that never received a valid id cannot be matched by a real trace id.
            const ushort InvalidData = 32767;
            var bRet = false;
            uint nKey = 0;
            ushort numPriTrigg = 0;
            uint numDataPoint = 0;
            ushort numProsTime = 0;
            AxisDataConnectionInfo itemAxis = null;

            // InitChart runs before the null check, so m_Chart may be created or replaced there;
            // bRet stays false only when m_Chart is still null afterwards.
            InitChart();

            if (m_Chart != null)
            {
                try
                {
                    //チャート、描画計算に時間がかかるのでUpdateして描画を停止しています
                    m_Chart.BeginUpdate();

                    if (m_Chart.Data.Children != null)
                    {
                        //トレース関連データだけ破棄(アラーム線は残す)
                        m_Chart.Data.Children.Clear();
                    }

                    // This collapsed series holds only the extreme double values and is added
                    // first, so it sits ahead of every trace series in Data.Children without being
                    // drawn.
                    var objRestore = new DataSeries() { ValuesSource = new List<double>() { double.MaxValue, double.MinValue } };
                    objRestore.Visibility = Visibility.Collapsed;
                    m_Chart.Data.Children.Add(objRestore);

                    double maxX = 0;
                    List<double> X = new List<double>();          //取得円波形の横軸データ(X軸)
                    // Slot j holds the trace id that owns analog or I/O axis j, so there are four
                    // slots each; more than four traces in the first item would index past the end
                    // of these lists.
                    List<ushort> anlgIdList = new List<ushort>() { InvalidData, InvalidData, InvalidData, InvalidData };
                    List<ushort> ioIdList = new List<ushort>() { InvalidData, InvalidData, InvalidData, InvalidData };
                    // Item 0 must come first because it fills maxX, the id lists and the axis
                    // setup that every later item depends on.
                    for (int i = 0; i < m_OverlayItem.Count; i++)
                    {
                        var FileData = m_OverlayItem[i].FileData;
                        if (i == 0)
                        {
                            if (FileData.DataLength == 2)
                            {
                                m_HighPrecisionFlg = true;
                            }else{
                                m_HighPrecisionFlg = false;
                            }
                            numPriTrigg = FileData.PriTrigger;
                            numDataPoint = FileData.SamplingCount;
                            // The per-sample time step multiplies the two cycle values; it is kept
                            // here for SetPriTriMark after the loop.
                            numProsTime = (ushort)(FileData.SamplingCycle * FileData.SettingCycle);

                            for (int cnt = 0; cnt < FileData.DataSize; cnt++)
                            {
                                // Time of sample cnt in the chart's X unit; for example, with
                                // SamplingCycle 2 and SettingCycle 1, sample 3 lands at 3*2*1/1000
                                // = 0.006.
                                X.Add(((double)cnt * FileData.SamplingCycle * FileData.SettingCycle) / 1000d);
                            }
                            // Max throws on an empty list, so the first item needs a DataSize of
                            // at least 1.
                            maxX = X.Max();
                            //アナログ
                            for (int j = 0; j < FileData.DataTrace.Count(); j++)
                            {
                                var data1 = FileData.DataTrace[j];
                                var titleY = m_ListAnlgTitle[j];

                                Axis axisY = m_ListAxisY[j];
                                // An empty or invalid slot keeps the sentinel in anlgIdList, so no
                                // series from any item is attached to this axis.
                                if (data1 == null || data1.Id == InvalidData)
                                {
                                    titleY.Text = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), j + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));
                                    axisY.IsEnabled = false;
                                    axisY.MinScale = 1;
                                }
                                else
                                {
                                    axisY.IsEnabled = true;
                                    anlgIdList[j] = data1.Id;
                                    titleY.Text = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), j + 1, data1.Name + data1.Unit);
                                    CDCursorList[j].CursorCDUnit = data1.Unit;
                                    axisY.Foreground = ConvertSolidColorBrushFromInt(data1.ItemColor);
                                    // axisY is declared inside the loop, so each converter
                                    // captures its own axis rather than the last one.
                                    axisY.DependentAxisConverter = new AxisConverter(y =>
                                    {
                                        return ConvertAnalogAxisYValue(y, axisY);
                                    });
                                }

                            }
                            //I/O
                            for (int j = 0; j < FileData.IOTrace.Count(); j++)
                            {
                                var data1 = FileData.IOTrace[j];
                                var titleY = m_ListIOName[j];

                                Axis axisY = m_ListIOY[j];
                                if (data1 == null || data1.Id == InvalidData)
                                {
                                    titleY.Text = string.Format("I/O{0}: {1}", j + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));
                                    axisY.IsEnabled = false;
                                    axisY.MinScale = 1;
                                }
                                else
                                {
                                    axisY.IsEnabled = true;
                                    ioIdList[j] = data1.Id;
                                    titleY.Text = string.Format("I/O{0}: {1}", j + 1, data1.Name);
                                    axisY.Foreground = ConvertSolidColorBrushFromInt(data1.ItemColor);
                                }
                            }

                            // The division is done in double, so the maximum is not truncated.
                            // For example, 2*1*1499/1000 gives 2.998.
                            m_BaseX.Max = ((double)FileData.SamplingCycle * FileData.SettingCycle * FileData.SamplingCount) / 1000d;
                            // SamplingCount is rounded down to a whole multiple of REF_POINT, and
                            // the time span of that count is split into five major ticks with
                            // minor ticks at half that spacing; m_BackupXUnit keeps the major
                            // spacing.
                            int count50p = (int)FileData.SamplingCount / REF_POINT;
                            double MajorUnit = ((FileData.SamplingCycle * FileData.SettingCycle * ((count50p) * REF_POINT)) / 1000);
                            m_BaseX.MajorUnit = MajorUnit / 5d;
                            m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2d;
                            m_BackupXUnit = m_BaseX.MajorUnit;

                            // These setup calls run only for the first item and use its sample
                            // count and trigger data for the whole overlay.
                            CreateYRangeData();
                            CreateXRangeData(false, 0, FileData.SamplingCount);

                            DispTriggerInfo(FileData);

                            SetInitFileCursorColor(FileData);
                            InitZeroMark(FileData);
                        }
                        else
                        {
                            // A fresh list per later item keeps the X values already bound to
                            // earlier series intact.
                            X = new List<double>();
                            for (int cnt = 0; cnt < FileData.DataSize; cnt++)
                            {
                                double posx = (((double)cnt * FileData.SamplingCycle * FileData.SettingCycle) / 1000d);
                                // Later items are clipped to the first item's span; with maxX
                                // 2.998 and a step of 2*1/1000, cnt 1499 gives 2.998 and is kept,
                                // and cnt 1500 gives 3.0 and ends the loop, leaving 1500 points.
                                if (posx > maxX)
                                {
                                    break;
                                }
                                X.Add(posx);
                            }
                        }

                        //アナログ
                        for (int j = 0; j < FileData.DataTrace.Count(); j++)
                        {
                            var data1 = FileData.DataTrace[j];
                            if (data1 != null && data1.Id != InvalidData)
                            {
                                // Traces are matched to axes by id, not by slot, so a later item's
                                // trace lands on whichever axis the first item gave that id; ids
                                // the first item lacks are skipped, and a duplicate id resolves to
                                // its first slot.
                                var indx = anlgIdList.IndexOf(data1.Id);
                                if (indx >= 0)
                                {
                                    Axis axisY = m_ListAxisY[indx];

                                    int k = 0;
                                    foreach (MaMeasureAxisItem axis in FileData.MeasureAxes)
                                    {
                                        
                                        // The label defaults to the axis data number and is
                                        // replaced by the servo axis string when ServoInfo has an
                                        // entry whose axis equals axis.No.
                                        var dispAxisNm = (axis.DataNo).ToString();
                                        var axisinfo = FileData.ServoInfo.FirstOrDefault(x => x.axis == axis.No);
                                        if (axisinfo != null)
                                        {
                                            dispAxisNm = axisinfo.axis_str;
                                        }
                                        
                                        // nKey grows across all items and traces, so each series
                                        // gets a distinct ConnectKey.
                                        itemAxis = new AxisDataConnectionInfo() { ConnectKey = nKey++, DispNm = dispAxisNm, HistoryItem = m_OverlayItem[i], AxisNm = dispAxisNm, AxisDataNo = axis.DataNo };
                                        // グラフを作成する
                                        var lineData = new SWXYDataSeries();
                                        lineData.ConnectionStrokeThickness = 1.5;
                                        lineData.ParentNm = m_OverlayItem[i].Parent.HeadName + " [" + m_OverlayItem[i].ItemName + "]";
                                        lineData.Tag = itemAxis;
                                        lineData.ChartType = ChartType.LineSymbolsEx;
                                        lineData.XValuesSource = X;
                                        // OriginValuesSource and ValuesSource share the same raw
                                        // samples for analog traces; only the I/O branch draws
                                        // values that differ from the originals.
                                        lineData.OriginValuesSource = data1.PlotY[axis.No];
                                        lineData.ValuesSource = data1.PlotY[axis.No];
                                        lineData.AxisY = axisY.Name;

                                        // Binding the line stroke to the axis Foreground makes the
                                        // series take the axis colour set above and follow any
                                        // later change to it.
                                        Binding bind = new Binding("Foreground");
                                        bind.Source = axisY;
                                        bind.Mode = BindingMode.TwoWay;
                                        lineData.SetBinding(DataSeries.ConnectionStrokeProperty, bind);

                                        // グラフリストに追加
                                        m_Chart.Data.Children.Add(lineData);
                                        k++;
                                    }
                                    
                                }
                            }

                        }

                        //I/O
                        for (int j = 0; j < FileData.IOTrace.Count(); j++)
                        {
                            var data1 = FileData.IOTrace[j];
                            if (data1 != null && data1.Id != InvalidData)
                            {
                                // I/O traces follow the same id matching against ioIdList, so they
                                // also attach to the I/O axis picked by the first item.
                                var indx = ioIdList.IndexOf(data1.Id);
                                if (indx >= 0)
                                {
                                    Axis axisY = m_ListIOY[indx];

                                    int k = 0;
                                    foreach (MaMeasureAxisItem axis in FileData.MeasureAxes)
                                    {
                                        var dispAxisNm = (axis.DataNo).ToString();
                                        var axisinfo = FileData.ServoInfo.FirstOrDefault(x => x.axis == axis.No);
                                        if (axisinfo != null)
                                        {
                                            dispAxisNm = axisinfo.axis_str;
                                        }

                                        itemAxis = new AxisDataConnectionInfo() { ConnectKey = nKey++, DispNm = dispAxisNm, HistoryItem = m_OverlayItem[i], AxisNm = dispAxisNm, AxisDataNo = axis.DataNo };
                                        // グラフを作成する
                                        var lineData = new SWXYDataSeries();
                                        lineData.ConnectionStrokeThickness = 1.5;
                                        lineData.ParentNm = m_OverlayItem[i].Parent.HeadName + " [" + m_OverlayItem[i].ItemName + "]";
                                        lineData.Tag = itemAxis;
                                        lineData.ChartType = ChartType.StepsArea;
                                        lineData.XValuesSource = X;
                                        lineData.OriginValuesSource = data1.PlotY[axis.No];
                                        // The drawn values are shifted by AddIOOffset using this
                                        // I/O slot's zero position minus one, while
                                        // OriginValuesSource keeps the unshifted samples.
                                        lineData.ValuesSource = AddIOOffset(data1.PlotY[axis.No], IOZeroPosi[indx] - 1, indx);
                                        lineData.AxisY = axisY.Name;

                                        Binding bind = new Binding("Foreground");
                                        bind.Source = axisY;
                                        bind.Mode = BindingMode.TwoWay;
                                        lineData.SetBinding(DataSeries.ConnectionStrokeProperty, bind);

                                        // グラフリストに追加
                                        m_Chart.Data.Children.Add(lineData);
                                        k++;
                                    }
                                }
                            }
                        }
                    }

                    // The finally block below calls EndUpdate as well, so drawing resumes even
                    // when an exception leaves the try block.
                    m_Chart.EndUpdate();

                    //レンジ再設定
                    for (int i = 0; i < m_ListAxisY.Count(); i++)
                    {
                        Axis axisY = m_ListAxisY[i];
                        if (axisY.Tag != null)
                        {
                            // Tag must hold a boxed int axis index here, or the cast throws.
                            int axisNOIndex = (int)axisY.Tag;
                            SetRangeY(axisY, axisNOIndex, 0, false);
                        }
                    }

                    IsEnabledZoom = true;
                    IsEnabledCursor = true;
                    IsEnabledDispAxis = true;

                    
                    //カーソル移動
                    m_CursolLine[0].DataPoint = new Point(m_BaseX.Max * 0.1d, Double.NaN);
                    m_CursolLine[1].DataPoint = new Point(m_BaseX.Max * 0.9d, Double.NaN);
                    m_CursolLine[2].DataPoint = new Point(Double.NaN, 4);
                    m_CursolLine[3].DataPoint = new Point(Double.NaN, -4);

                    // These values come from the first item; with no overlay items they are all
                    // still zero.
                    SetPriTriMark(numPriTrigg, numDataPoint, numProsTime);

                    CreateDispAxisList(null);

                    //チャート描画完了後の処理
                    m_Chart.Dispatcher.BeginInvoke(() =>
                    {
                        //ゼロ目盛りの位置も変わるのでポジションを再設定
                        foreach (var posi in AxisMajorUnit)
                        {
                            posi.Position = posi.BasePosition;
                        }
                        UpdateZeroMarkPosi();
                    }, DispatcherPriority.Loaded);
                }
                finally
                {
                    //チャート、描画計算に時間がかかるのでUpdateして描画を停止していたが、解除
                    m_Chart.EndUpdate();
                }

                // There is no catch, so an exception propagates and this line is reached only
                // after a successful rebuild.
                bRet = true;
            }

            return bRet;
        }
    }
}

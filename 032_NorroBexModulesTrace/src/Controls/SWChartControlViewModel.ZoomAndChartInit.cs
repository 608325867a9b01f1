/*
 * Drives the trace chart view model's zoom mode, axis setup, trace-data loading, progress display
 * and overlay highlighting on a C1Chart. InitChart binds every analog and I/O Y axis's Value to
 * the base Y axis and attaches the action handlers. SetSettingDispData then fills titles, colors,
 * ranges and cursors from a trace file. OnZoom is a toggle on m_ZoomState: entering saves slider
 * values and axis units, and leaving restores them and returns every axis to scale 1. ActionLeave
 * copies the base Y scale to all channel axes after each zoom or pan gesture, and m_Initializing
 * stays true until the dispatcher reaches Loaded priority after InitChart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using C1.WPF.C1Chart;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Events;

#region Prismの参照
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
#endregion Prismの参照

#region リソース参照
using NorroBex.Modules.Trace.Properties;
using C1.WPF;
#endregion リソース参照

namespace NorroBex.Modules.Trace.Controls
{
    public partial class SWChartControlViewModel : BindableBase, IDisposable
    {
        #region Private method

        /// <summary>
        /// 表示項目チェックリスト更新処理
        /// </summary>
        private void UpdataDispAxis()
        {
            // With no series on the chart the checklist is left unchanged and DispAxis is not
            // rebuilt.
            if (m_Chart.Data.Children == null || m_Chart.Data.Children.Count == 0) return;

            // Each entry gets a three-way state from its series: false when none of its series is
            // shown, true when some are shown and none hidden, and SetNull when shown and hidden
            // series are mixed. For example, two overlay series for DataNo 3 with one shown and
            // one hidden give SetNull.
            foreach (var item in m_DispAxis)
            {
                // Children whose Tag is an AxisDataConnectionInfo are cast to SWXYDataSeries, so
                // such children are expected to be of that type.
                var bCheckTrue = m_Chart.Data.Children.FirstOrDefault<DataSeries>(x => (x.Tag != null) && (x.Tag as AxisDataConnectionInfo != null) &&
                                                                                       (((AxisDataConnectionInfo)x.Tag).AxisDataNo == item.DataNo) &&
                                                                                       (((SWXYDataSeries)x).IsShow == true));
                var bCheckFalse = m_Chart.Data.Children.FirstOrDefault<DataSeries>(x => (x.Tag != null) && (x.Tag as AxisDataConnectionInfo != null) &&
                                                                                       (((AxisDataConnectionInfo)x.Tag).AxisDataNo == item.DataNo) &&
                                                                                       (((SWXYDataSeries)x).IsShow == false));
                if (bCheckTrue == null)
                {
                    item.IsSelect = false;
                }
                else
                {
                    if (bCheckFalse == null)
                    {
                        item.IsSelect = true;
                    }
                    else
                    {
                        item.SetNull();
                    }
                }

            }

            string strDispAxis = string.Empty;
            // Items whose IsSelect is not false are joined in DataNo order; names A (DataNo 1) and
            // B (DataNo 2) give "A,B," before trimming.
            foreach (var item in m_DispAxis.Where(x => x.IsSelect != false).OrderBy(x => x.DataNo))
            {
                strDispAxis = strDispAxis + item.AxisNm + ",";
            }
            // Only trailing commas are removed, and when no item qualifies DispAxis becomes an
            // empty string.
            DispAxis = strDispAxis.TrimEnd(new char[] { ',' });

            return;
        }

        #region IO軸のスライダーイベント
        /// <summary>
        /// The parameter is the layer number as text; an empty value is ignored, and int.Parse
        /// throws on text that is not a number.
        /// </summary>
        private void OnIOUp(string obj)
        {
            if (string.IsNullOrEmpty(obj))
                return;
            int layerNo = int.Parse(obj);
            UpdateIOOffset(layerNo, 1);
        }

        /// <summary>
        /// Same as OnIOUp but passes -1 to UpdateIOOffset, so the two commands move the layer's
        /// offset in opposite directions.
        /// </summary>
        private void OnIODown(string obj)
        {
            if (string.IsNullOrEmpty(obj))
                return;
            int layerNo = int.Parse(obj);
            UpdateIOOffset(layerNo, -1);
        }
        #endregion

        /// <summary>
        /// 拡大縮小コマンド
        /// </summary>
        private void OnZoom()
        {
            // m_ZoomState selects the branch, so each call flips between entering and leaving zoom
            // mode.
            if (!m_ZoomState)
            {
                try
                {
                    // BeginUpdate sits inside try and EndUpdate in finally, so chart redrawing
                    // resumes even if a step throws.
                    m_Chart.BeginUpdate();

                    m_Chart.Cursor = Cursors.Hand;

                    // Lowering MinScale below 1 is what lets the zoom action shrink the visible
                    // range.
                    m_BaseX.MinScale = MIN_AXIS_SCALE;
                    m_BaseY.MinScale = MIN_AXIS_SCALE;

                    m_Chart.Actions.Add(m_Action_Zoom);
                    m_Chart.Actions.Add(m_Action_Translate);

                    // The saved slider values are indexed by analog axis, so m_YRangeZoomBackValue
                    // and m_ListOffsetSlider need at least as many entries as m_ListAxisY.
                    for (int iLoop = 0; iLoop < m_ListAxisY.Count(); iLoop++)
                    {
                        m_YRangeZoomBackValue[iLoop] = m_ListOffsetSlider[iLoop].Value;
                    }

                    foreach (Slider item in m_ListOffsetSlider)
                    {
                        item.IsEnabled = false;
                    }
                    m_SwChartView.uiGridYRange.IsEnabled = false;
                    m_SwChartView.uiGridIOOffset.IsEnabled = false;

                    // Leaving zoom writes these units back to the axes.
                    m_BackupZoomXUnit = m_BaseX.MajorUnit;
                    m_BackupZoomYUnit = m_BaseY.MajorUnit;

                    m_SwChartView.uiCPZeroPanel.Visibility = Visibility.Hidden;

                    // The state is set last, so the next call takes the leaving branch.
                    m_ZoomState = true;
                    IsZoom = true;

                    BtnZoomNm = _resourceService.GetResourceString(_resxName, "SW_BTN_ZOOM_OUT");
                }
                finally
                {
                    m_Chart.EndUpdate();
                }
            }
            else
            {
                try
                {
                    m_Chart.BeginUpdate();

                    m_Chart.Cursor = Cursors.Arrow;

                    m_Chart.Actions.Remove(m_Action_Zoom);
                    m_Chart.Actions.Remove(m_Action_Translate);

                    // Scale and MinScale of 1 give the full unzoomed view again, and the base Y
                    // range returns to the -5..5 set in InitChart.
                    m_BaseX.Scale = 1d;
                    m_BaseX.MinScale = 1d;
                    m_BaseX.MajorUnit = m_BackupZoomXUnit;
                    // The minor unit is kept at half the major unit, as InitChart sets it.
                    m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2d;

                    m_BaseY.Scale = 1d;
                    m_BaseY.MinScale = 1d;
                    m_BaseY.Min = -5d;
                    m_BaseY.Max = 5d;
                    m_BaseY.MajorUnit = m_BackupZoomYUnit;

                    // X range and each analog Y range are reapplied from their combo selections,
                    // so manual zooming leaves no trace in the ranges.
                    SetRangeX(XRangeComboInfo.SelectVal);
                    for (int i = 0; i < m_ListAxisY.Count(); i++)
                    {
                        m_ListAxisY[i].Scale = 1d;
                        // The axis Value is bound two-way to m_BaseY.Value, and this assignment
                        // copies the base value back onto the axis.
                        m_ListAxisY[i].Value = m_BaseY.Value;
                        SetRangeY(m_ListAxisY[i], i, RangeComboInfo[i].SelectVal, false);
                        // A slider is re-enabled only if its axis is enabled, so invalid channels
                        // keep their sliders off.
                        m_ListOffsetSlider[i].IsEnabled = m_ListAxisY[i].IsEnabled;
                    }
                    for (int i = 0; i < m_ListIOY.Count(); i++)
                    {
                        m_ListIOY[i].Scale = 1d;
                        m_ListIOY[i].Value = m_BaseY.Value;
                        // I/O axes go back to a major unit of 2 and a minor unit of 1.
                        m_ListIOY[i].MajorUnit = 2d;
                        m_ListIOY[i].MinorUnit = 1d;
                    }

                    m_SwChartView.uiGridYRange.IsEnabled = true;
                    m_SwChartView.uiGridIOOffset.IsEnabled = true;

                    m_SwChartView.uiCPZeroPanel.Visibility = Visibility.Visible;

                    // The sliders are restored after the SetRangeY calls, so the offsets saved on
                    // entering zoom are their final values.
                    for (int iLoop = 0; iLoop < m_ListAxisY.Count(); iLoop++)
                    {
                        m_ListOffsetSlider[iLoop].Value = m_YRangeZoomBackValue[iLoop];
                    }
                }
                finally
                {
                    m_Chart.EndUpdate();
                }

                // 表示スケール更新
                UpdateScroll();

                // The flags are cleared after UpdateScroll has run on the reset axes.
                m_ZoomState = false;
                IsZoom = false;

                BtnZoomNm = _resourceService.GetResourceString(_resxName, "SW_BTN_ZOOM_IN");
            }
        }

        /// <summary>
        /// C1Chart Action Leaveイベント
        /// Hand状態にしてX,Y軸を表示に合わせる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Chart_ActionLeave(object sender, EventArgs e)
        {
            // After a zoom or pan gesture the cursor goes back to Hand, which marks zoom mode.
            m_Chart.Cursor = Cursors.Hand;

            m_Chart.BeginUpdate();
            // Channel axes share Value with the base Y axis through bindings but not Scale, so the
            // base scale is copied to each analog and I/O axis here to keep them zooming together.
            double scale = m_BaseY.Scale;
            for (int i = 0; i < m_ListAxisY.Count(); i++)
            {
                m_ListAxisY[i].Scale = scale;
            }
            for (int i = 0; i < m_ListIOY.Count(); i++)
            {
                m_ListIOY[i].Scale = scale;
            }
            m_Chart.EndUpdate();

            // 表示スケール更新
            UpdateScroll();
        }

        /// <summary>
        /// C1Chart Action Enterイベント
        /// アクションによってカーソルをセットする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void M_Chart_ActionEnter(object sender, EventArgs e)
        {
            // The cursor shows the active gesture: a vertical resize cursor while scaling and a
            // move-all cursor while translating.
            if (sender is ScaleAction)
            {
                m_Chart.Cursor = Cursors.SizeNS;
            }
            else if (sender is TranslateAction)
            {
                m_Chart.Cursor = Cursors.SizeAll;
            }
            else
            {
                m_Chart.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// 拡大時の最大最小とスケールの設定
        /// </summary>
        /// <param name="axisY">Y軸</param>
        /// <param name="dMin">最小値</param>
        /// <param name="dMax">最大値</param>
        private void CalcZoomMinMaxRangeY(Axis axisY, double dMin, double dMax)
        {
            // Works out a tick unit and a range of ten ticks around the midpoint of dMin..dMax.
            // Example: dMin 0, dMax 90 gives a unit of 10, dmax 95 and dmin -5, snapped to 90 and
            // 0; the center 45 moves to 50 and stays 50, so the axis shows 0..100.
            double dmMax = dMax;
            double dmMin = dMin;

            // The span is cut into 9 units, and dmax and dmin lie 5 units either side of the
            // midpoint, a window of 10 units.
            double dUnit = (dmMax - dmMin) / 9;
            double dmax = dmMax - (dmMax - dmMin) / 2 + (dUnit * 5);
            double dmin = dmMax - (dmMax - dmMin) / 2 - (dUnit * 5);

            // Units under 10 round both limits up to whole numbers; larger units snap them to
            // multiples of the unit, and the int cast truncates toward zero.
            if (dUnit < 10)
            {
                dmMax = Math.Ceiling(dmax);
                dmMin = Math.Ceiling(dmin);
            }
            else
            {
                dmMax = Math.Ceiling((int)(dmax / dUnit) * dUnit);
                dmMin = Math.Ceiling((int)(dmin / dUnit) * dUnit);
            }

            axisY.MajorUnit = dUnit;

            double dCenter = 0;
            dCenter = (dmMax + dmMin) / 2;
            // Half a unit is added away from zero because the int cast below truncates toward
            // zero, which makes the center land on the nearest multiple of the unit; a center of
            // exactly 0 is not changed.
            if (dCenter > 0)
            {
                dCenter += dUnit / 2;
            }
            if (dCenter < 0)
            {
                dCenter -= dUnit / 2;
            }

            // The cast to int drops any fraction of the snapped center, so it is a whole number
            // before the limits are set.
            int iCenter = (int)((int)(dCenter / dUnit) * dUnit);

            // The axis spans five major units on each side of the center.
            axisY.Min = iCenter - (axisY.MajorUnit * 5);
            axisY.Max = iCenter + (axisY.MajorUnit * 5);
        }

        /// <summary>
        /// 進捗リストの作成
        /// </summary>
        /// <returns>進捗リスト</returns>
        private List<ItemSWTraceProgress> CreateProgressList()
        {
            // Seven stages with ProgID 0 to 6 in display order; only stage 0 starts lit, and
            // SetOnProgressLED finds stages by ProgID, not by list position.
            return new List<ItemSWTraceProgress>()
            {
                new ItemSWTraceProgress { ProgID = 0, IsRun = true,  ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_NOSETTING"          ) },
                new ItemSWTraceProgress { ProgID = 1, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_WAIT_TRACE"         ) },
                new ItemSWTraceProgress { ProgID = 2, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_WAIT_TRIGGER"       ) },
                new ItemSWTraceProgress { ProgID = 3, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_DETECT_TRIGGER"     ) },
                new ItemSWTraceProgress { ProgID = 4, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_ENDOFEXECUTE_TRACE" ) },
                new ItemSWTraceProgress { ProgID = 5, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_TRANS_DATA"         ) },
                new ItemSWTraceProgress { ProgID = 6, IsRun = false, ProgNm = _resourceService.GetResourceString(_resxName, "SW_PROG_DONE_TRACE"         ) },
            };
        }

        /// <summary>
        /// 進捗状況の更新
        /// </summary>
        /// <param name="arg"></param>
        private void SetProgressLED(SetOnProgressLEDArgs arg)
        {
            // Updates are ignored when there is no servo info, when the display is not
            // ONLINE_SERVO, or when the event is for a different servo component.
            if (m_SwServoInfo != null)
            {
                if (!m_SwServoInfo.DispCategoly.Equals(DispDataType.ONLINE_SERVO) || m_SwServoInfo.ServoData.ServoCompornentID != arg.ServoCompID)
                    return;

                // Invoke runs the update on the view's dispatcher thread at Render priority and
                // blocks the caller until it finishes.
                m_SwChartView.Dispatcher.Invoke(
                    new System.Action(() =>
                    {
                        int uiDataLength = arg.status;
                        // Status 10 is shown as stage 6, the last entry in the list; any other
                        // status is used as the ProgID directly.
                        if (uiDataLength == 10)
                        {
                            uiDataLength = 6;
                        }
                        SetOnProgressLED(uiDataLength);

                        return;
                    }),
                DispatcherPriority.Render);
            }
        }

        /// <summary>
        /// 計測フローの表示色の変更処理
        /// </summary>
        /// <param name="iProgID">計測フローの番号</param>
        public void SetOnProgressLED(int iProgID)
        {
            if (SWTraceProgressList == null)
                return;

            // The matching stage is lit and every other stage is cleared; an ID with no matching
            // stage turns all of them off.
            foreach (var item in SWTraceProgressList)
            {
                if (iProgID == item.ProgID)
                {
                    item.IsRun = true;
                }
                else
                {
                    item.IsRun = false;
                }
            }
        }

        /// <summary>
        /// グラフ初期化
        /// </summary>
        private void InitChart()
        {
            if (m_Chart == null)
            {
                return;
            }

            // The handlers are removed before being added, so repeated InitChart calls never
            // attach them twice.
            m_Chart.ActionEnter -= M_Chart_ActionEnter;
            m_Chart.ActionLeave -= M_Chart_ActionLeave;

            m_Chart.ActionEnter += M_Chart_ActionEnter;
            m_Chart.ActionLeave += M_Chart_ActionLeave;

            // m_Initializing stays true until the Loaded-priority callback at the end of this
            // method runs.
            m_Initializing = true;
            m_HighPrecisionFlg = false;

            m_Chart.BeginUpdate();

            LineAreaOptions.SetOptimizationRadius(m_Chart, 1);

            // X軸初期化
            m_BaseX.Min = 0;
            // The X axis starts at 0..125 with major ticks every 25 (125 / 5) and minor ticks
            // every 12.5.
            m_BaseX.Max = 125;
            m_BaseX.AutoMin = false;
            m_BaseX.AutoMax = false;
            m_BaseX.AnnoFormat = "F3";
            m_BaseX.MajorUnit = m_BaseX.Max / 5.0;
            m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2.0;
            m_BaseX.MajorTickHeight = 10;
            m_BaseX.MajorTickOverlap = .5;
            m_BaseX.MajorGridStrokeDashes = new DoubleCollection { 2, 2 };
            m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2.0;
            m_BaseX.MinorGridStroke = m_BaseX.MajorGridStroke;
            m_BaseX.MinorGridStrokeDashes = new DoubleCollection { 2, 2 };
            m_BaseX.MinorTickHeight = 6;
            m_BaseX.MinorTickOverlap = .5;

            // The view's X axis control is bound two-way to the base X axis Value, so scrolling
            // either one moves the other.
            Binding axisxValue = new Binding("Value");
            axisxValue.Source = m_BaseX;
            axisxValue.Mode = BindingMode.TwoWay;
            m_SwChartView.uiAxisDataX.SetBinding(Axis.ValueProperty, axisxValue);

            // Y軸初期化
            m_BaseY.AutoMin = false;
            m_BaseY.AutoMax = false;
            // The base Y axis starts at -5..5 with a unit of 1, the range OnZoom restores when
            // leaving zoom.
            m_BaseY.Min = -5;
            m_BaseY.Max =  5;
            m_BaseY.MajorUnit = 1;
            m_BaseY.AnnoFormat = "F0";
            m_BaseY.UseExactLimits = false;
            Binding axisyValue = new Binding("Value");
            axisyValue.Source = m_BaseY;
            axisyValue.Mode = BindingMode.TwoWay;
            m_SwChartView.uiAxisDummy.SetBinding(Axis.ValueProperty, axisyValue);

            // Each analog axis starts disabled and gray, and its Tag holds its index, which
            // SetSettingDispData passes to SetRangeY.
            for (int i = 0; i < m_ListAxisY.Count(); i++)
            {
                Axis axis = m_ListAxisY[i];
                axis.Foreground = Brushes.DimGray;

                axis.AutoMax = false;
                axis.AutoMin = false;
                axis.Min = -5;
                axis.Max = 5;
                axis.UseExactLimits = false;
                axis.AnnoFormat = "F0";
                axis.Tag = i;
                axis.IsDependent = false;
                axis.MajorGridStroke = Brushes.Transparent;
                axis.MinorGridStroke = Brushes.Transparent;
                axis.IsEnabled = false;
                axis.MinScale = MIN_AXIS_SCALE;

                // The title text color and the property control background follow the axis
                // Foreground, so a color set later on the axis recolors both.
                Binding foreground = new Binding("Foreground");
                foreground.Source = axis;
                foreground.Mode = BindingMode.TwoWay;
                m_ListAnlgTitle[i].SetBinding(TextBlock.ForegroundProperty, foreground);
                m_ListAnlgTitle[i].Text =
                    string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), (i + 1),
                                        _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));

                m_ListAnlgProperty[i].SetBinding(Control.BackgroundProperty, foreground);

                // The scale control's enabled state follows the axis, which SetSettingDispData
                // enables only for valid channels.
                Binding enable = new Binding("IsEnabled");
                enable.Source = axis;
                enable.Mode = BindingMode.TwoWay;
                m_ListAnlgYScale[i].SetBinding(UIElement.IsEnabledProperty, enable);

                // Every analog axis takes its Value from m_BaseY, so panning the base axis moves
                // all channels together.
                Binding axisyValueTmp = new Binding("Value");
                axisyValueTmp.Source = m_BaseY;
                axisyValueTmp.Mode = BindingMode.TwoWay;
                axis.SetBinding(Axis.ValueProperty, axisyValueTmp);
            }

            for (int i = 0; i < m_ListIOY.Count(); i++)
            {
                Axis axis = m_ListIOY[i];
                axis.Foreground = Brushes.DimGray;

                axis.AutoMax = false;
                axis.AutoMin = false;
                // I/O axes start hidden at -10..10, and their dependent converter doubles each
                // value.
                axis.Min = -10;
                axis.Max = 10;
                axis.UseExactLimits = false;
                axis.Tag = i;
                axis.Visible = false;
                axis.IsDependent = false;
                axis.MajorGridStroke = Brushes.Transparent;

                axis.DependentAxisConverter = (y =>
                {
                    return (y * 2);
                });
                axis.IsEnabled = false;
                axis.MinScale = MIN_AXIS_SCALE;

                Binding foreground = new Binding("Foreground");
                foreground.Source = axis;
                foreground.Mode = BindingMode.TwoWay;
                m_ListIOName[i].SetBinding(TextBlock.ForegroundProperty, foreground);
                m_ListIOName[i].Text =
                    String.Format("I/O{0}: {1}", i + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));

                m_ListIOProperty[i].SetBinding(Control.BackgroundProperty, foreground);

                Binding enable = new Binding("IsEnabled");
                enable.Source = axis;
                enable.Mode = BindingMode.TwoWay;
                // The offset control and the name label are enabled and disabled together with the
                // I/O axis.
                m_ListOffsetIO[i].SetBinding(UIElement.IsEnabledProperty, enable);
                m_ListIOName[i].SetBinding(UIElement.IsEnabledProperty, enable);

                Binding axisyValueTmp = new Binding("Value");
                axisyValueTmp.Source = m_BaseY;
                axisyValueTmp.Mode = BindingMode.TwoWay;
                axis.SetBinding(Axis.ValueProperty, axisyValueTmp);
            }

            // The panels are set up before EndUpdate, so their changes are drawn in the same
            // update.
            InitChartPanel();

            m_Chart.EndUpdate();

            // m_SwServoInfo is read here without a null check, so it must be set before InitChart.
            // For displays other than ONLINE_SERVO the cursor display is turned off and zoom is
            // left through the OnZoom toggle.
            if (!m_SwServoInfo.DispCategoly.Equals(DispDataType.ONLINE_SERVO))
            {
                if (IsCheckedDispCursor)
                {
                    IsCheckedDispCursor = false;
                }
                if (m_ZoomState)
                {
                    OnZoom();
                }
            }

            var dispatcher = m_Chart.Dispatcher;
            // Loaded priority runs after the queued layout work, so m_Initializing covers the
            // changes made during this method.
            dispatcher.BeginInvoke(new System.Action(() => { m_Initializing = false; }), DispatcherPriority.Loaded);
        }

        #endregion Private method

        #region Public method
        public bool SetSettingDispData(MaTraceFileData data)
        {
            // Returns false only when there is no chart; otherwise the data is applied and true is
            // returned.
            bool bCheck = false;
            if (m_Chart != null)
            {
                m_Chart.BeginUpdate();

                // All existing series are removed before the new data is applied.
                m_Chart.Data.Children.Clear();

                // アナログ項目
                for (int i = 0; i < data.DataTrace.Count(); i++)
                {
                    // The index i also selects the title, axis and CDCursorList entry, so
                    // DataTrace must not have more entries than those lists.
                    MaTraceItem item = data.DataTrace[i];

                    TextBlock title = m_ListAnlgTitle[i];
                    Axis axisY = m_ListAxisY[i];

                    // A null item or an Id of short.MaxValue marks an unused channel: its axis is
                    // disabled and its title shows the invalid-status text.
                    if (item == null || item.Id == short.MaxValue)
                    {
                        title.Text
                            = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), i + 1,
                                                                        _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));

                        axisY.IsEnabled = false;
                    }
                    else
                    {
                        axisY.IsEnabled = true;
                        title.Text
                            = string.Format(_resourceService.GetResourceString(_resxName, "SW_CHART_YTITLE_FORMAT_ANLG"), i + 1, (item.Name + item.Unit));
                        CDCursorList[i].CursorCDUnit = item.Unit;
                        axisY.Foreground = ConvertSolidColorBrushFromInt(item.ItemColor);

                        // The lambda captures this iteration's axisY, so each axis converts its
                        // values against itself.
                        axisY.DependentAxisConverter = (y =>
                        {
                            return (ConvertAnalogAxisYValue(y, axisY));
                        });
                    }
                }

                // I/O項目
                for (int i = 0; i < data.IOTrace.Count(); i++)
                {
                    MaTraceItem item = data.IOTrace[i];

                    // The same index rule holds for I/O items: IOTrace must fit m_ListIOName and
                    // m_ListIOY.
                    TextBlock title = m_ListIOName[i];
                    Axis axisY = m_ListIOY[i];

                    if (item == null || item.Id == short.MaxValue)
                    {
                        title.Text
                         = String.Format("I/O{0}: {1}", i + 1, _resourceService.GetResourceString(_resxName, "CHART_STATUS_INVALID"));

                        axisY.IsEnabled = false;
                    }
                    else
                    {
                        axisY.IsEnabled = true;
                        title.Text = string.Format("I/O{0}: {1}", i + 1, item.Name);

                        axisY.Foreground = ConvertSolidColorBrushFromInt(item.ItemColor);
                    }
                }

                #region MF-1設定情報の取得
                // The option row appears only when the first option is SETTING_TIME and there is
                // exactly one measured axis; Options[0] is read without checking that the list is
                // not empty.
                if (data.Options != null
                    && data.Options[0].Option == (int)DataItem.Option.SETTING_TIME
                    && data.MeasureAxes.Count == 1)
                {
                    OptionNm = _resourceService.GetResourceString(_resxName, "OPTION_SETTINGTIME");
                    // A value of uint.MaxValue is shown as "-".
                    if (data.Options[0].Value != uint.MaxValue)
                    {
                        OptionVal = data.Options[0].Value.ToString();
                    }
                    else
                    {
                        OptionVal = "-";
                    }
                    OptionUnit = "ms";
                    VisibilityOption = Visibility.Visible;
                }
                else
                {
                    VisibilityOption = Visibility.Collapsed;
                    OptionNm = string.Empty;
                    OptionVal = string.Empty;
                    OptionUnit = string.Empty;
                }
                #endregion

                // X軸サイズの再設定
                double backupMax = m_BaseX.Max;
                // The X maximum is SamplingCycle × SettingCycle × DataSize / 1000; for example 1 ×
                // 2 × 1000 gives 2.
                m_BaseX.Max = (double)data.SamplingCycle * data.SettingCycle * data.DataSize / 1000d;

                // X軸メモリ表示用保持
                int sizex1 = data.DataSize / REF_POINT;
                // DataSize is first cut down to a whole multiple of REF_POINT by integer division,
                // and the major tick is one fifth of the span for that reduced size.
                double major = data.SamplingCycle * data.SettingCycle * (sizex1 * REF_POINT) / 1000;
                m_BaseX.MajorUnit = major / 5;
                m_BaseX.MinorUnit = m_BaseX.MajorUnit / 2.0;

                // This unit is kept in m_BackupXUnit.
                m_BackupXUnit = m_BaseX.MajorUnit;

                m_Chart.EndUpdate();

                // Runs after EndUpdate; every analog axis with a Tag gets SetRangeY with its own
                // index and 0.
                for (int iLoop = 0; iLoop < m_ListAxisY.Count; iLoop++)
                {
                    Axis axis = m_ListAxisY[iLoop];

                    if (axis.Tag != null)
                    {
                        int tag = (int)axis.Tag;
                        SetRangeY(axis, tag, 0);
                    }
                }

                CreateXRangeData(false, 0, data.DataSize);

                // Zoom, cursor and axis-selection controls are turned off after a new file loads.
                IsEnabledZoom = false;
                IsEnabledCursor = false;
                IsEnabledDispAxis = false;

                CreateDispAxisList(data);

                for (int i = 0; i < m_ListAxisY.Count; i++)
                {
                    // All zero markers are hidden for the new data.
                    m_ZeroAnlg[i].Visibility = Visibility.Hidden;
                }
                for (int i = 0; i < m_ListIOY.Count; i++)
                {
                    m_ZeroIO[i].Visibility = Visibility.Hidden;
                }

                m_IsCursolVis = false;
                // Placed cursors keep their relative position on the new X axis. Example: a cursor
                // at 50 with an old maximum of 125 sits at 40%, so with a new maximum of 2 it
                // moves to 0.8. Skipped when either maximum is 0, to avoid dividing by zero.
                if (m_BaseX.Max != 0 && backupMax != 0)
                {
                    for (var i = 0; i < 2; i++)
                    {
                        // Equals on boxed doubles treats NaN as equal to NaN, so a cursor whose X
                        // is NaN counts as not placed and is skipped.
                        if (!Equals(m_CursolLine[i].DataPoint.X, double.NaN))
                        {
                            // パーセントに変換
                            double Parcent = m_CursolLine[i].DataPoint.X / backupMax;
                            var setPoint = m_BaseX.Max * Parcent;

                            // Only X is kept; Y is set to NaN.
                            m_CursolLine[i].DataPoint = new Point(setPoint, double.NaN);
                            m_IsCursolVis = true;
                        }
                    }
                }
                bCheck = true;
            }
            return bCheck;
        }

        /// <summary>
        /// 履歴比較データ追加
        /// </summary>
        /// <param name="item"></param>
        public void AddOverlayData(SWHistoryItem item)
        {
            // 追加対象がある場合
            if (m_OverlayItem.FirstOrDefault(x => x.Equals(item)) == null)
            {
                // Items equal to one already in the list are ignored. The display file goes to
                // index 0 and any other item to the end, and that index is passed to
                // SetOverlayDispDataEx.
                int iInsertNo = 0;
                if (m_SwServoInfo.BaseData.DispFileData.Equals(item.FileData))
                {
                    // 表示用ファイルは先頭に入れる
                    m_OverlayItem.Insert(0, item);
                }
                else
                {
                    //表示用ファイルでは無い場合
                    m_OverlayItem.Add(item);

                    //最終行
                    iInsertNo = m_OverlayItem.Count - 1;
                }

                SetOverlayDispDataEx(iInsertNo);
            }
        }

        /// <summary>
        /// Overlay点滅処理
        /// </summary>
        /// <param name="item">選択された項目</param>
        public void BlinkData(SWHistoryItem item)
        {
            // グラフデータが存在しない場合は抜ける
            if (m_Chart.Data.Children == null || m_Chart.Data.Children.Count == 0) return;

            // Only series tagged with AxisDataConnectionInfo are visited, and each is cast to
            // SWXYDataSeries.
            foreach (SWXYDataSeries series in m_Chart.Data.Children.Where((x) => { return x.Tag != null && x.Tag as AxisDataConnectionInfo != null; }))
            {
                // 表示対象の場合は点滅。
                if ((series.Tag as AxisDataConnectionInfo).HistoryItem.Equals(item) && m_OverlayItem.Count > 1)
                {
                    // The selected item's series blinks only when more than one overlay item
                    // exists: opacity goes from 1 to 0 in 0.15 s and back, three times.
                    DoubleAnimation anim = new DoubleAnimation();
                    anim.From = 1;
                    anim.To = 0;
                    anim.Duration = new Duration(TimeSpan.FromSeconds(0.15));
                    anim.AutoReverse = true;
                    anim.RepeatBehavior = new RepeatBehavior(3);

                    series.BeginAnimation(FrameworkElement.OpacityProperty, anim);
                    series.Opacity = 1;
                }
                else
                {
                    // Passing null stops any running blink. Other series are dimmed to 0.3 while
                    // overlaying, or kept at full opacity when only one item is shown.
                    series.BeginAnimation(FrameworkElement.OpacityProperty, null);
                    if (m_OverlayItem.Count > 1)
                    {
                        series.Opacity = 0.3;
                    }
                    else
                    {
                        series.Opacity = 1;
                    }
                }
            }
        }

        #endregion Public method
    }
}

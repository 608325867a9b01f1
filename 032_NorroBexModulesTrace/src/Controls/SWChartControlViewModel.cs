/*
 * Wires a chart view's controls into parallel four-entry lists: analog Y axes, IO axes, cursor
 * lines and zero markers. It then turns button clicks, combo selections, slider moves and
 * scrollbar moves into axis range changes, cursor visibility and edits to the loaded trace file
 * data. Each handler reads a channel number from the sender's Tag and uses it to index those
 * lists. The flags m_IsOverlayMode and m_Initializing stop handlers from writing back to file data
 * and calling SetEdit(true), and m_OnAuto makes the Y combo skip its own range change after
 * OnAuto. The display-axis popup runs in three steps: SelectDispAxis takes a backup,
 * OKSelectDispAxis marks acceptance, and the Closed handler either restores or applies.
 */
using C1.WPF.C1Chart;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace NorroBex.Modules.Trace.Controls
{
    public partial class SWChartControlViewModel : BindableBase, IDisposable
    {
        #region コンストラクタ

        /// <summary>
        /// Handlers parse the sender's Tag as an int and use it to index these lists, so position 0
        /// to 3 in each list is the channel that number selects. SetInit sizes its per-channel
        /// lists from these counts, so this must run first.
        /// </summary>
        private void GetViewCtrl()
        {
            this.m_Chart = m_SwChartView.uiChartSW;
            this.m_BaseX = m_SwChartView.uiAxisBaseX;
            this.m_BaseY = m_SwChartView.uiAxisBaseY;

            // Analog channel axes whose Min, Max, MajorUnit and label format are changed by the
            // range combos and offset sliders.
            this.m_ListAxisY = new List<Axis>()
            {
                m_SwChartView.uiAxisCH1, m_SwChartView.uiAxisCH2, m_SwChartView.uiAxisCH3, m_SwChartView.uiAxisCH4
            };
            this.m_ListAnlgTitle = new List<TextBlock>()
            {
                m_SwChartView.uiCHTitle1, m_SwChartView.uiCHTitle2, m_SwChartView.uiCHTitle3, m_SwChartView.uiCHTitle4
            };
            this.m_ListAnlgProperty = new List<Button>()
            {
                m_SwChartView.uiBtnCHProperty1, m_SwChartView.uiBtnCHProperty2, m_SwChartView.uiBtnCHProperty3, m_SwChartView.uiBtnCHProperty4
            };
            this.m_ListOffsetSlider = new List<Slider>()
            {
                m_SwChartView.uiSliderCH1, m_SwChartView.uiSliderCH2, m_SwChartView.uiSliderCH3, m_SwChartView.uiSliderCH4
            };
            this.m_ListAnlgYScale = new List<StackPanel>()
            {
                m_SwChartView.uiSPCHScale1, m_SwChartView.uiSPCHScale2, m_SwChartView.uiSPCHScale3, m_SwChartView.uiSPCHScale4
            };
            this.m_ListAnlgYCombo = new List<ComboBox>()
            {
                m_SwChartView.uiCmbYRange1, m_SwChartView.uiCmbYRange2, m_SwChartView.uiCmbYRange3, m_SwChartView.uiCmbYRange4
            };

            // IO channel axes. The vertical scrollbar scrolls them with the analog axes, and
            // SetIOOffset matches data series to them by name.
            this.m_ListIOY = new List<Axis>()
            {
                m_SwChartView.uiAxisIO1, m_SwChartView.uiAxisIO2, m_SwChartView.uiAxisIO3, m_SwChartView.uiAxisIO4
            };
            this.m_ListIOName = new List<TextBlock>()
            {
                m_SwChartView.uiTBIOName1, m_SwChartView.uiTBIOName2, m_SwChartView.uiTBIOName3, m_SwChartView.uiTBIOName4
            };
            this.m_ListOffsetIO = new List<StackPanel>()
            {
                m_SwChartView.uiSpOffsetIO1, m_SwChartView.uiSpOffsetIO2, m_SwChartView.uiSpOffsetIO3, m_SwChartView.uiSpOffsetIO4
            };
            this.m_ListIOProperty = new List<Button>()
            {
                m_SwChartView.uiBtnIOProperty1, m_SwChartView.uiBtnIOProperty2, m_SwChartView.uiBtnIOProperty3, m_SwChartView.uiBtnIOProperty4
            };


            // Cursor lines in order A, B, C, D. The horizontal scroll handler checks A and B
            // (indexes 0 and 1) by X; the vertical one checks C and D (indexes 2 and 3) by Y.
            this.m_CursolLine = new List<ChartPanelObject>()
            {
                m_SwChartView.uiCPCursorALine, m_SwChartView.uiCPCursorBLine, m_SwChartView.uiCPCursorCLine, m_SwChartView.uiCPCursorDLine
            };

            this.m_ZeroAnlg = new List<ChartPanelObject>()
            {
                m_SwChartView.uiCPZero1, m_SwChartView.uiCPZero2, m_SwChartView.uiCPZero3, m_SwChartView.uiCPZero4
            };
            this.m_PolyAnlg = new List<Polygon>()
            {
                m_SwChartView.uiPoly1, m_SwChartView.uiPoly2, m_SwChartView.uiPoly3, m_SwChartView.uiPoly4
            };
            this.m_ZeroIO = new List<ChartPanelObject>()
            {
                m_SwChartView.uiCPZeroIO1, m_SwChartView.uiCPZeroIO2, m_SwChartView.uiCPZeroIO3, m_SwChartView.uiCPZeroIO4
            };
            this.m_PolyIO = new List<Polygon>()
            {
                m_SwChartView.uiPolyIO1, m_SwChartView.uiPolyIO2, m_SwChartView.uiPolyIO3, m_SwChartView.uiPolyIO4
            };

            // Ties the chart base grid's enabled state to the IsEnabled property of the object
            // held in the view's Tag.
            var bind = new System.Windows.Data.Binding("IsEnabled");
            bind.Source = this.m_SwChartView.Tag;
            this.m_SwChartView.uiGdChartBase.SetBinding(Control.IsEnabledProperty, bind);

            #region イベント追加

            // Analog property buttons open the axis property display with kind 0, and IO buttons
            // below use kind 1. Both do nothing until the chart holds at least one data series.
            foreach (var item in this.m_ListAnlgProperty)
            {
                item.Click += new RoutedEventHandler((s, e) =>
                {
                    var tmpBtn = s as Button;
                    if (tmpBtn == null || tmpBtn.Tag == null || this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                        return;
                    // int.Parse throws if the Tag text is not an integer.
                    int iNo = int.Parse(tmpBtn.Tag.ToString());

                    DispAxisYProperty(0, this.m_ListAxisY[iNo]);
                });
            }

            foreach (var item in this.m_ListIOProperty)
            {
                item.Click += new RoutedEventHandler((s, e) =>
                {
                    var tmpBtn = s as Button;
                    if (tmpBtn == null || tmpBtn.Tag == null || this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                        return;
                    int iNo = int.Parse(tmpBtn.Tag.ToString());

                    DispAxisYProperty(1, this.m_ListIOY[iNo]);
                });
            }

            foreach (var item in this.m_ListAnlgYCombo)
            {
                item.SelectionChanged += new SelectionChangedEventHandler((s, e) =>
                {
                    var tmpC = s as ComboBox;
                    if (tmpC == null || tmpC.Tag == null || this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                        return;
                    int iNo = int.Parse(tmpC.Tag.ToString());

                    // RangeComboInfo is indexed by the same channel number. A disabled axis
                    // ignores range selections.
                    if (RangeComboInfo == null || !this.m_ListAxisY[iNo].IsEnabled)
                        return;

                    if (m_SwServoInfo.BaseData == null || this.m_SwServoInfo.BaseData.DispFileData == null)
                        return;

                    // Picks label decimals from the selected step. 0.1 gives one decimal ("F1"),
                    // 0.01 gives two ("F2"), and any other step gives whole numbers.
                    if (RangeComboInfo[iNo].SelectVal == 0.1)
                        this.m_ListAxisY[iNo].AnnoFormat = "F1";
                    else if (RangeComboInfo[iNo].SelectVal == 0.01)
                        this.m_ListAxisY[iNo].AnnoFormat = "F2";
                    else
                        this.m_ListAxisY[iNo].AnnoFormat = "F0";

                    var newData = this.m_SwServoInfo.BaseData.DispFileData;
                    // All four cases differ only in which ComboLeftValN field of the display file
                    // data they compare and store.
                    switch (iNo)
                    {
                        case 0:
                            // Acts when the selection differs from the stored value. In overlay
                            // mode the stored value is never updated, so the axis's current
                            // MajorUnit is compared as well.
                            if (newData.ComboLeftVal1 != RangeComboInfo[iNo].SelectVal || (this.m_IsOverlayMode && this.m_ListAxisY[iNo].MajorUnit != RangeComboInfo[iNo].SelectVal))
                            {
                                // After OnAuto has auto-ranged the axis, the selection change it
                                // causes must not overwrite that range, so the flag skips
                                // SetRangeY once and is cleared here.
                                if (!m_OnAuto)
                                    SetRangeY(this.m_ListAxisY[iNo], iNo, RangeComboInfo[iNo].SelectVal, true);
                                m_OnAuto = false;
                                // The selection is persisted and the data marked edited only
                                // outside overlay mode and initialization.
                                if (!this.m_IsOverlayMode && !this.m_Initializing)
                                {
                                    newData.ComboLeftVal1 = RangeComboInfo[iNo].SelectVal;
                                    SetEdit(true);
                                }
                            }
                            break;
                        case 1:
                            if (newData.ComboLeftVal2 != RangeComboInfo[iNo].SelectVal || (this.m_IsOverlayMode && this.m_ListAxisY[iNo].MajorUnit != RangeComboInfo[iNo].SelectVal))
                            {
                                if (!m_OnAuto)
                                    SetRangeY(this.m_ListAxisY[iNo], iNo, RangeComboInfo[iNo].SelectVal, true);
                                m_OnAuto = false;
                                if (!this.m_IsOverlayMode && !this.m_Initializing)
                                {
                                    newData.ComboLeftVal2 = RangeComboInfo[iNo].SelectVal;
                                    SetEdit(true);
                                }
                            }
                            break;
                        case 2:
                            if (newData.ComboLeftVal3 != RangeComboInfo[iNo].SelectVal || (this.m_IsOverlayMode && this.m_ListAxisY[iNo].MajorUnit != RangeComboInfo[iNo].SelectVal))
                            {
                                if (!m_OnAuto)
                                    SetRangeY(this.m_ListAxisY[iNo], iNo, RangeComboInfo[iNo].SelectVal, true);
                                m_OnAuto = false;
                                if (!this.m_IsOverlayMode && !this.m_Initializing)
                                {
                                    newData.ComboLeftVal3 = RangeComboInfo[iNo].SelectVal;
                                    SetEdit(true);
                                }
                            }
                            break;
                        case 3:
                            if (newData.ComboLeftVal4 != RangeComboInfo[iNo].SelectVal || (this.m_IsOverlayMode && this.m_ListAxisY[iNo].MajorUnit != RangeComboInfo[iNo].SelectVal))
                            {
                                if (!m_OnAuto)
                                    SetRangeY(this.m_ListAxisY[iNo], iNo, RangeComboInfo[iNo].SelectVal, true);
                                m_OnAuto = false;
                                if (!this.m_IsOverlayMode && !this.m_Initializing)
                                {
                                    newData.ComboLeftVal4 = RangeComboInfo[iNo].SelectVal;
                                    SetEdit(true);
                                }
                            }
                            break;
                    }
                });
            }

            // Returns early when the base X axis already uses the selected unit, so a matching
            // selection does not re-apply the range. Unlike the Y combos, the value is stored in
            // BaseHistoryItem.FileData.
            m_SwChartView.uiCmbXRange.SelectionChanged += new SelectionChangedEventHandler((s, e) =>
            {
                if (!(s is ComboBox) || this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                    return;

                if (this.XRangeComboInfo == null || this.m_BaseX.MajorUnit == this.XRangeComboInfo.SelectVal)
                    return;

                SetRangeX(this.XRangeComboInfo.SelectVal);
                // The range is applied in overlay mode and during initialization too; only the
                // save and edit mark are skipped.
                if (this.m_IsOverlayMode || this.m_Initializing)
                    return;

                var newData = this.m_SwServoInfo.BaseHistoryItem.FileData;
                if (newData.ComboBaseVal != this.XRangeComboInfo.SelectVal)
                {
                    newData.ComboBaseVal = this.XRangeComboInfo.SelectVal;
                    SetEdit(true);
                }
            });

            // The slider value becomes the centre of the analog axis, which always spans ten major
            // units around it.
            foreach (var item in this.m_ListOffsetSlider)
            {
                item.ValueChanged += new RoutedPropertyChangedEventHandler<double>((s, e) =>
                {
                    var tmpS = s as Slider;
                    if (tmpS == null || tmpS.Tag == null || this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                        return;

                    if (e.OldValue == e.NewValue)
                        return;

                    int iNo = int.Parse(tmpS.Tag.ToString());
                    Axis tmpY = this.m_ListAxisY[iNo];

                    if (!tmpY.IsEnabled)
                        return;

                    // The centre is truncated to a whole number unless the major unit is below 1.
                    // Example: value 12.7 with unit 2 gives centre 12, Min 2, Max 22; with unit
                    // 0.5 it gives centre 12.7, Min 10.2, Max 15.2.
                    double dNewV = (long)e.NewValue;

                    double dUnit = tmpY.MajorUnit;
                    if (dUnit < 1)
                        dNewV = e.NewValue;

                    // BeginUpdate/EndUpdate batch the Min and Max assignments into one chart
                    // update.
                    this.m_Chart.BeginUpdate();

                    // Moving down sets Min first and moving up sets Max first, so Min never
                    // exceeds Max between the two assignments. Example: range 2..22 moved to
                    // centre 50 sets Max 60 before Min 40; setting Min first would briefly give
                    // 40..22.
                    if (e.OldValue > e.NewValue)
                    {
                        tmpY.Min = dNewV - dUnit * 5;
                        tmpY.Max = dNewV + dUnit * 5;
                    }
                    else
                    {
                        tmpY.Max = dNewV + dUnit * 5;
                        tmpY.Min = dNewV - dUnit * 5;
                    }

                    this.m_Chart.EndUpdate();

                    // Position keeps the untruncated slider value.
                    AxisMajorUnit[iNo].Position = e.NewValue;

                    UpdateAxis(tmpY);

                    // The new position is saved only outside overlay mode and initialization, and
                    // only when a base history item exists.
                    if (this.m_IsOverlayMode || this.m_Initializing)
                        return;

                    if (this.m_SwServoInfo.BaseHistoryItem != null)
                    {
                        var tmpData = this.m_SwServoInfo.BaseHistoryItem.FileData;
                        if (tmpData.GDataSliderLeftPos[iNo] != this.AxisMajorUnit[iNo].Position)
                        {
                            // The saved position is an int, so the cast truncates a fractional
                            // slider value (12.7 is stored as 12).
                            tmpData.GDataSliderLeftPos[iNo] = (int)this.AxisMajorUnit[iNo].Position;
                            SetEdit(true);
                        }
                    }
                });
            }
            this.m_SwChartView.uiScrollBar_AxisX.AxisRangeChanged += new AxisRangeChangedEventHandler(ScllorX_AxisRangeChanged);

            this.m_SwChartView.uiScrollBar_AxisY.AxisRangeChanged += new AxisRangeChangedEventHandler(ScllorY_AxisRangeChanged);

            m_SwChartView.uiPopSelectDispAxis.Closed += UiPopSelectDispAxis_Closed;

            #endregion
        }

        #endregion コンストラクタ


        #region メソッド

        /// <summary>
        /// Shows or hides cursors A and B depending on whether their X lies inside the visible
        /// window. Cursor C and D visibility is handled by the vertical scroll handler.
        /// </summary>
        private void ScllorX_AxisRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            if (!IsCheckedDispCursor)
                return;

            if (!IsCheckedABCursor)
                return;

            //横のスクロールバーが動いたときに発生する。現在のカーソルラインの描画位置でヒドゥンを制御
            double baseLength = m_BaseX.Max;
            // The X range is taken as 0 to Max. Example: Max 1000 and Scale 0.25 give a 250-wide
            // window; scroll Value 0.5 places it at 375 to 625.
            double viewLength = baseLength * m_BaseX.Scale;
            double displayAreaMin = (baseLength - viewLength) * e.Value;
            double displayAreaMax = displayAreaMin + viewLength;

            //各カーソルラインについて表示領域か否かを判定 カーソルAとBのみスクロール移動でコントロールする
            for (int cursorline = 0; cursorline < 2; cursorline++)
            {
                var k = m_CursolLine[cursorline];
                double pos = k.DataPoint.X;
                if (pos < displayAreaMin || pos > displayAreaMax)
                {
                    if (cursorline == 0) CursorAVisibility = Visibility.Collapsed;
                    if (cursorline == 1) CursorBVisibility = Visibility.Collapsed;
                }
                else
                {
                    if (cursorline == 0) CursorAVisibility = Visibility.Visible;
                    if (cursorline == 1) CursorBVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Runs on every vertical scroll: all analog and IO axes take the base Y axis's scroll
        /// value so they move together. Cursor visibility is then updated only when cursors C and D
        /// are enabled.
        /// </summary>
        private void ScllorY_AxisRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            this.m_Chart.BeginUpdate();
            for (int i = 0; i < this.m_ListAxisY.Count(); ++i)
                this.m_ListAxisY[i].Value = this.m_BaseY.Value;

            for (int i = 0; i < this.m_ListIOY.Count(); ++i)
                this.m_ListIOY[i].Value = this.m_BaseY.Value;
            this.m_Chart.EndUpdate();

            if (!IsCheckedDispCursor)
                return;

            if (!IsCheckedCDCursor)
                return;

            //縦のスクロールバーが動いたときに発生する。現在のカーソルラインの描画位置でヒドゥンを制御

            //先ずグラフ描画領域を求める
            var baseMin = m_BaseY.Min;
            var baseMax = m_BaseY.Max;

            // Example: Min -10, Max 10, Scale 0.5 give a 10-high window; scroll Value 0.25 places
            // it at -7.5 to 2.5.
            var viewLength = (baseMax - baseMin) * m_BaseY.Scale;
            var displayAreaMin = baseMin + (baseMax - baseMin - viewLength) * e.Value;
            var displayAreaMax = displayAreaMin + viewLength;

            //各カーソルラインについて表示領域か否かを判定　C,Dのみ
            for (int cursorline = 2; cursorline < 4; cursorline++)
            {
                var k = m_CursolLine[cursorline];
                var pos = k.DataPoint.Y;
                if (pos < displayAreaMin || pos > displayAreaMax)
                {
                    if (cursorline == 2) CursorCVisibility = Visibility.Collapsed;
                    if (cursorline == 3) CursorDVisibility = Visibility.Collapsed;
                }
                else
                {
                    if (cursorline == 2) CursorCVisibility = Visibility.Visible;
                    if (cursorline == 3) CursorDVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Any close other than through OKSelectDispAxis leaves the flag false, so each backed-up
        /// entry is reverted with CancelChange. The display axes are re-applied in both cases.
        /// </summary>
        private void UiPopSelectDispAxis_Closed(object sender, EventArgs e)
        {
            if (!m_SelectDispPopOKFlg)
            {
                foreach (var it in m_BacupDispAxis)
                {
                    it.CancelChange();
                }
            }

            UpdataDispAxis();
        }

        /// <summary>
        /// Re-places cursors C and D (when enabled) by calling their data-point handler with null
        /// arguments, then moves the zero markers to match the new axis ranges.
        /// </summary>
        private void UpdateAxis(Axis axis)
        {
            if (this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                return;

            if (IsCheckedCDCursor)
            {
                for (uint cursor = 2; cursor <= 3; cursor++)
                    CursorY_DataPointChanged(m_CursolLine[(int)cursor], null);
            }

            UpdateZeroMarkPosi();
        }

        /// <summary>
        /// One offset step moves the IO data by 2 but the zero marker position by 1. Example:
        /// iOffset 1 adds 2 to every value on that IO axis and raises IOZeroPosi by 1. The step
        /// count is accumulated in GDataintDummy only outside overlay mode and initialization.
        /// </summary>
        private void UpdateIOOffset(int iYNo, int iOffset)
        {
            if (this.m_Chart == null || this.m_Chart.Data == null || this.m_Chart.Data.Children.Count == 0)
                return;

            var dispData = this.m_SwServoInfo.BaseData.DispFileData;

            var tmpIO = this.m_ListIOY[iYNo];
            this.SetIOOffset(tmpIO, iOffset * 2);

            IOZeroPosi[iYNo] += iOffset;

            UpdateZeroMarkPosi();

            if (this.m_IsOverlayMode || this.m_Initializing)
                return;

            dispData.GDataintDummy[iYNo] += iOffset;
            SetEdit(true);
        }

        /// <summary>
        /// IO波形のオフセットの値を設定する。
        /// </summary>
        /// <param name="axis">IOの軸コンポーネント</param>
        /// <param name="iOffsetVal">オフセット値</param>
        private void SetIOOffset(Axis axis, int iOffsetVal)
        {
            // Series are matched to the IO axis by name. Each matching series gets a new shifted
            // list; a series whose ValuesSource is not a List<double> is left unshifted.
            m_Chart.BeginUpdate();
            //軸Yの名称と一致するデータ系列
            foreach (SWXYDataSeries item in m_Chart.Data.Children.Where(x => x.AxisY.Equals(axis.Name)))
            {
                var dataSource = item.ValuesSource as List<double>;
                if (dataSource != null)
                    //データ本体に対してオフセットを加筆
                    item.ValuesSource = dataSource.Select(x => x = x + iOffsetVal).ToList();
            }
            m_Chart.EndUpdate();
        }

        /// <summary>
        /// 初期化をする。
        /// </summary>
        private void SetInit()
        {
            // Depends on GetViewCtrl having filled the control lists, because the per-channel
            // loops below size themselves from them.
            BtnZoomNm = _resourceService.GetResourceString(_resxName, "SW_BTN_ZOOM_IN");

            SWTraceProgressList = CreateProgressList();

            // オフラインの場合、実行中サンプリングの表示はしない
            if (!m_SwServoInfo.IsOnline)
                VisibilityTraceProgress = Visibility.Hidden;

            // Adds one ItemMajorUnit and one zoom-back value of 0 per analog axis, so the offset
            // slider handler can index AxisMajorUnit by channel.
            for (int i = 0; i < this.m_ListAxisY.Count(); ++i)
            {
                AxisMajorUnit.Add(new ItemMajorUnit());
                m_YRangeZoomBackValue.Add(0);
            }

            for (int iLPNo = 0; iLPNo < this.m_ListIOY.Count(); ++iLPNo)
            {
                // IO channels 0 to 3 start with zero positions -1, -2, -3 and -4.
                IOZeroPosi.Add(-1 + (-1) * iLPNo);
            }

            // Y軸のレンジ登録
            CreateYRangeData();

            // x軸のレンジ登録
            CreateXRangeData();

            //軸やデータの初期化
            InitChart();


            // Left-button drag zooms and right-button drag pans.
            this.m_Action_Zoom.MouseButton = System.Windows.Input.MouseButton.Left;
            this.m_Action_Translate.MouseButton = System.Windows.Input.MouseButton.Right;
        }

        /// <summary>
        /// obj is the channel number as text; null or empty is ignored. SetRangeY is called with
        /// step 0 and false for automatic range. The flag is cleared again at Loaded priority, so
        /// it does not linger if no combo selection change follows.
        /// </summary>
        private void OnAuto(string obj)
        {
            if (string.IsNullOrEmpty(obj))
                return;

            var iYNo = int.Parse(obj);
            m_OnAuto = true;

            SetRangeY(m_ListAxisY[iYNo], iYNo, 0, false);
            m_Chart.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                m_OnAuto = false;
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Before opening the popup, stores each display axis entry's IsSelect, and each of its
        /// series' IsShow into IsShowBackup. The Closed handler calls CancelChange on these backups
        /// unless OK was pressed.
        /// </summary>
        private void SelectDispAxis()
        {
            if (m_ListAxisY == null || m_ListAxisY.Count == 0)
                return;

            // Reset on every open so that closing without OK counts as a cancel.
            m_SelectDispPopOKFlg = false;
            m_BacupDispAxis = new List<ItemBacupDispAxisInfo>();
            foreach (var item in m_DispAxis)
            {
                var c = new ItemBacupDispAxisInfo
                {
                    IsSelect = item.IsSelect,
                    Data = item.Data
                };

                foreach (var dataSeries in c.Data)
                {
                    dataSeries.IsShowBackup = dataSeries.IsShow;
                }


                m_BacupDispAxis.Add(c);
            }
            m_SwChartView.uiICDispAxis.ItemsSource = m_DispAxis;

            m_SwChartView.uiPopSelectDispAxis.IsOpen = true;
        }

        private void OKSelectDispAxis()
        {
            // The flag must be set before closing, because the Closed handler reads it when IsOpen
            // becomes false.
            m_SelectDispPopOKFlg = true;
            m_SwChartView.uiPopSelectDispAxis.IsOpen = false;
        }
        /// <summary>
        /// Builds the display axis list from the measured axes ordered by DataNo. The default name
        /// is "#" plus a two-digit DataNo (DataNo 3 gives "#03"). In normal mode it is replaced by
        /// the servo axis_str whose axis equals the measured axis No. settingData, when given, is
        /// used instead of the display file data.
        /// </summary>
        private void CreateDispAxisList(MaTraceFileData settingData = null)
        {
            if (m_ListAxisY == null || m_ListAxisY.Count == 0)
                return;

            m_DispAxis = new List<ItemDispAxisInfo>();
            if (!m_IsOverlayMode)
            {
                MaTraceFileData tmpData = m_SwServoInfo.BaseData.DispFileData;
                if (settingData != null)
                    tmpData = settingData;
                else if (tmpData == null)
                    return;
                foreach (var it in tmpData.MeasureAxes.OrderBy(x => x.DataNo))
                {
                    string axisNm = "#" + it.DataNo.ToString("00");

                    var tmpServo = tmpData.ServoInfo.FirstOrDefault(x => x.axis == it.No);
                    if (tmpServo != null)
                        axisNm = tmpServo.axis_str;

                    // The Where query is deferred, so the matching series are found when Data is
                    // enumerated, not when the entry is created.
                    var aaa = m_Chart.Data.Children.OfType<SWXYDataSeries>().Where(x => x.Tag != null && x.Tag is AxisDataConnectionInfo && ((AxisDataConnectionInfo)x.Tag).AxisDataNo == it.DataNo);
                    m_DispAxis.Add(new ItemDispAxisInfo
                    {
                        AxisNm = axisNm,
                        DataNo = it.DataNo,
                        Data = aaa
                    });
                }
            }
            else
            {
                // In overlay mode all overlay files are merged, and a DataNo already listed is
                // skipped, so the first file carrying it wins. Names always keep the "#NN" form
                // here.
                if (m_OverlayItem == null || m_OverlayItem.Count == 0)
                    return;
                foreach (var item in m_OverlayItem)
                {
                    MaTraceFileData tmpData = item.FileData;
                    if (tmpData == null)
                        continue;

                    foreach (var it in tmpData.MeasureAxes.OrderBy(x => x.DataNo))
                    {
                        string axisNm = "#" + it.DataNo.ToString("00");

                        if (m_DispAxis.Count != 0 && (m_DispAxis.Exists(x => x.DataNo == it.DataNo)))
                            continue;

                        var aaa = m_Chart.Data.Children.OfType<SWXYDataSeries>().Where(x => x.Tag != null && x.Tag is AxisDataConnectionInfo && ((AxisDataConnectionInfo)x.Tag).AxisDataNo == it.DataNo);
                        m_DispAxis.Add(new ItemDispAxisInfo
                        {
                            AxisNm = axisNm,
                            DataNo = it.DataNo,
                            Data = aaa
                        });
                    }
                }
            }

            // Joins the names with commas, such as "#01,#03". An empty list gives an empty string.
            string tmpDispAxis = string.Empty;
            foreach (var it in m_DispAxis)
            {
                tmpDispAxis += it.AxisNm + ",";
            }
            DispAxis = tmpDispAxis.TrimEnd(',');
        }
        #endregion メソッド
    }
}

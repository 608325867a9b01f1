/*
 * Holds one chart line for the trace screen: the selected parameter, its colour and brush, and
 * display settings such as group, axis and scroll ranges. It derives from Prism's BindableBase, so
 * bound views are told when the colour, selection or item list changes; the plain auto-properties
 * raise nothing. Setting SelectTraceVal also copies that parameter's UnitName into DataUnit, so
 * the displayed unit follows the selection.
 */
using Microsoft.Practices.Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using static NorroBex.Modules.Ripple.DataItem.ItemTraceData;

namespace NorroBex.Modules.Ripple.DataItem
{
    /// <summary>
    /// 画面で図を書くための必要項目
    /// </summary>
    public class ItemTraceData : BindableBase
    {
        private List<Double> pData { get; set; } = new List<Double>();                                      // 【表示用データの配列】X,Yの繰り返し


        public List<UInt16> usIndex { get; set; } = new List<UInt16>();                                     // 【0≦usIndex＜28】Txxxのno
        public List<String> szBmpPath { get; set; } = new List<String>();                                 // 【相対BMPパス】*.bmp
        /// <summary>
        /// Starts with a transparent colour and brush, empty strings, and a fresh SelectTraceVal
        /// and DataItem list, so callers can add items or read the selection without null checks.
        /// dataRangeX, dataRangeY and dataMinMax are not set and stay null.
        /// </summary>
        public ItemTraceData()
        {
            this.DataNo = string.Empty;
            this.LineColor = Brushes.Transparent.Color;
            this.LineBrush = Brushes.Transparent;
            this.DataName = string.Empty;
            this.DataUnit = string.Empty;
            this.SelectTraceVal = new ItemTraceSetInfoE();
            this.DataItem = new List<ItemTraceSetInfoE>();
        }
        public String DataNo { get; set; }                                                                  // 【表示用データの配列：表示データを当てはめる】
        private Color _LineColor;
        public Color LineColor
        {
            get { return _LineColor; }
            set
            {
                SetProperty(ref _LineColor, value);
                // SetProperty already notifies when the value changes; this extra call notifies
                // again unconditionally, so listeners also hear an assignment of the same colour.
                OnPropertyChanged(() => LineColor);
            }
        }                                                                                                   // 【表示ラインの色：複数の項目を選択された場合、順番に別の色で表す】
        private Brush _LineBrush;
        public Brush LineBrush
        {
            get { return _LineBrush; }
            set
            {
                // Nothing in this class derives the brush from LineColor; callers set the two
                // separately, as CloneOnlySetting does.
                SetProperty(ref _LineBrush, value);
            }
        }                                                                                                   // 【表示用グラフ描画のBrush：表示ラインの色を元に後から設定する】
        public String DataName { get; set; }                                                                // 【トレース項目で選択した項目のパラメータの名称】
        public String DataUnit { get; set; }                                                                // トレース項目で選択したパラメータの単位
        private ItemTraceSetInfoE _SelectTraceVal;
        public ItemTraceSetInfoE SelectTraceVal
        {
            get { return _SelectTraceVal; }
            set
            {
                SetProperty(ref _SelectTraceVal, value);
                // value must not be null, because its UnitName is read here. DataUnit is
                // overwritten on every selection: if DataUnit held one unit and an entry with a
                // different UnitName is then selected, DataUnit ends up with the entry's unit.
                this.DataUnit = value.UnitName;
                OnPropertyChanged(() => DataUnit);
            }
        }                                                                                                   // 【選択されたパラメータの情報】
        private List<ItemTraceSetInfoE> _DataItem;
        /// <summary>
        /// Only replacing the whole list raises a notification; Add or Remove on the List itself
        /// tells no bound view.
        /// </summary>
        public List<ItemTraceSetInfoE> DataItem
        {
            get { return _DataItem; }
            set
            {
                SetProperty(ref _DataItem, value);
                OnPropertyChanged(() => DataItem);
            }
        }
        public UInt16 usType { get; set; }			// アナログトレースの種類もしくはIOトレースの種類
        public UInt64 color { get; set; }			// トレース色(r＜32,g＜64,b＜32)
        public UInt16 usSelNum { get; set; }		// 選択カウント(0～32767)
        public UInt16 usGrp { get; set; }			// グループ番号(0～4)
        public UInt16 usAxis { get; set; }			// 軸表示 (1～8)
        public UInt16 usLabelIndex { get; set; }	// LABEL(３文字)                              ※各Andon設定を行わなければEmptyになる。
        public UInt16 usStatus { get; set; }		// 表示しているグラフのY軸)(下記の軸のステータスの値が入ってくる。
        public UInt16 usTitleIndex { get; set; }	// 文字種別
        public Int64 lPrintStyle { get; set; }		// スキン用印字スタイル(s_PrintStyle構造体の識別子)
        public int nBackColIndex { get; set; }      // スキン用背景色
        public bool bExecute { get; set; }			// 再生判定
        public int nOvlGrpIndex { get; set; }       // 重ね合わせグラフ用データ接続リスト 
        public ItemTraceGraphAxisData dataRangeY { get; set; }      //Y軸スクロールバー情報
        public ItemTraceGraphAxisData dataRangeX { get; set; }      //X軸スクロールバー情報
        public ItemAxisData dataMinMax { get; set; }               // 表示最大・最小値
    }
}

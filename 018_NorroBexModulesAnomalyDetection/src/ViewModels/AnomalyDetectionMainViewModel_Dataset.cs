/*
 * Turns specimen data into display text and CSV output for the anomaly-detection view model.
 * SetSpecimenDataDisp loads the drive maxima used for level scaling, then requests data
 * asynchronously under page code 10. GetSpecimenInfo handles the reply: it fills the header texts
 * through SetDispTrggerData, the points, the trace setting and the monitor chart, always closing
 * the progress window. Edited data from the popup takes a direct path through
 * SetDispEditSettingData. The four maxima must be loaded before any trigger level is scaled.
 * SaveSpeciment pauses the status timer while the CSV is written and restarts it afterwards.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Text;

using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;

using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.AnomalyDetection.Controls;
using NorroBex.Modules.AnomalyDetection.DataItem;
using NorroBex.Modules.AnomalyDetection.Events;
using NorroBex.Modules.AnomalyDetection.Interface;
using NorroBex.Modules.AnomalyDetection.Models;
using NorroBex.Modules.AnomalyDetection.Views;
using Microsoft.Practices.Prism.Regions;

namespace NorroBex.Modules.AnomalyDetection.ViewModels
{
    /// <summary>
    /// 表示画面での表示などで利用する特固情報、特フラット情報
    /// </summary>
    public partial class AnomalyDetectionMainViewModel : BindableBase, IConnectService, ICloseService, IDisposable
    {
        #region プロパティ

        /// <summary>
        /// Drive maxima used as multipliers when trigger levels are converted to units. They are
        /// loaded in SetSpecimenDataDisp and SetDispEditSettingData; until then they are 0, so
        /// scaled levels come out as 0.
        /// </summary>
        private uint m_lMAXTRQC;
        private uint m_lOSVELCC;
        private uint m_lMAXCUR;
        private uint m_lACCSENSOR;

        /// <summary>
        /// Last specimen structures shown. ClickSpecimenDataRead resets the one matching the
        /// version, and SetDataDisp stores the newly read one.
        /// </summary>
        private EvlavanServoANOMALYDETECTSPECIMDATASETINFO m_info;
        private EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 m_infoFromVER7;

        /// <summary>
        /// Encoding name passed to Encoding.GetEncoding for the CSV writer.
        /// </summary>
        public const string CSV_ENCODE_SJIS = "Shift_JIS";
        public const char DELIMITER_CHARA = ',';
        private bool m_AnomalyDataSet;

        #endregion

        #region データの取得と表示

        /// <summary>
        /// 発生条件とサンプリング時間の注視点検出点数1及び2の表示
        /// </summary>
        /// <param name="header"></param>
        /// <returns></returns>
        private bool SetDispTrggerData(EvlavanServoANOMALYDETECTSPECDATAHEADERINFO header)
        {
            // If either sampling field holds the 0xFFFF marker, the four trigger texts become
            // "---" and the method returns false. Data names and points are not touched in that
            // case.
            bool bret = false;
            ushort set_dword = 0xFFFF;

            // 無情報
            if ((header.sampling_time == set_dword) || (header.sampling_period == set_dword))
            {
                DispSamplingTime = "---";
                DispTriCondi = "---";
                DispTriA = "---";
                DispTriB = "---";
            }
            else
            {
                // サンプリング時間
                //サンプリング時間（ms）=サンプリング間隔（μs）×サンプリング点数/1000
                int ittime = header.sampling_time * header.sampling_period * m_RegistSettingPoint / 1000;
                DispSamplingTime = ittime.ToString();

                // Data 1 and 2 are named from trace sources 0 and 1; without analog info they show
                // "---".
                EvlavanServoTRACEANALOGTYPE analogInfo1 = m_DataModel.GetAnalogInfo(header.target_trace[0]);
                EvlavanServoTRACEANALOGTYPE analogInfo2 = m_DataModel.GetAnalogInfo(header.target_trace[1]);

                if (analogInfo1 != null)
                {
                    Data1Nm = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_GRP_DATA1"), analogInfo1.trace_str + analogInfo1.unit_str);
                }
                else
                {
                    Data1Nm = "---";
                }

                if (analogInfo2 != null)
                {
                    Data2Nm = string.Format(_resourceService.GetResourceString(_resxName, "DISPPAGE_GRP_DATA2"), analogInfo2.trace_str + analogInfo2.unit_str);
                }
                else
                {
                    Data2Nm = "---";
                }

                // 発生条件
                if (header.multi_trigger == set_dword)
                {
                    DispTriCondi = "---";
                }
                else
                {
                    // multi_trigger values 0, 1 and 2 become 1–3, which select A, A and B, or A or
                    // B; any other value shows "---".
                    ittime = header.multi_trigger + 1;

                    switch (ittime)
                    {
                        case 1:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_A");
                            break;
                        case 2:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AANDB");
                            break;
                        case 3:
                            DispTriCondi = _resourceService.GetResourceString(_resxName, "TRICONDI_AORB");
                            break;

                        default:
                            DispTriCondi = "---";
                            break;
                    }
                }

                // トリガーA
                string logcond = string.Empty;
                // A condition of 0 or the 0xFFFF marker means no trigger.
                if ((header.trigger_condi == 0) || (header.trigger_condi == set_dword))
                {
                    logcond = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
                }
                else
                {
                    // Bits 12–15 give the trace type (0 analog, 1 I/O), bits 8–11 the channel and
                    // bits 4–7 the edge type. For example, 0x0120 gives type 0, channel 1 and edge
                    // 2. Any other type leaves the text empty.
                    ushort chtraceType = (ushort)((header.trigger_condi >> 12) & 0x000F);
                    ushort chanel = (ushort)((header.trigger_condi >> 8) & 0x000F);
                    ushort edgeType = (ushort)((header.trigger_condi >> 4) & 0X00F);

                    // アナログ
                    if (chtraceType == 0)
                    {
                        string unitstr = string.Empty;
                        string tracestr = "---";
                        EvlavanServoTRACEANALOGTYPE analogInfo = null;
                        // The shift binds tighter than |, so the high word goes to bits 16–31. For
                        // example, L 0x0010 and H 0x0001 give 0x10010 (65552).
                        int trilev = header.trigger_levL | header.trigger_levH << 16;
                        // The channel modulo 4 picks one of the four analog sources; channels 0
                        // and 1 reuse the data 1 and data 2 info.
                        if ((chanel % 4) == 0)
                        {
                            analogInfo = analogInfo1;
                        }
                        else if ((chanel % 4) == 1)
                        {
                            analogInfo = analogInfo2;
                        }
                        else if ((chanel % 4) == 2)
                        {
                            analogInfo = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                        }
                        else if ((chanel % 4) == 3)
                        {
                            analogInfo = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                        }

                        // Without analog info, the raw level, the raw edge and "---" are shown.
                        if (analogInfo != null)
                        {
                            unitstr = analogInfo.unit_str;
                            tracestr = analogInfo.trace_str;
                            edgeType = ReConvertAnalogTriCondi(analogInfo, edgeType);
                            trilev = ReConvertTriLeve(analogInfo, trilev);
                        }

                        // Text is "#" plus the axis number + 1 as two hex digits, then trace,
                        // level with unit, and edge. For example, axisno 10 gives "#0B".
                        logcond += "#" + (header.axisno + 1).ToString("X2");
                        logcond += " " + tracestr;
                        logcond += " " + trilev.ToString() + unitstr;
                        logcond += " " + ConvertEdgeTypeName(edgeType);
                    }
                    else if (chtraceType == 1)      //I/O
                    {
                        // I/O triggers look up target_iotrace, have no level (shown as "0") and
                        // only flip edges for inverted inputs.
                        EvlavanServoTRACEIOTYPE ioinfo = null;
                        string tracestr = "---";
                        if ((chanel % 4) == 0)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                        }
                        else if ((chanel % 4) == 1)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                        }
                        else if ((chanel % 4) == 2)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                        }
                        else if ((chanel % 4) == 3)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                        }

                        if (ioinfo != null)
                        {
                            tracestr = ioinfo.trace_str;
                            edgeType = ReConvertIOTriCondi(ioinfo, edgeType);
                        }
                        logcond += "#" + (header.axisno + 1).ToString("X2");
                        logcond += " " + tracestr;
                        logcond += " " + "0";
                        logcond += " " + ConvertEdgeTypeName(edgeType);
                    }
                }
                DispTriA = logcond;

                logcond = string.Empty;

                // Trigger B follows the same decoding and formatting as trigger A, using the
                // trigger2 fields.
                if ((header.trigger2_condi == 0) || (header.trigger2_condi == set_dword))
                {
                    logcond = _resourceService.GetResourceString(_resxName, "TRICONDI_NON");
                }
                else
                {
                    ushort chtraceType = (ushort)((header.trigger2_condi >> 12) & 0x000F);
                    ushort chanel = (ushort)((header.trigger2_condi >> 8) & 0x000F);
                    ushort edgeType = (ushort)((header.trigger2_condi >> 4) & 0X00F);

                    // アナログ
                    if (chtraceType == 0)
                    {
                        string unitstr = string.Empty;
                        string tracestr = "---";
                        EvlavanServoTRACEANALOGTYPE analogInfo = null;
                        int trilev = header.trigger2_levL | header.trigger2_levH << 16;
                        if ((chanel % 4) == 0)
                        {
                            analogInfo = analogInfo1;
                        }
                        else if ((chanel % 4) == 1)
                        {
                            analogInfo = analogInfo2;
                        }
                        else if ((chanel % 4) == 2)
                        {
                            analogInfo = m_DataModel.GetAnalogInfo(header.target_trace[2]);
                        }
                        else if ((chanel % 4) == 3)
                        {
                            analogInfo = m_DataModel.GetAnalogInfo(header.target_trace[3]);
                        }

                        if (analogInfo != null)
                        {
                            unitstr = analogInfo.unit_str;
                            tracestr = analogInfo.trace_str;

                            edgeType = ReConvertAnalogTriCondi(analogInfo, edgeType);
                            trilev = ReConvertTriLeve(analogInfo, trilev);
                        }

                        logcond += "#" + (header.axisno + 1).ToString("X2");
                        logcond += " " + tracestr;
                        logcond += " " + trilev.ToString() + unitstr;
                        logcond += " " + ConvertEdgeTypeName(edgeType);
                    }
                    else if (chtraceType == 1) //i/o
                    {
                        EvlavanServoTRACEIOTYPE ioinfo = null;
                        string tracestr = "---";

                        if ((chanel % 4) == 0)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[0]);
                        }
                        else if ((chanel % 4) == 1)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[1]);
                        }
                        else if ((chanel % 4) == 2)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[2]);
                        }
                        else if ((chanel % 4) == 3)
                        {
                            ioinfo = m_DataModel.GetIOInfoFromValue(header.target_iotrace[3]);
                        }

                        if (ioinfo != null)
                        {
                            tracestr = ioinfo.trace_str;
                            edgeType = ReConvertIOTriCondi(ioinfo, edgeType);
                        }

                        logcond += "#" + (header.axisno + 1).ToString("X2");
                        logcond += " " + tracestr;
                        logcond += " " + "0";
                        logcond += " " + ConvertEdgeTypeName(edgeType);
                    }
                }

                DispTriB = logcond;

                bret = true;
            }

            return bret;
        }

        /// <summary>
        /// エッジタイプの変換します
        /// </summary>
        /// <param name="edgeType"></param>
        /// <returns></returns>
        private string ConvertEdgeTypeName(ushort edgeType)
        {
            // An edge type not listed below gives an empty string.
            string logcond = string.Empty;

            switch (edgeType)
            {
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Up:
                    logcond = _resourceService.GetResourceString(_resxName, "EDGE_UP");
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Down:
                    logcond = _resourceService.GetResourceString(_resxName, "EDGE_DOWN");
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpDown:
                    logcond = _resourceService.GetResourceString(_resxName, "EDGE_UPDOWN");
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_LvOver:
                    logcond = _resourceService.GetResourceString(_resxName, "EDGE_LVOVER");
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpUnder:
                    logcond = _resourceService.GetResourceString(_resxName, "EDGE_LVUNDER");
                    break;
            }

            return logcond;
        }
        #endregion

        #region データの変換処理

        /// <summary>
        /// アナログ切替条件の変換
        /// 反転ビットが立っている場合はエッジ方向を入れ替える
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="triCondi"></param>
        /// <returns></returns>
        private ushort ReConvertAnalogTriCondi(EvlavanServoTRACEANALOGTYPE prm, ushort triCondi)
        {
            // When bit 2 (mask 4) of the source's analog info flags is set, the signal is
            // inverted. Rising and falling then swap, as do over and under level; both-edge and
            // unknown values pass through.
            ushort chageTriCondi = triCondi;

            ushort vrs = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Up;
            ushort vfs = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Down;
            ushort vud = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpDown;
            ushort vglv = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_LvOver;
            ushort vllv = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpUnder;

            switch (triCondi)
            {
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Up:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0)
                    {
                        chageTriCondi = vfs;
                    }
                    else
                    {
                        chageTriCondi = vrs;
                    }
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Down:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0)
                    {
                        chageTriCondi = vrs;
                    }
                    else
                    {
                        chageTriCondi = vfs;
                    }
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpDown:
                    chageTriCondi = vud;
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_LvOver:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0)
                    {
                        chageTriCondi = vllv;
                    }
                    else
                    {
                        chageTriCondi = vglv;
                    }
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpUnder:
                    if ((m_DataModel.GetAnalogInfo(prm.data).info & 4u) != 0)
                    {
                        chageTriCondi = vglv;
                    }
                    else
                    {
                        chageTriCondi = vllv;
                    }
                    break;
            }

            return chageTriCondi;
        }

        /// <summary>
        /// I/O切替条件の変換
        /// 反転設定の場合はエッジ方向を入れ替える
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="triCondi"></param>
        /// <returns></returns>
        private ushort ReConvertIOTriCondi(EvlavanServoTRACEIOTYPE prm, ushort triCondi)
        {
            // Inputs with reverse == 1 swap rising and falling. Both-edge stays, and any other
            // value is returned unchanged.
            ushort chageTriCondi = triCondi;

            ushort vrs = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Up;
            ushort vfs = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Down;
            ushort vud = (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpDown;

            switch (triCondi)
            {
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Up:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        chageTriCondi = vfs;
                    }
                    else
                    {
                        chageTriCondi = vrs;
                    }
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_Down:
                    if (m_DataModel.GetIOInfo(prm.data).reverse == 1)
                    {
                        chageTriCondi = vrs;
                    }
                    else
                    {
                        chageTriCondi = vfs;
                    }
                    break;
                case (ushort)AnomalyDetectionPrmTraceEdgeType.Edge_UpDown:
                    chageTriCondi = vud;
                    break;
            }

            return chageTriCondi;
        }

        /// <summary>
        /// A/Bのトリガーレベルを単位換算する
        /// </summary>
        /// <param name="prm"></param>
        /// <param name="iVal"></param>
        /// <returns></returns>
        private int ReConvertTriLeve(EvlavanServoTRACEANALOGTYPE prm, int iVal)
        {
            // Conversion types not listed keep the raw value. The final cast truncates toward
            // zero. For example, type 10 with 8192 gives 8192/16384×360 = 180.
            double returnVal = iVal;

            switch (prm.conversion_type)
            {
                case 1:
                case 7:
                    // Scales by the drive maximum. For example, MAXTRQC 300 and a raw 8192 give
                    // Math.Round(8192×300/16384) = 150.
                    GetReCondition(iVal, 7, 16384d, ref returnVal);
                    break;
                case 15:
                    // Type 15 uses the torque scaling with the sign flipped.
                    GetReCondition(iVal, 7, 16384d, ref returnVal, 1);
                    break;
                case 2:
                case 8:
                    GetReCondition(iVal, 8, 16384d, ref returnVal);
                    break;
                case 101:
                case 107:
                    GetReCondition(iVal, 7, 16777216d, ref returnVal);
                    break;
                case 102:
                case 108:
                    GetReCondition(iVal, 8, 16777216d, ref returnVal);
                    break;
                case 0:
                case 4:
                    returnVal = iVal;
                    break;
                case 11:
                    // Scales by 15000 units of maximum torque. For example, a raw 7500 with
                    // MAXTRQC 300 gives 150.
                    returnVal = iVal / 15000d * m_lMAXTRQC;
                    break;
                case 16:
                    GetReCondition(iVal, 18, 16384d, ref returnVal);
                    break;
                case 17:
                    GetReCondition(iVal, 18, 16777216d, ref returnVal);
                    break;
                case 18:
                    GetReCondition(iVal, 19, 10000d, ref returnVal);
                    break;
                case 10:
                    //位置偏差 360/2^14で求められた値をかける
                    returnVal = iVal / 16384d * 360d;
                    break;
                case 110:
                    //位置偏差 360/2^16で求められた値をかける
                    returnVal = iVal / 65536d * 360d;
                    break;
                case 12:
                    returnVal = iVal * 10d;
                    break;
                case 13:
                    returnVal = iVal / 4096d;
                    break;
                case 14:
                    returnVal = iVal / 2048d * 100d;
                    break;
                case 114:
                    returnVal = iVal / 16384d * 100d;
                    break;
            }

            return (int)returnVal;
        }

        /// <summary>
        /// 採用領域から、選択した領域に上限下限を合わせこむ為、rate値を計算し、表示用に丸め込みを行う
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nID"></param>
        /// <param name="dBase"></param>
        /// <param name="fBase"></param>
        /// <param name="reverse"></param>
        private void GetReCondition(int data, ushort nID, double dBase, ref double fBase, ushort reverse = 0)
        {
            // nID picks the multiplier: 7 torque, 8 speed, 18 current, 19 acceleration sensor. Any
            // other nID leaves 0, so the result is 0.
            uint iVal = 0;

            if (nID == 7)
            {
                // 最大トルク
                iVal = m_lMAXTRQC;
            }
            else if (nID == 8)
            {
                // 最高速度
                iVal = m_lOSVELCC;
            }
            else if (nID == 18)
            {
                // 最大電流
                iVal = m_lMAXCUR;
            }
            else if (nID == 19)
            {
                // 加速度センサ
                iVal = m_lACCSENSOR;
            }

            if (reverse == 1)
            {
                data = data * -1;
            }

            // int × uint is computed as long, so the product cannot overflow 32 bits. Math.Round
            // uses banker's rounding, so 2.5 becomes 2.
            fBase = Math.Round(data * iVal / dBase);
        }
        
        #endregion

        /// <summary>
        /// 注視異常検出用の特固情報（注視点検出点数、サンプリング時間、発生条件の参照と表示）
        /// </summary>
        /// <param name="dispType"></param>
        public void SetSpecimenDataDisp(bool dispType = true)
        {
            // 特固データを参照して内容を表示します
            m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
            // Maxima are reloaded before every read so that later scaling uses the drive's current
            // values.
            m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

            // 選択軸読込・初期化
            m_DataModel.ReadFlashSpecimenInfo(m_SelectAxisCompID, (ushort)SelectSpecimen.Val);

            // The progress window is shown only for button reads; GetSpecimenInfo closes it either
            // way.
            if (dispType)
            {
                _progressWindowService.CreateProgressWindow(ProgressType.SERVO_TO_PC, "", false, false, false);
                _progressWindowService.ShowProgressWindow();
            }

            // The result comes back through SpecimenInfoEvent, tagged with page code 10 and this
            // axis.
            m_DataModel.GetSpecimenInfoAsync(10, m_SelectAxisCompID, (ushort)SelectSpecimen.Val);
        }

        private void GetSpecimenInfo(SpecimenInfoEventArgs arg)
        {
            // 対象以外は処理を行わない
            if (arg.AxisCompID != m_SelectAxisCompID)
            {
                // Replies for other axes or other page codes are ignored and do not close the
                // progress window.
                return;
            }
            // 対象PAGEID以外は処理を行わない
            if (arg.PageID != 10)
            {
                return;
            }

            try
            {

                // Only result 0 fills the texts; the finally block closes the progress window even
                // on failure or exception.
                if (arg.Ret_GetSpecimenInfo == 0)
                {
                    SetDataDisp(arg.SpecimenNo);
                }
            }
            finally
            {
                _progressWindowService.CloseProgressWindow(1);
            }
        }

        private void SetDataDisp(ushort spcmNo)
        {
            // Versions below 7 read the older structure and 7 and later the VER7 one. A failed
            // read returns and leaves the placeholders set before the request.
            EvlavanServoANOMALYDETECTSPECIMDATASETINFO AnomalyDetectionInfo = new EvlavanServoANOMALYDETECTSPECIMDATASETINFO();
            EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7 AnomalyDetectionInfoFromVER7 = new EvlavanServoANOMALYDETECTSPECIMDATASETINFOFromVER7();
            if (m_DataModel != null)
            {
                uint iSoftVER = 0;
                m_DataModel.GetSoftVER(ref iSoftVER);
                if (iSoftVER < 7)
                {
                    if (!m_DataModel.GetSpecimenInfoData(m_SelectAxisCompID, spcmNo, ref AnomalyDetectionInfo))
                    {
                        return;
                    }

                    // 検体データ（アナログ波形）ヘッダー参照
                    SetDispTrggerData(AnomalyDetectionInfo.specimen_data_header);
                }
                else
                {
                    if (!m_DataModel.GetSpecimenInfoData(m_SelectAxisCompID, spcmNo, ref AnomalyDetectionInfoFromVER7))
                    {
                        return;
                    }

                    // 検体データ（アナログ波形）ヘッダー参照
                    SetDispTrggerData(AnomalyDetectionInfoFromVER7.specimen_data_header);
                }
                // Points and the trace setting are read after the header, so their texts follow
                // the specimen just shown.
                SetSettingInfoAnomalyPoints();
                SetAnomalyRegistConfig();

                // The monitor chart and data point names are fed from the same structure, and that
                // structure is then stored for later use.
                if (iSoftVER < 7)
                {
                    // 検体データヘッダー情報参照
                    ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSpecimenAveVerChartData(AnomalyDetectionInfo);
                    ((ResultMonitorViewModel)m_ContentViewList[2].VM).DispData();
                    EvlavanServoTRACEANALOGTYPE analogInfo1 = m_DataModel.GetAnalogInfo(AnomalyDetectionInfo.specimen_data_header.target_trace[0]);
                    EvlavanServoTRACEANALOGTYPE analogInfo2 = m_DataModel.GetAnalogInfo(AnomalyDetectionInfo.specimen_data_header.target_trace[1]);
                    if (analogInfo1 != null)
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = analogInfo1.trace_str + analogInfo1.unit_str;
                    }
                    else
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = "---";
                    }

                    if (analogInfo2 != null)
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = analogInfo2.trace_str + analogInfo2.unit_str;
                    }
                    else
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = "---";
                    }
                    m_info = AnomalyDetectionInfo;
                }
                else
                {
                    ((ResultMonitorViewModel)m_ContentViewList[2].VM).SetSpecimenAveVerChartData(AnomalyDetectionInfoFromVER7);
                    ((ResultMonitorViewModel)m_ContentViewList[2].VM).DispData();
                    EvlavanServoTRACEANALOGTYPE analogInfo1 = m_DataModel.GetAnalogInfo(AnomalyDetectionInfoFromVER7.specimen_data_header.target_trace[0]);
                    EvlavanServoTRACEANALOGTYPE analogInfo2 = m_DataModel.GetAnalogInfo(AnomalyDetectionInfoFromVER7.specimen_data_header.target_trace[1]);
                    if (analogInfo1 != null)
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = analogInfo1.trace_str + analogInfo1.unit_str;
                    }
                    else
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint1Nm = "---";
                    }

                    if (analogInfo2 != null)
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = analogInfo2.trace_str + analogInfo2.unit_str;
                    }
                    else
                    {
                        ((ResultMonitorViewModel)m_ContentViewList[2].VM).DataPoint2Nm = "---";
                    }
                    m_infoFromVER7 = AnomalyDetectionInfoFromVER7;
                }

            }
        }

        /// <summary>
        /// トレース実行設定の取得と表示
        /// </summary>
        /// <returns></returns>
        private bool SetAnomalyRegistConfig()
        {
            bool bRet = false;

            uint traceExecuteSwitchValue = 0;
            uint errcode = 0;

            EvlavanServoNIBBLEPRM_INFO nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoNIBBLE_EX_INFO[] nibbleSwitchParams = null;
            string traceExecuteSwitchText = string.Empty;
            // The nibble lookup only gates the display. On failure, the servo's last error is
            // reported and the text stays at its placeholder.
            if (!GetAnomalyRegistConfig(533, ref nibbleSwitchParams, ref nibbleSwitchInfo))
            {
                _functionServo.YeGetLastErrorIF(ref errcode);
                _errorService.SetError(m_SelectAxisCompID, errcode);
                return bRet;
            }

            // Trace実行スイッチ
            if (m_DataModel.GetWaringTraceExecuteSwitch(m_SelectAxisCompID, ref traceExecuteSwitchValue, true))
            {
                // 1 shows the run text; any other value shows the stop text.
                if (traceExecuteSwitchValue == 1)
                {
                    traceExecuteSwitchText = _resourceService.GetResourceString(_resxName, "TXT_TRACE_EXECUTE_CONFIG_RUN");
                }
                else
                {
                    traceExecuteSwitchText = _resourceService.GetResourceString(_resxName, "TXT_TRACE_EXECUTE_CONFIG_STOP");
                }

                DispTraceRegistConfig = traceExecuteSwitchText;
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        ///  ニブルスイッチの詳細情報
        /// </summary>
        /// <param name="nibbleSwFuncId"></param>
        /// <param name="nibbleinfo"></param>
        /// <param name="nibbleSwInfo"></param>
        /// <returns></returns>
        private bool GetAnomalyRegistConfig(ushort nibbleSwFuncId, ref EvlavanServoNIBBLE_EX_INFO[] nibbleinfo, ref EvlavanServoNIBBLEPRM_INFO nibbleSwInfo)
        {
            // Same four-step servo call chain as GetParamsInfo, written as nested checks; it
            // succeeds only when every call returns 1.
            bool bRet = false;
            ushort num = 0;

            nibbleSwInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoPRMINFO prm = new EvlavanServoPRMINFO();

            // ニブルスイッチの詳細情報を取得
            if (_functionServo.YeGetNibbleSwitchInfoIF(m_SelectAxisCompID, nibbleSwFuncId, ref nibbleSwInfo) == 1)
            {
                // パラメータの情報を取得
                if (_functionServo.YeGetPrmInfoIF(m_SelectAxisCompID, nibbleSwInfo.prm_id, ref prm) == 1)
                {
                    // ニブル情報の最大数を取得
                    if (_functionServo.YeGetPrmNibbleInfoNumIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref num) == 1)
                    {
                        // 文字列ニブル情報の領域を確保
                        nibbleinfo = new EvlavanServoNIBBLE_EX_INFO[num];

                        //構造体の初期化
                        for (int i = 0; i < num; i++)
                        {
                            nibbleinfo[i] = new EvlavanServoNIBBLE_EX_INFO();
                        }

                        // ニブル情報を取得(数値配列以外)
                        if (_functionServo.YeGetPrmNibbleInfoBaseIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref nibbleinfo) == 1)
                        {
                            // 文字列ニブル情報を取得（数値配列）
                            for (int i = 0; i < num; i++)
                            {
                                int numCount = nibbleinfo[i].num;
                                nibbleinfo[i].nibble = new EvlavanServoNIBBLE_ELEM[nibbleinfo[i].num];
                                for (int j = 0; j < numCount; j++)
                                {
                                    nibbleinfo[i].nibble[j] = new EvlavanServoNIBBLE_ELEM();
                                }
                            }

                            //ニブル情報を取得（数値配列）
                            if (_functionServo.YeGetPrmNibbleInfoIF(m_SelectAxisCompID, (uint)prm.nibble_id, ref nibbleinfo) == 1)
                            {
                                bRet = true;
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// 注視異常検出用の特固情報が登録されている場合はtrue、データ件数が0件の場合はfalseを返す
        /// </summary>
        /// <returns></returns>
        private bool checkSpecimenDataSamplingtime()
        {
            // True only when the read succeeds and the sampling time is non-zero.
            bool bRet = false;

            bool bEay = false;
            uint iData = 0;

            if (!m_DataModel.GetAnomalyDetectionSamplingTime(m_SelectAxisCompID, ref iData, false))
            {
                bEay = true;
            }

            if (!bEay)
            {
                if (iData != 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 検体データカウンタを読み込み、値が0の場合はtrueを返す
        /// </summary>
        /// <returns></returns>
        private bool checkSpecimenDataCounter()
        {
            // True only when the read succeeds and the counter is 0; a failed read gives false.
            bool bRet = false;

            bool bEay = false;
            uint iData = 0;

            if (!m_DataModel.GetAnomalyDetectionSpecimenCounter(m_SelectAxisCompID, ref iData, false))
            {
                bEay = true;
            }

            if (!bEay)
            {
                if (iData == 0)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 注視異常点検出の実行を開始する場合に、注視異常点検出準備が適用済みかを確認
        /// </summary>
        /// <returns></returns>
        private bool CheckAnomalyDetectionRun()
        {
            bool bRet = false;
            string message = string.Empty;

            // 画面種別を確認　確認対象の画面以外である場合
            if (PageID != 0)
            {
                return true;
            }

            // 注視異常点検出準備未適用
            if (IsEnabledRegistBtn)
            {
                message = _resourceService.GetResourceString(_resxName, "MSG_NOT_ANOMALY_DATA_REGIST");

                // 確認メッセージを出します。
                if (_messageBoxService.ShowMsg(message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                {
                    // 破棄しない場合は処理中断
                    return bRet;
                }
            }

            bRet = true;
            return bRet;
        }

        /// <summary>
        /// トレースヘッダーのアクセスカウンタを参照し、更新有無を確認する
        /// </summary>
        /// <param name="updateFlg"></param>
        /// <returns></returns>
        private bool CheckAnomalyTraceHeaderDataCount(ref bool updateFlg)
        {
            // The first read, while the stored value is 0, stores the value and reports an update.
            // An equal value reports no update; a different one is stored and reported. For
            // example, stored 5 and read 6 gives true and stores 6. The value is kept as ushort,
            // and a failed read returns false and leaves updateFlg untouched.
            bool bRet = false;

            bool bEay = false;
            uint iData = 0;

            if (!m_DataModel.GetAnomalyDetectionTraceHeaderAccessCounter(m_SelectAxisCompID, ref iData, false))
            {
                bEay = true;
            }
            else
            {
                updateFlg = true;

                if (m_TraceData_DataCounter == 0)
                {
                    updateFlg = true;
                    m_TraceData_DataCounter = (ushort)iData;
                }
                else if (m_TraceData_DataCounter == (ushort)iData)
                {
                    // 更新なし
                    updateFlg = false;
                }
                else
                {
                    m_TraceData_DataCounter = (ushort)iData;
                }
            }

            if (!bEay)
            {
                bRet = true;
            }

            return bRet;
        }

        #region 編集画面でのボタン押下操作

        /// <summary>
        /// 検体データをCSVファイルに保存する
        /// </summary>
        private void SaveSpeciment()
        {
            string SpecimentData = string.Empty;
            DateTime date = DateTime.Now;
            string filePath = string.Empty;
            string SpecimentDataTime = string.Empty;

            try
            {
                // Saving works only from the monitor page; the finally block still runs on this
                // return.
                if (PageID != 2)
                {
                    return;
                }

                // This timestamp is only used in the suggested file name; the CSV header gets the
                // culture-formatted DateTime.ToString below.
                SpecimentDataTime = date.ToString("yyyyMMddHHmmss");

                // ファイルパス取得
                SpecimentData = SaveFileDialog(SpecimentDataTime);
                // An empty path means the dialog was cancelled.
                if (String.IsNullOrEmpty(SpecimentData))
                {
                    return;
                }

                // 日付取得
                SpecimentDataTime = date.ToString();

                // While the monitor shows live data, the loop re-checks without waiting until the
                // model's timer has started, then stops the status timer before writing.
                while (true)
                {
                    ResultMonitorViewModel viewModel = ((ResultMonitorViewModel)m_ContentViewList[2].VM);
                    if (viewModel.m_IsDataMonotor)
                    {
                        if (!m_DataModel.m_TraceDataTimerStart)
                            continue;

                        // 注視異常点検出時刻の時間情報表示
                        m_DataModel.StopStatus(0);
                    }
                    break;
                }

                // CSVファイル作成
                CsvWrite(SpecimentData, SpecimentDataTime);
            }
            finally
            {
                // Restarts the status timer after every exit from the try block, including a
                // cancelled dialog or a write exception, whenever the monitor is showing live
                // data.
                ResultMonitorViewModel viewModel = ((ResultMonitorViewModel)m_ContentViewList[2].VM);
                if (viewModel.m_IsDataMonotor)
                {
                    // 注視異常点検出時刻の時間情報表示
                    m_DataModel.StartStatus(0);
                }
            }
        }

        /// <summary>
        /// ファイルパスの取得(保存先)
        /// </summary>
        /// <returns></returns>
        private string SaveFileDialog(string fileNametime)
        {
            string localFilePath = string.Empty;
            string fileName = string.Empty;
            string strTime = string.Empty;
            string strSpecimenName = string.Empty;
            int specimenNo = 0;

            // Default name is title, specimen label with its number, and timestamp, joined by
            // underscores; RestoreDirectory keeps the process's working directory unchanged.
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // ダイアログの表示
                dialog.Title = _resourceService.GetResourceString(_resxName, "CSV_FILE_ANOMALYDETECTION");
                dialog.Filter = _resourceService.GetResourceString(_resxName, "SFD_CSV_FILTER");

                strTime = fileNametime;
                specimenNo = SelectSpecimen.Val;
                strSpecimenName = _resourceService.GetResourceString(_resxName, "TEXT_CSVFILE_SPECIMEN_NAME") + specimenNo.ToString();
                fileName = dialog.Title + "_" + strSpecimenName + "_" + strTime;
                dialog.FileName = fileName;
                dialog.RestoreDirectory = true;
                dialog.FilterIndex = 1;

                // Anything but OK returns an empty string, which SaveSpeciment treats as cancel.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return localFilePath;
                }

                localFilePath = dialog.FileName; // 保存先
            }

            return localFilePath;
        }

        /// <summary>
        /// CSV出力
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileNametime"></param>
        private bool CsvWrite(string filePath, string fileNametime)
        {
            bool bRet = false;
            StringBuilder sb = new StringBuilder();
            string getValue = string.Empty;

            // Overwrites any existing file using Shift_JIS. Writer exceptions propagate, and the
            // method returns true only if it gets past the write.
            using (var streamWriter = new StreamWriter(filePath, false, Encoding.GetEncoding(CSV_ENCODE_SJIS)))
            {
                // Three blocks: servo and motor info with the timestamp, the detection conditions,
                // then the specimen point data.
                getValue = ((ResultMonitorViewModel)m_ContentViewList[2].VM).GetServoMotorInfo(fileNametime);
                sb.AppendLine(getValue);
                sb.AppendLine(GetAnomalyDetectionCond());
                getValue = string.Empty;

                getValue = ((ResultMonitorViewModel)m_ContentViewList[2].VM).GetSpecimenDataPointData();
                sb.AppendLine(getValue);

                streamWriter.Write(sb.ToString());
            }

            bRet = true;

            return bRet;
        }

        /// <summary>
        /// 注視異常点検出の発生条件・設定値・登録設定を表示する
        /// </summary>
        /// <returns></returns>
        private string GetAnomalyDetectionCond()
        {
            StringBuilder sb = new StringBuilder();

            // Each row is a resource label with its colons removed, a comma, then the displayed
            // value; the point rows add the data name in parentheses.
            sb.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGERCONDI").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriCondi);
            sb.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME").Replace(":", string.Empty) + DELIMITER_CHARA + DispSamplingTime + _resourceService.GetResourceString(_resxName, "TXT_SAMPLINGTIME_UNIT"));
            sb.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_A").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriA);
            sb.AppendLine(_resourceService.GetResourceString(_resxName, "TXT_TRIGGER_B").Replace(":", string.Empty) + DELIMITER_CHARA + DispTriB);
            sb.AppendLine();

            sb.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS"));
            sb.AppendLine("(" + string.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA1_WITH_PARAM"), Data1Nm) + ")" + DELIMITER_CHARA + DispAnomarlyDetectionPoints1);

            sb.Append(_resourceService.GetResourceString(_resxName, "TXT_ANOMALYDETECTPOINTS"));
            sb.AppendLine("(" + string.Format(_resourceService.GetResourceString(_resxName, "TXT_DATA2_WITH_PARAM"), Data2Nm) + ")" + DELIMITER_CHARA + DispAnomarlyDetectionPoints2);
            sb.AppendLine(_resourceService.GetResourceString(_resxName, "GRP_TITLE_TRACE_EXECUTE_CONFIG") + DELIMITER_CHARA + DispTraceRegistConfig);

            return sb.ToString();
        }

        private void SetDispSettingInit()
        {
            // Same placeholders as SetInit, without changing the button state.
            DispSamplingTime = "---";
            DispTriCondi = "---";
            DispTriA = "---";
            DispTriB = "---";
            Data1Nm = "---";
            Data2Nm = "---";
            DispAnomarlyDetectionPoints1 = string.Empty;
            DispAnomarlyDetectionPoints2 = string.Empty;
            DispTraceRegistConfig = "---";
        }

        /// <summary>
        /// 特固情報作成
        /// </summary>
        /// <param name="EditData"></param>
        private void SetDispEditSettingData(EditAnomalySpecimenData EditData)
        {
            try
            {
                // A null argument returns at once; the finally block still closes the progress
                // window.
                if (EditData == null)
                {
                    return;
                }
                m_EditSettingData = new EditAnomalySpecimenData();

                m_EditSettingData = EditData;

                _progressWindowService.CreateProgressWindow(ProgressType.SERVO_TO_PC, "", false, false, false);
                _progressWindowService.ShowProgressWindow();
                // 特固データを参照して内容を表示します
                m_DataModel.GetMaxTrqcOsvelccMaxCur(ref m_lMAXTRQC, ref m_lOSVELCC, ref m_lMAXCUR);
                m_DataModel.GetMonitorDataAccSensor(ref m_lACCSENSOR);

                // 設定値表示初期化
                SetDispSettingInit();

                SetDispTrggerData(EditData.SpecimenDataInfo.specimen_data_header);

                // The version-specific call below runs after the pre-7 call, so its trigger texts
                // are the ones shown.
                uint iSoftVER = 0;
                m_DataModel.GetSoftVER(ref iSoftVER);
                if (iSoftVER < 7)
                {
                    SetDispTrggerData(EditData.SpecimenDataInfo.specimen_data_header);
                }
                else
                {
                    SetDispTrggerData(EditData.SpecimenDataInfoFromVER7.specimen_data_header);
                }
                // Points appear only for data whose name resolved, formatted against
                // m_RegistSettingPoint (1024).
                if (Data1Nm != "---")
                {
                    DispAnomarlyDetectionPoints1 = EditData.Data1Poins + string.Format(_resourceService.GetResourceString(_resxName, "TXT_SETTING_POINTS_DISP"), m_RegistSettingPoint);
                }

                if (Data2Nm != "---")
                {
                    DispAnomarlyDetectionPoints2 = EditData.Data2Poins + string.Format(_resourceService.GetResourceString(_resxName, "TXT_SETTING_POINTS_DISP"), m_RegistSettingPoint);
                }

                // Stop is the default text; only a TraceRegistSetting equal to Run shows the run
                // text.
                DispTraceRegistConfig = _resourceService.GetResourceString(_resxName, "TXT_TRACE_EXECUTE_CONFIG_STOP");

                if (EditData.TraceRegistSetting == (int)AnomalyDetectionTraceExecuteSwitch.Run)
                {
                    DispTraceRegistConfig = _resourceService.GetResourceString(_resxName, "TXT_TRACE_EXECUTE_CONFIG_RUN");
                }
            }
            finally
            {
                _progressWindowService.CloseProgressWindow(1);
            }
        }

        /// <summary>
        /// Trace実行設定の設定
        /// </summary>
        /// <param name="nibbleSwValue"></param>
        /// <returns></returns>
        private void SetTraceRegistSettingNibbleInfo(int nibbleSwValue)
        {
            string logmessage = string.Empty;
            string valuename = string.Empty;
            bool bMLinkReset = true;
            uint errCode = 0;

            EvlavanServoNIBBLEPRM_INFO nibbleSwitchInfo = new EvlavanServoNIBBLEPRM_INFO();
            EvlavanServoNIBBLE_EX_INFO[] nibbleSwitchParams = null;
            // On failure, the servo's last error is reported and the switch is left unchanged.
            if (!GetParamsInfo(533, ref nibbleSwitchParams, ref nibbleSwitchInfo))
            {
                _functionServo.YeGetLastErrorIF(ref errCode);
                _errorService.SetError(m_SelectAxisCompID, errCode);
                return;
            }

            // ニブルスイッチ値
            valuename = nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[nibbleSwValue].value.ToString() + "(" + nibbleSwitchParams[nibbleSwitchInfo.digit].nibble[nibbleSwValue].nibble_val_name + ")";

            // 現在値と設定値が異なる場合
            if (!checkWarningTraceExecuteSwitch(ref bMLinkReset, valuename))
            {
                return;
            }

            // 値設定
            if (!UpdateWarningTraceExecuteSwitch(bMLinkReset, nibbleSwValue))
            {
                return;
            }

            // 表示テキストを更新する
            TraceExecuteSwitchText = valuename;
        }
        #endregion
    }
}

/*
 * Gathers one trace record's header, trigger, sampling and result values in two forms: numeric
 * fields and matching display strings. The constructor leaves nothing null: every list is created,
 * numbers are zero and strings are empty. A few lists are pre-sized with empty strings so their
 * slots can be assigned by index without Add. Nothing here links the numeric and string forms, so
 * whoever fills the object must keep them consistent.
 */
using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Ripple.DataItem
{
    // トレースデータ変換用クラス
    public class ItemTraceDataChg
    {
        public String strDateTime { get; set; }                     //【ファイル作成日】("YYYY/MM/DD HH:MM:SS")
        public String strServoModel { get; set; }                   //【ファイル作成元】
        public List<String> strServoMotor { get; set; }                 //【モータ名】
        public uint nServoModel { get; set; }                     //【ハードウェアバージョン】
        public Int64 lngSamplingCount { get; set; }               //【サンプリング時間】(At that time [usMinCycle] is based on one.)
        public ushort usSettingCycle { get; set; }                //【サンプリング周期】
        public List<ushort> usTrigTarget { get; set; }              //【トリガ設定】
        public List<Int64> nTriggerLevel { get; set; }                    //【トリガレベル】
        public List<int> nTriggerEddge { get; set; }                    //【トリガサイン】
        public int nTrigCondition { get; set; }                   //【トリガ条件】
        public ushort usMeasureAxisNum { get; set; }              //【トレース軸数】
        public List<ushort> usMeasureAxis { get; set; }             //【トレース】
        public List<ushort> usMeasureAxisData { get; set; }         //【トレース整数部桁数】
        public List<ushort> usTriggerAxis { get; set; }             // 【トリガ時トレース接続リスト】
        public ushort usMeasureAxisMax { get; set; }              // 【最大トレース軸数】
        public int nPretrigger { get; set; }                      //【プリトリガ】

        public String strSamplingCount { get; set; }              // 【サンプリング時間】
        public List<String> strTriggerTarget { get; set; } // 【トリガ対象】
        public List<String> strTriggerLevel { get; set; } // 【トリガレベル】
        public List<String> strTriggerEddge { get; set; } // 【エッジ】
        public String strTrigCondition { get; set; }              // 【トリガ条件】
        public String strPretrigger { get; set; }                 // 【プリトリガ時間】
       
        public ushort nSize { get; set; }                         // 【FIFO最大容量】
        public ushort nSettingSize { get; set; }                  // 【設定したFIFO容量】
        public ushort nLength { get; set; }                       // 【データ長】
        public List<int> intDataTrace { get; set; }    // 【実値で管理しているデータ】
        public List<int> intIOTrace { get; set; }      // 【20210305 I/Oトレース廃止パラメータ】
        public List<UInt64> ColData { get; set; }                     // 【トレース結果（歪曲前）】
        public List<UInt64> ColIO { get; set; }                       // 【I/Oトレース結果（歪曲前）】
        public List<String> strDataTrace { get; set; }     // 【アナログトレース 各表示データ名】
        public List<String> strIOTrace { get; set; }       // 【I/Oトレース 各表示データ名】
        public List<String> strDataTraceUnit { get; set; } // 【アナログトレース 各表示データ名単位】
        public List<UInt16> usDataTraceSts { get; set; }           // 【アナログトレースステータス】
        public List<UInt16> usIOTraceSts { get; set; }             // 【I/Oトレースステータス】
        public int nUserPrmRead { get; set; }                     // 【読みだしたユーザパラメータ数】
        public UInt16 usMinCycle { get; set; }                    // トレース周期最小
        public UInt16 usMaxCycle { get; set; }                    // トレース周期最大
        public int nOptionId { get; set; }                        // 【オプション種別】
        public String strOptionName { get; set; }                 // 【オプションの表示名】
        public String strOptionUnit { get; set; }                 // 【オプションのパラメータ単位】

        public ItemTraceDataChg()
        {
            // One counter, reused by every fill loop below.
            int i = 0;

            this.strDateTime = "";

            this.strServoModel = "";

            this.strServoMotor = new List<string>();
            // Sixteen empty entries, so strServoMotor[0] through [15] can be assigned directly;
            // index 16 throws ArgumentOutOfRangeException unless more entries are added first.
            for (i = 0; i < 16; i++)
            {
                this.strServoMotor.Add("");
            }
            this.nServoModel = 0;

            this.lngSamplingCount = 0;

            this.usSettingCycle = 0;

            // These numeric trigger lists start empty, unlike their string counterparts below,
            // which get two entries each. So usTrigTarget[0] throws until a value is added, while
            // strTriggerTarget[0] already reads as an empty string.
            this.usTrigTarget = new List<UInt16>();
            this.nTriggerLevel = new List<Int64>();
            this.nTriggerEddge = new List<int>();

            this.nTrigCondition = 0;

            this.usMeasureAxisNum = 0;

            // The axis lists start empty and usMeasureAxisNum and usMeasureAxisMax start at zero;
            // nothing here ties those counts to the list lengths.
            this.usMeasureAxis = new List<UInt16>();
            this.usMeasureAxisData = new List<UInt16>();
            this.usTriggerAxis = new List<UInt16>();

            this.usMeasureAxisMax = 0;

            this.nPretrigger = 0;

            this.strSamplingCount = "";

            this.strTriggerTarget = new List<string>();
            this.strTriggerLevel = new List<string>();
            this.strTriggerEddge = new List<string>();
            // Two slots each for trigger target, level and edge text; one loop fills all three
            // lists in step, so they start with equal lengths.
            for (i = 0; i < 2; i++)
            {
                this.strTriggerTarget.Add("");
                this.strTriggerLevel.Add("");
                this.strTriggerEddge.Add("");
            }
            this.strTrigCondition = "";

            this.strPretrigger = "";

            this.nSize = 0;

            this.nSettingSize = 0;

            this.nLength = 0;

            // The result lists start empty; ColData and ColIO hold unsigned 64-bit raw values,
            // while intDataTrace and intIOTrace hold int.
            this.intDataTrace = new List<int>();
            this.intIOTrace = new List<int>();

            this.ColData = new List<UInt64>();
            this.ColIO = new List<UInt64>();

            this.strDataTrace = new List<string>();
            // Three empty names each for analog traces, I/O traces and analog units, filled by
            // separate loops with the same bound; changing one bound without the others leaves
            // strDataTrace and strDataTraceUnit with different counts.
            for (i = 0; i < 3; i++)
            {
                this.strDataTrace.Add("");
            }

            this.strIOTrace = new List<string>();
            for (i = 0; i < 3; i++)
            {
                this.strIOTrace.Add("");
            }

            this.strDataTraceUnit = new List<string>();
            for (i = 0; i < 3; i++)
            {
                this.strDataTraceUnit.Add("");
            }

            // The status lists start empty rather than pre-sized like the three name lists above,
            // so their entries must be added before indexing.
            this.usDataTraceSts = new List<UInt16>();
            this.usIOTraceSts = new List<UInt16>();

            this.nUserPrmRead = 0;

            // Both cycle bounds start at zero, so no valid cycle range holds until they are set.
            this.usMinCycle = 0;
            this.usMaxCycle = 0;     

            this.nOptionId = 0;

            this.strOptionName = "";

            this.strOptionUnit = "";
        }
    }
}

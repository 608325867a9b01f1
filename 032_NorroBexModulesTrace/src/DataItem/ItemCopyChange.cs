using System;
using System.Collections.Generic;

namespace NorroBex.Modules.Trace.DataItem
{
    /// <summary>
    /// 選択している軸番号軸番をコピー
    /// </summary>
    [Serializable]
    public class ItemCopyTraceSetting
    {
        /// <summary>
        /// サンプリング時間
        /// </summary>
        public int SamplingTime { get; set; }
        /// <summary>
        /// 選択しているサンプリング値
        /// </summary>
        public int ComboSamplingVal { get; set; }
        /// <summary>
        /// 波形取得数
        /// </summary>
        public ushort DataLength { get; set; }
        /// <summary>
        /// 選択しているアナログトレース軸
        /// </summary>
        public List<ItemCopySelectTrace> SelectAnalogList { get; set; }
        /// <summary>
        /// 選択しているデジタルトレース軸
        /// </summary>
        public List<ItemCopySelectTrace> SelectIOList { get; set; }
        /// <summary>
        /// トリガ条件
        /// </summary>
        public int TriCond { get; set; }
        /// <summary>
        /// 優先トリガ設定
        /// </summary>
        public ushort PriTrigger { get; set; }
        /// <summary>
        /// トリガA設定
        /// </summary>
        public ItemCopyTriTarget TriggerA { get; set; }
        /// <summary>
        /// トリガB設定
        /// </summary>
        public ItemCopyTriTarget TriggerB { get; set; }
        /// <summary>
        /// 高度トレースサンプリング機能を有効／無効にする
        /// </summary>
        public int SelectOption { get; set; }

    }
    /// <summary>
    /// 選択している軸番号
    /// </summary>
    [Serializable]
    public class ItemCopySelectTrace
    {
        /// <summary>
        /// パラメータ番号
        /// </summary>
        public uint ParamID { get; set; }
        /// <summary>
        /// 色いている色
        /// </summary>
        public int ItemColor { get; set; }
    }
    /// <summary>
    /// トレースのコピー用
    /// </summary>
    [Serializable]
    public class ItemCopyTriTarget
    {
        /// <summary>
        /// 使用状態
        /// </summary>
        public bool IsSelect { get; set; }
        /// <summary>
        /// パラメータタイプ
        /// </summary>
        public TracePrmType ParamType { get; set; }
        /// <summary>
        /// トリガ軸番号
        /// </summary>
        public ushort TriggerAxis { get; set; }
        /// <summary>
        /// パラメータNo
        /// </summary>
        public uint ParamID { get; set; }
        /// <summary>
        /// トリガ レベル(1 パーセント)
        /// </summary>
        public int TriggerLevel { get; set; }
        /// <summary>
        /// エッジタイプ
        /// </summary>
        public int EddgeType { get; set; }
    }
}

namespace NorroBex.Modules.Tuning.DataItem
{
    /// <summary>
    /// 設定変更画面　Condition データ
    /// </summary>
    public class ItemAdvTuneCondition
    {
        public string cInertiaId { get; set; }          // 負荷慣性ID
        public string cGainLevelId { get; set; }        // ゲイン設定ID
        public string cFilterTypeId { get; set; }       // フィルタType
        public string cInertia { get; set; }            // 負荷慣性
        public string cGainLevel { get; set; }          // ゲイン設定
        public string cFilterType { get; set; }         // フィルタType
    }
}

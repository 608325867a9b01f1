namespace NorroBex.Modules.Tuning.DataItem
{
    /// <summary>
    /// 設定変更画面　移動量/移動速度データ
    /// </summary>
    public class ItemAdvTuneMove
    {
        public int  DistMove { get; set; }              // 移動量/移動速度
        // dst /               dst/s / [-] => 回: rotation
        public string cDistData { get; set; }           // 移動量
        public string cDistRota { get; set; }           // 移動量[-] => 回
        public string cDistDataUnit { get; set; }       // 移動量 単位
        public string cDistRotaUnit { get; set; }       // 移動量 [-] => 回 単位
    }
}

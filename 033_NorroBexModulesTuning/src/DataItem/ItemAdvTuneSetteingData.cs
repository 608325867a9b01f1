/*
 * Holds one record for a settings-change screen by pairing a condition block with a move block.
 * The constructor that takes an int creates both parts, while the parameterless one leaves both
 * fields null.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemAdvTuneSetteingData
    {
        public ItemAdvTuneCondition Condition = null;                   //設定変更画面　Condition データ毎
        public ItemAdvTuneMove Move = null;                             //設定変更画面　移動量/移動速度データ(100 [%] and 100% [+] )

        public ItemAdvTuneSetteingData(int PageNo)
        {
            this.Condition  = new ItemAdvTuneCondition();               //設定変更画面　Condition
            this.Move       = new ItemAdvTuneMove();                    //設定変更画面　移動量/移動速度
        }
        public ItemAdvTuneSetteingData()
        {
        }
    }
}

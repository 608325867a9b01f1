/*
 * Holds one servo parameter's ID, number and name text, unit, value before and after change,
 * display type and initial value. ItemCom keeps arrays of these for the current parameter set and
 * the set taken when adjustment starts.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemSvPackPrm
    {
        public int      id          = 0;                //SVパラメータのID
        public string   number      = null;             //パラメータNoの文字列
        public string   name        = null;             //パラメータ名称
        public string   unit        = null;             //単位
        public int      old_data    = 0;                //変更前データ
        public int      new_data    = 0;                //変更後データ
        public int      disp_type   = 0;                //表示タイプ
        public int      init_data   = 0;                //初期化データ
    }
}

/*
 * Holds one servo parameter used for program jog: its ID and display text, its value before and
 * after change, its display type, its nibble position in a four-digit hex display, its allowed
 * range, byte size and unit multiplier. Every field is public with a zero or null default and no
 * checks, so min, max and size carry no meaning until a caller fills them.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemSvPackPrgJogPrm
    {
        public int      id              = 0;                //SVパラメータのID
        public string   number          = null;             //パラメータNoの文字列
        public string   name            = null;             //パラメータ名称
        public string   unit            = null;             //単位
        public int      old_data        = 0;                //変更前データ
        public int      new_data        = 0;                //変更後データ
        public int      disp_type       = 0;                //表示タイプ
        public int      nibblePos       = 0;                //16進表示で4桁(ニブル)のどの位置に存在しているのか
        public int      min             = 0;                //データ範囲:最小値
        public int      max             = 0;                //データ範囲:最大値
        public int      size            = 0;                //バイトサイズ
        public double   unit_multiplier = 0;                //単位の倍率
    }
}

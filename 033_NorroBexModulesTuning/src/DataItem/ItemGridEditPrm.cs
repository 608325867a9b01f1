/*
 * Holds one parameter row for a grid: number, name, value and unit as text, plus a change-marker
 * string and a changed flag. The constructor sets every string to empty and the flag to false, so
 * a new row binds without null text.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemGridEditPrm
    {
        public string PrmNo { get; set; }           //パラメータNo
        public string PrmNm { get; set; }           //パラメータ名称
        public string PrmVal { get; set; }          //パラメータ値
        public string PrmUnit { get; set; }         //パラメータ単位
        public string PrmValChange { get; set; }    //整定値が変更前から変化したか
        public bool PrmChangeFlg { get; set; }      //パラメータが変更されているか

        public ItemGridEditPrm()
        {
            this.PrmNo = string.Empty;
            this.PrmNm = string.Empty;
            this.PrmVal = string.Empty;
            this.PrmUnit = string.Empty;
            this.PrmValChange = string.Empty;
            this.PrmChangeFlg = false;

        }

    }
}

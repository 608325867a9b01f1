/*
 * Pairs an option name with an integer ID. ItemSchedulerSetting reads OptionNm from the selected
 * item to show the start or end option text.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemOptionComb
    {
        public string OptionNm { get; set; }            //起動オプション名称
        public int OptionID { get; set; }               //起動オプションID
        public ItemOptionComb()
        {
            this.OptionNm = string.Empty;
            this.OptionID = 0;
        }
    }
}

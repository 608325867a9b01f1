/*
 * Plain data holder with three long values and a name, filled by the four-argument constructor or
 * by the setters.
 */
namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemParameterDec
    {
        /// <summary>
        /// Leaves the longs at 0 and DecName null.
        /// </summary>
        public ItemParameterDec()
        {
        }

        public ItemParameterDec(long dec_id, long dec_data_id, long dec_num, string dec_name)
        {
            DecId = dec_id;
            DecDataId = dec_data_id;
            DecNum = dec_num;
            DecName = dec_name;

        }

        public long DecId { get; set; }
        public long DecDataId { get; set; }
        public long DecNum { get; set; }
        public string DecName { get; set; }
    }
}

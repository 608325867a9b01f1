/*
 * Pairs an operation name with an integer ID. ItemSchedulerSetting keeps a list of these and
 * tracks one of them as selected.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemOperation
    {
        public string OperationNm { get; set; }         //オペレーション名称
        public int OperationID { get; set; }            //オペレーションID

        public ItemOperation()
        {
            this.OperationNm = string.Empty;
            this.OperationID = 0;
        }
    }
}

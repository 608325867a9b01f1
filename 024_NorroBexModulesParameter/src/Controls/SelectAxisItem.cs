/*
 * Holds one servo axis entry. AxisNm returns the stored name with the comment appended in brackets
 * when a comment is set.
 */
namespace NorroBex.Modules.Parameter.Controls
{
    public class SelectAxisItem
    {
        public uint CompornentId { get; set; }

        public string ServoNm { get; set; }

        private string _AxisNm = string.Empty;
        public string AxisNm
        {
            get 
            {
                var axisNm = _AxisNm;

                // For example, name "X" with comment "main" reads as "X [main]"; a null or empty
                // comment leaves just "X".
                if (!string.IsNullOrEmpty(AxisComments))
                {
                    axisNm = axisNm + " [" + AxisComments + "]";
                }
                return axisNm; 
            }
            set { _AxisNm = value; }
        }

        public string AxisComments { get; set; }
        public bool IsCheced { get; set; }
    }
}

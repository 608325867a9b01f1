/*
 * Plain data holder for a menu entry: id, display name and two flags.
 */
namespace NorroBex.Infrastructure.Service
{
    public class FuncMenuItems
    {
        public string menuId { get; set; }

        public string menuName { get; set; }

        public bool multiControl { get; set; }

        public bool newControl { get; set; }
    }
}

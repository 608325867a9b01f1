/*
 * Pairs an integer id with a name to make one selectable entry.
 */
namespace NorroBex.Modules.Parameter.DataItem
{
    public class ItemAxisCopyOptComboInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

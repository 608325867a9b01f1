/*
 * Holds one selectable entry as a numeric ID with a name and a comment, and has no logic of its
 * own.
 */
namespace NorroBex.Modules.Tuning.DataItem
{
    public class ItemCondCommComboInfo
    {
        public uint Id { get; set; }            // ID
        public string Name { get; set; }        // 名称
        public string Comment { get; set; }     // コメント            
    }
}

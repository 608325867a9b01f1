/*
 * Plain record for one combo box entry. Its auto-properties raise no change notifications, so
 * bindings do not see later changes.
 */
namespace NorroBex.Modules.SystemTuning.DataItem
{
    /// <summary>
    /// コンボボックスの値情報
    /// </summary>
    public class ItemComboInfo
    {
        public ushort TuningType { get; set; } // CURSEL変化サイン(コンボボックスの値の種類を取得する場合に利用)
        public uint Id { get; set; }    // コンボボックスのid値
        public string Name { get; set; }// コンボボックスに表示するString
        public string Comment { get; set; } // コンボボックスのコメント
    }
}

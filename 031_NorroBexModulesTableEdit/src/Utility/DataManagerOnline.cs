/*
 * Holds one shared instance, reachable only through Instance because the constructor is private,
 * and stores a dictionary-reload request flag that SetDictionaryReload overwrites on each call.
 */
namespace NorroBex.Modules.TableEdit.Utility
{
    /// <summary>
    /// オンラインデータ管理（画面共通で1つ）
    /// </summary>
    internal sealed class DataManagerOnline
    {
        public static DataManagerOnline Instance { get; } = new DataManagerOnline();

        // 辞書の再読込要求
        private bool _dictionaryReload;

        private DataManagerOnline()
        {
        }

        /// <summary>
        /// 辞書の再読込要求を設定する
        /// </summary>
        public void SetDictionaryReload(bool reload)
        {
            _dictionaryReload = reload;
        }
    }
}

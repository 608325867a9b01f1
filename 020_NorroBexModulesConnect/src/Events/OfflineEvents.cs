using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Connect.Events
{
    /// <summary>
    /// エラー、アラーム表示イベント
    /// </summary>
    public class OfflineEvents
    {
        // コンストラクタ
        public OfflineEvents()
        {
        }

        /// <summary>
        /// ベースサーボ選択イベント
        /// </summary>
        public class SelectBaseServoEvents : PubSubEvent<int>
        {
        }

        /// <summary>
        /// ベースサーボ再選択イベント
        /// </summary>
        public class ReSelectBaseServoEvents : PubSubEvent<uint>
        {
        }

        /// <summary>
        /// サーボ追加イベント
        /// </summary>
        public class AddServoEvents : PubSubEvent<uint>
        {
        }

        /// <summary>
        /// シリーズ⇔オプション画面3:表示モード変更イベント
        /// </summary>
        public class SetViewModeEvents : PubSubEvent<int>
        {
        }
    }
}

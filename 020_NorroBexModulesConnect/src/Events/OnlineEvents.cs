using System.Collections;

using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Modules.Connect.Events
{
    /// <summary>
    /// オンライン操作結果通知イベント
    /// </summary>
    public class OnlineEvents
    {
        // コンストラクタ
        public OnlineEvents()
        {
        }

        /// <summary>
        /// シリーズ⇔オプション画面3:表示モード変更イベント
        /// </summary>
        public class SetViewModeEvents : PubSubEvent<int>
        {
        }

        /// <summary>
        /// サーボ情報
        /// </summary>
        public class ConnectServoEvents : PubSubEvent<ArrayList>
        {
        }

        /// <summary>
        /// IP/Adaptor情報変更イベント
        /// </summary>
        public class NetworkInfoChangeEvents : PubSubEvent<int>
        {
        }

        /// <summary>
        /// EthernetType変更イベント
        /// </summary>
        public class EthernetTypeChangeEvents : PubSubEvent<int>
        {
        }

        /// <summary>
        /// PCISeriesType変更イベント
        /// </summary>
        public class PCISeriesTypeChangeEvents : PubSubEvent<int>
        {
        }

        /// <summary>
        /// リモート / PCISeriesType変更イベント
        /// </summary>
        public class RemotePCISeriesTypeChangeEvents : PubSubEvent<int>
        {
        }
    }
}

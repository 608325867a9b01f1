/*
 * Declares the home module's Prism pub/sub events and the enums they carry as payloads.
 * StartEvents carries a StartType, SaveEvents a SaveType and AddInEvents an AddInType. Subscribers
 * switch on the enum value to choose a start mode, a save mode or where an add-in request came
 * from.
 */
using Microsoft.Practices.Prism.PubSubEvents;

namespace NorroBex.Infrastructure.Events
{
    public class HomeModuleEvents
    {
        /// <summary>
        /// The members have no explicit values, so they number 0 through 5 in declaration order,
        /// and inserting a member shifts every later value.
        /// </summary>
        public enum StartType : uint
        {
            /// <summary>
            /// Onlineスタート
            /// </summary>
            Online,
            /// <summary>
            /// Offlineスタート
            /// </summary>
            Offline,
            /// <summary>
            /// OpenProjectファイルからのスタート
            /// </summary>
            OpenProjectFile,
            /// <summary>
            /// OpenDataファイルからのスタート
            /// </summary>
            OpenDataFile,

            /// <summary>
            /// ユーザログイン
            /// </summary>
            UserLogin,

            /// <summary>
            /// ユーザデータ設定
            /// </summary>
            UserDataSetting
        }

        public enum AddInType : uint
        {
            SWDAdd = 0,	//SWD追加機能開始
            None = 1,	//支援モデル画面からの追加
        }

        public enum SaveType : uint
        {
            SaveOverWrite = 0,      // 上書き保存
            SaveAs = 1              // 別名保存
        }

        public class StartEvents : PubSubEvent<StartType> { }

        public class SaveEvents : PubSubEvent<SaveType> { }

        public class AddInEvents : PubSubEvent<AddInType> { }

    }
}

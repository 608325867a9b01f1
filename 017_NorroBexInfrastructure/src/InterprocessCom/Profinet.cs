namespace NorroBex.Infrastructure.InterprocessCom
{
    /// <summary>
    /// ウィンドウメッセージ定義
    /// </summary>
    public static class Cfunction
    {
        /// <summary>アプリケーションのアクティブ状態変化(wParam 0:非アクティブ, 1:アクティブ)</summary>
        public const int WM_ACTIVATEAPP = 0x001C;
    }

    /// <summary>
    /// PROFINET パラメータ定義
    /// </summary>
    public static class Profinet
    {
        /// <summary>
        /// ユーザー単位情報
        /// </summary>
        public static class StProfinetUserUnit
        {
            /// <summary>ユーザー単位の種別(ビット)</summary>
            public enum UserUnit_Flag : uint
            {
                USER_UNIT_POSITION = 0x01,      // 位置
                USER_UNIT_VELOCITY = 0x02,      // 速度
                USER_UNIT_ACCELERATION = 0x04,  // 加速度
            }
        }

        /// <summary>
        /// テレグラムマップのテレグラム設定値
        /// </summary>
        public enum Profinet_TelMap_TelConfType : uint
        {
            PnparTelMapPrmChk_No_Telegram = 0,  // テレグラムなし
            PnparTelMapPrmChk_Std_Tlg1 = 1,     // 標準テレグラム1
            PnparTelMapPrmChk_Std_Tlg2 = 2,     // 標準テレグラム2
            PnparTelMapPrmChk_Std_Tlg4 = 4,     // 標準テレグラム4
            PnparTelMapPrmChk_Std_Tlg = 7,      // 標準テレグラム7
            PnparTelMapPrmChk_Std_TlgVar = 9,   // 標準テレグラム9
        }
    }
}

/*
 * Holds shared constants and enums for system tuning, plus one helper that loads a bitmap from
 * this assembly's Images resources.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NorroBex.Modules.SystemTuning
{
    /// <summary>
    /// システムチューニング共通定義
    /// </summary>
    static class SystemTuningCommon
    {
        /// <summary>調整種別：量段1つ（FB）</summary>
        public const ushort TUNING_LEVEL = 0;

        /// <summary>調整種別：FF量段とFB量段</summary>
        public const ushort TUNING_FF_FB = 1;

        /// <summary>調整種別：FB量段と位相（FF量段は非表示）</summary>
        public const ushort TUNING_FF_FB_PHASE = 2;

        /// <summary>セグメント先頭の文字</summary>
        public const char SEGALPH_L = 'L';

        /// <summary>量段設定時の再描画フラグ</summary>
        public const ushort VIB_TYPE = 0;

        /// <summary>
        /// 画像ファイル(Images)のイメージソースを取得する
        /// </summary>
        /// <param name="imageName">画像ファイル名</param>
        /// <returns>イメージソース</returns>
        public static ImageSource GetImageSource(string imageName)
        {
            // Builds a WPF pack URI to Images under the NorroBex.Modules.SystemTuning assembly, so
            // the name must be the resource's path there; for example "x.png" becomes
            // .../component/Images/x.png. Each call creates a new BitmapImage.
            return new BitmapImage(new Uri(string.Format("pack://application:,,,/NorroBex.Modules.SystemTuning;component/Images/{0}", imageName)));
        }
    }

    /// <summary>シリーズID</summary>
    public enum eSeriesID : uint
    {
        SERIESID_NETMC = 0x0D,
    }

    /// <summary>スピードコントロール設定を合わせるチューニングモード</summary>
    public enum eTuningMode : uint
    {
        POSITION = 0,
        SPEED = 1,
    }

    /// <summary>速度制御方式（IP/PI）の設定を持つシリーズ</summary>
    public enum ProductSeriesType : uint
    {
        /// <summary>
        /// Sigma2 shares the value 0x0D with eSeriesID.SERIESID_NETMC, so a cast from one enum to
        /// the other maps these two values together.
        /// </summary>
        Sigma2 = 0x0D,
        Sigma3 = 0x0E,
    }

    /// <summary>摩擦補償・速度制御を書き込まないチューニングモードの下限</summary>
    public enum ServerMotorTuningMode : uint
    {
        GainAdj_AfterLoad = 2,
    }

    /// <summary>調整軸画面のボタン種別（TuningBtnEventArgs.BtnKind）</summary>
    public enum BtnId : uint
    {
        /// <summary>
        /// Implicit values run from Start 0 to Error 3, so reordering the members changes their
        /// numbers.
        /// </summary>
        Start,
        Completion,
        Reset,
        Error,
    }

    /// <summary>軸チェックのエラー状態</summary>
    public enum EMS : uint
    {
        /// <summary>
        /// Later members count on from 1: MOTORRESS is 2, NG_TUNINGRESS is 3 and ACCESSERROR is 4,
        /// so no member has the value 0.
        /// </summary>
        EMS_READ_ERROR = 1,
        EMS_ERROR_AXISSTART_MOTORRESS,
        EMS_ERROR_AXISSTART_NG_TUNINGRESS,
        EMS_ERROR_AXISSTART_ACCESSERROR,
    }

    /// <summary>プログレス画面を閉じる際の画面更新モード</summary>
    public enum SigmaAppThreadID
    {
        THREADID_BASE = 1,
    }

    /// <summary>一括読み書きの実行状態</summary>
    public enum YeExecStat : ushort
    {
        /// <summary>
        /// Values run from NOTSTART 0 through CANCELED 3 as ushort.
        /// </summary>
        NOTSTART,
        WORKING,
        COMPLETED,
        CANCELED,
    }

    namespace nsGeneralInterface
    {
        /// <summary>速度応答FF設定の完了状態（YeOneParaGetFFComplete）</summary>
        static class ModeMotStatus
        {
            public const uint COMPLETE_ST_ZERO = 0;
            public const uint COMPLETE_ST_DONE = 1;
            public const uint COMPLETE_ST_ON = 2;
            public const uint COMPLETE_ST_TIMEOUT = 3;
        }
    }
}

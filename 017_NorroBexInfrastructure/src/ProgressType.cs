namespace NorroBex.Infrastructure.Interfaces {
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms;
    using System.Windows.Threading;
    /// <summary>
    /// ダイアログ種別
    /// </summary>
    public enum ProgressType : uint {
        //二重処理防止定義などでダイアログ作成後に中断ボタンを表示させる際に使用する
        APPLICATION,            // アプリケーション
        //シンプルユニット用でスキャンコンフィグレータ定義とコネクタダイアログで使っていそう
        PC,                     // パソコン
        //次期版統合Toolで使用（注意：種別追加して） //IOモニタのI/O構成定義　３回．切り替え開始までのダイアログ表示
        SERVO,                  // サーボ機器
        //スキャンコンフィグレータで使用  //スキャンコンフィグレータのIO情報編集
        PC_TO_SERVO,            // パソコンからサーボ機器
        //スキャンコンフィグレータ定義とコネクタダイアログで使用
        SERVO_TO_PC,            // サーボ機器からパソコン
        //どこからも使っていなかった //非オンライン定数　マニュアルの自動更新
        PC_SIMULTANEOUS_SERVO,  // パソコン-サーボ機器間 [同時開始サーボ台数]
        //MPバージョンアップで使用
        PC_LINK_SERVO,          // パソコン-サーボ機器間 [リンク開始サーボ台数]
        //UCSモニタで使用
        PROGBAR_ONLY
    }
}

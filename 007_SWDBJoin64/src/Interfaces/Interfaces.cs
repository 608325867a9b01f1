namespace SWDBJoin64.Interfaces
{

    /// <summary>
    /// プログレスウィンドウコントローラー
    /// </summary>
    public interface IProgressControl
    {
        /// <summary>
        /// プログレスコントロールコントローラー
        /// </summary>
        IProgressControlViewModel ViewModel { get; set; }
    }
    /// <summary>
    /// プログレスコントロールのビューモデル
    /// </summary>
    public interface IProgressControlViewModel
    {
    }
    /// <summary>
    /// プログレスウィンドウサービス
    /// </summary>
    public interface IProgressWindowService
    {
        /// <summary>
        /// プログレスウインドウ新規作成
        /// </summary>
        void CreateProgressWindow(ProgressType type,
            string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false);
        /// <summary>
        /// ウインドウを表示する
        /// </summary>
        void ShowProgressWindow();
        /// <summary>
        /// プログレスウインドウクローズ
        /// </summary>
        void CloseProgressWindow(int imode = 1);
        /// <summary>
        /// 現在のパラメータ最大数を設定する
        /// </summary>
        void SetParamMaxCount(int paramMaxCount);
        /// <summary>
        /// パラメータ数をカウントアップする
        /// </summary>
        void ParamCountUp();
    }
    /// <summary>
    /// リソースサービス
    /// </summary>
    public interface IResourceService
    {
        /// <summary>
        /// リソースから文字列を取得する
        /// </summary>
        /// <param name="resxName">リソース名称</param>
        /// <param name="key">キー</param>
        string GetResourceString(string resxName, string key);
    }

    /// <summary>
    /// プログレスウインドウ種類
    /// </summary>
    public enum ProgressType : uint
    {
        /// <summary>
        /// アプリケーション処理中
        /// </summary>
        /// <remarks>マスク文字列は0</remarks>
        APPLICATION = 0,

        /// <summary>
        /// PC処理中
        /// </summary>
        /// <remarks>マスク文字列は1</remarks>
        PC = 1,

        /// <summary>
        /// サーボ処理中
        /// </summary>
        /// <remarks>マスク文字列は2</remarks>
        SERVO = 2,

        /// <summary>
        /// PC⇒サーボ処理中(PCからサーボのデータ転送中)
        /// </summary>
        /// <remarks>マスク文字列は3</remarks>
        PC_TO_SERVO = 3,

        /// <summary>
        /// サーボ⇒PC処理中(サーボからPCのデータ転送中)
        /// </summary>
        /// <remarks>マスク文字列は4</remarks>
        SERVO_TO_PC = 4,

        /// <summary>
        /// PC連動同時指令モード時処理中
        /// </summary>
        /// <remarks>マスク文字列は5</remarks>
        PC_SIMULTANEOUS_SERVO = 5,

        /// <summary>
        /// 連動運転設定モード時処理中
        /// </summary>
        /// <remarks>マスク文字列は6</remarks>
        PC_LINK_SERVO = 6,

        /// <summary>
        /// プログレスバーのみ処理
        /// </summary>
        /// <remarks>マスク文字列は7</remarks>
        PROGBAR_ONLY = 7,

        /// <summary>
        /// ウィンドウを表示するその他の処理種類
        /// </summary>
        TRANSFER,
        ABSSPAN,
        DECODER,
        ORGDETECT,
        RTTRIPTEST,
        MSTSHIFT,
        DISCURRENTRESET,
    }

}

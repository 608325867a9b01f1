namespace NorroBex.Infrastructure
{
    /// <summary>
    /// ビューモデル間でやり取りするメッセージの種別を格納しておく
    /// </summary>
    public enum MessageType : uint
    {
        /// <summary>
        /// 通知:送ったメッセージの返事を求めない
        /// </summary>
        Notify = 1,
        /// <summary>
        /// 要求:送ったメッセージの返事を求める
        /// </summary>
        Request = 2
    };
}

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パスワード入力画面インターフェイス
    /// </summary>
    public interface IInputPasswordWindowViewModel
    {
        /// <summary>
        /// 軸名とパスの入力値を比較して更新権限をチェックした時に一致していた軸のコンポーネントID
        /// </summary>
        uint ComponentId { get; set; }

        /// <summary>
        /// 入力欄のパスログインが完了したら呼び出されるメソッド
        /// </summary>
        /// <returns></returns>
        bool GetOKFlag();
    }
}

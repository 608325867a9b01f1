using System;
using System.Windows;

namespace NorroBex.Modules.Ripple.Interface
{
    /// <summary>
    /// FunctionГCu》SWPlusの[Interface P[W名]]ビュー](I[vo)
    /// </summary>
    public interface IRippleMainViewModel : IDisposable
    {
        #region コマンド処理対応
        /// <summary>
        /// コマンド実行時ウィンドウ取得インターフェースメンバ
        /// </summary>
        Window OwnerWindow { get; }
        #endregion コマンド処理対応

        #region ファンクション固有PublicメンバおよびPublicメソッド
        /// <summary>
        /// 移動ガイド軸削除通知
        /// </summary>
        /// <param name="axisCompId">移動ガイド軸ComponentID</param>
        void DeleteAxis(UInt32 axisCompId);
        #endregion
    }
}

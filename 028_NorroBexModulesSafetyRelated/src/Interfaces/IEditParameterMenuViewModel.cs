using NorroBex.Modules.SafetyRelated.DataItem;
using System;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータメニュー画面 ビューモデル インターフェイス
    /// </summary>
    public interface IEditParameterMenuViewModel : IDisposable
    {
        /// <summary>
        /// パラメータ観測クラス
        /// </summary>
        IObservableParameterModel ObservableParameterM { set; }

        /// <summary>
        /// メニュー選択コマンド
        /// </summary>
        ICommand MenuCommand { get; set; }

        /// <summary>
        /// メニュー選択可否
        /// </summary>
        ItemMenuEnabled MenuEnabled { get; set; }

        /// <summary>
        /// 画面終了可否確認
        /// </summary>
        /// <returns></returns>
        bool CanClose();

        /// <summary>
        /// 画面終了通知
        /// </summary>
        void Close();
    }

}

using NorroBex.Modules.SafetyRelated.DataItem;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータ種別グループ画面 ビューモデル インターフェイス
    /// </summary>
    public interface IEditParameterGroupViewModel : IDisposable
    {
        /// <summary>
        /// パラメータ観測クラス
        /// </summary>
        IObservableParameterModel ObservableParameterM { set; }

        /// <summary>
        /// 区分更新コマンド
        /// </summary>
        DelegateCommand CategoryUpdateCommand { get; set; }

        /// <summary>
        /// 区分一覧
        /// </summary>
        ObservableCollection<ItemParameterCategory> CategoryItem { get; set; }

        /// <summary>
        /// 区分選択コマンド
        /// </summary>
        ICommand CategorySelectedCommand { get; set; }

        /// <summary>
        /// 区分一覧更新
        /// </summary>
        void UpdateCategory();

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

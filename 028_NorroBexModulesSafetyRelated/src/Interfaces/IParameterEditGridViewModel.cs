using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Models;
using Microsoft.Practices.Prism.Commands;
using NorroBex.Modules.SafetyRelated.Views;
using System;
using System.Collections.Generic;
#region SafetyAxis_⑥SigmaWIn+チューニングメニュー仕様変更対応
using NorroBex.Infrastructure.Events;
#endregion

namespace NorroBex.Modules.SafetyRelated.Interfaces
{
    /// <summary>
    /// パラメータ編集グリッド画面 ビューモデル インターフェイス
    /// </summary>
    public interface IParameterEditGridViewModel : IDisposable
    {
        /// <summary>
        /// パラメータ観測クラス
        /// </summary>
        IObservableParameterModel ObservableParameterM { set; }

        /// <summary>
        /// 表示画面
        /// </summary>
        EditParameterView ParmView { get; set; }

        /// <summary>
        /// 画面終了指示イベントハンドラー
        /// </summary>
        EventHandler ViewCloseHandler { get; set; }

        /// <summary>
        /// 画面終了通知が出たかどうか
        /// </summary>
        bool ViewCloseFlg { get; set; }

        /// <summary>
        /// メニュー選択コマンド
        /// </summary>
        DelegateCommand<int?> MenuCommand { get; set; }

        /// <summary>
        /// メニュー選択可否
        /// </summary>
        ItemMenuEnabled MenuEnabled { get; set; }

        /// <summary>
        /// 区分更新コマンド
        /// </summary>
        DelegateCommand CategoryUpdateCommand { get; set; }

        /// <summary>
        /// 区分選択コマンド
        /// </summary>
        DelegateCommand<ItemParameterCategory> CategorySelectedCommand { get; set; }

        /// <summary>
        /// 値表記指示コマンド
        /// </summary>
        DelegateCommand<bool?> ChoiceSelectedCommand { get; set; }

        /// <summary>
        /// 単位表記指示コマンド
        /// </summary>
        DelegateCommand<bool?> RefUnitSelectedCommand { get; set; }

        /// <summary>
        /// AxisServoVal表記指示コマンド
        /// </summary>
        DelegateCommand<bool?> ServoValSelectedCommand { get; set; }

        /// <summary>
        /// 軸列設定
        /// </summary>
        void SetAxisCol();

        /// <summary>
        /// 軸との接続可否確認
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        bool CanConnect(List<uint> compIdList);

        /// <summary>
        /// 軸との接続指示
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        void Connected(List<uint> compIdList);

        /// <summary>
        /// 軸との切断
        /// </summary>
        /// <param name="compIdList">軸リスト</param>
        /// <returns></returns>
        bool CanDisconnect(List<uint> compIdList);

        /// <summary>
        /// 軸との切断指示
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        void Disconnected(List<uint> compIdList);

        /// <summary>
        /// 軸削除
        /// </summary>
        /// <param name="compIdList">軸リスト</param>
        /// <returns></returns>
        bool CanDelete(List<uint> compIdList);

        /// <summary>
        /// 軸削除指示
        /// </summary>
        /// <param name="compIdList"></param>
        /// <returns></returns>
        void Deleted(List<uint> compIdList);

        /// <summary>
        /// 画面終了可否確認
        /// </summary>
        /// <returns></returns>
        bool CanClose();

        /// <summary>
        /// 画面終了通知
        /// </summary>
        void Close();

        /// <summary>
        /// 安全機能変更カテゴリーを選択した場合の遷移処理
        /// </summary>
        void IOCategorySelected(uint[] ioIdList);
    }
}

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning.ViewModels.MultiTuning;

namespace NorroBex.Modules.Tuning.Interface.MultiTuning
{
    /// <summary>
    /// Contract for each multi-tuning wizard page; the main view reads button state and routes
    /// device connect and delete events through it.
    /// </summary>
    public interface IMultiTuningPageViewModel : IDisposable
    {
        /// <summary>
        /// マルチタイニング起動時に通知する情報
        /// </summary>
        IObservableMultiTuningModel ObservableModel { set; }

        /// <summary>
        /// Nextボタン有効状態
        /// </summary>
        bool IsEnabledNext { get; }

        /// <summary>
        /// Prevボタン有効状態
        /// </summary>
        bool IsEnabledPrev { get; }

        /// <summary>
        /// Cancelボタン有効状態
        /// </summary>
        bool IsEnabledCancel { get; }

        /// <summary>
        /// Completeボタン有効状態
        /// </summary>
        bool IsEnabledComplete { get; }

        /// <summary>
        /// Nextボタン表示状態
        /// </summary>
        bool IsVisibleNext { get; }

        /// <summary>
        /// Prevボタン表示状態
        /// </summary>
        bool IsVisiblePrev { get; }

        /// <summary>
        /// Cancelボタン表示状態
        /// </summary>
        bool IsVisibleCancel { get; }

        /// <summary>
        /// Completeボタン表示状態
        /// </summary>
        bool IsVisibleComplete { get; }


        /// <summary>
        /// 機器が切断された際のイベントを通知する
        /// </summary>
        /// <para name="compIdList">コンポーネントIDリスト(切断時点)</para>
        void Disconnected(List<uint> compIdList);

        /// <summary>
        /// 機器が削除される時に通知する
        /// 削除されても切断処理が実行されるため、Disconnectedで
        /// 処理を行うようにするが、機能上切断できなかった場合は
        /// このCanDeleteで切断していない場合にキャンセルの指示を出す。
        /// </summary>
        /// <param name="compIdList">コンポーネントIDリスト(削除時点)</param>
        bool CanDelete(List<uint> compIdList);

        /// <summary>
        /// 機器が削除された時に通知する
        /// </summary>
        /// <para name="compIdList">コンポーネントIDリスト(削除時点)</para>
        void Deleted(List<uint> compIdList);

        /// <summary>
        /// 自身を閉じた時に通知する
        /// </summary>
        void Close();

        /// <summary>
        /// View起動前に通知する
        /// </summary>
        void Prepare();

        /// <summary>
        /// プロパティ変更時に通知するハンドラを登録する
        /// </summary>
        /// <param name="handler">プロパティ変更イベントハンドラ</param>
        void AddPropertyChangedEventHandler(PropertyChangedEventHandler handler);

        /// <summary>
        /// プロパティ変更時に通知するハンドラを解除する
        /// </summary>
        /// <param name="handler">プロパティ変更イベントハンドラ</param>
        void RemovePropertyChangedEventHandler(PropertyChangedEventHandler handler);
        /// <summary>
        /// Prevボタンが実行可能かを問い合わせる。
        /// </summary>
        /// <returns>可能な場合にTrueを返す。不可能な場合にFalseを返す。</returns>
        bool CanExecutePrev();

        /// <summary>
        /// Nextボタンが実行可能かを問い合わせる。
        /// </summary>
        /// <returns>可能な場合にTrueを返す。不可能な場合にFalseを返す。</returns>
        bool CanExecuteNext();

        /// <summary>
        /// Cancelボタンが実行可能かを問い合わせる。
        /// </summary>
        /// <returns>可能な場合にTrueを返す。不可能な場合にFalseを返す。</returns>
        bool CanExecuteCancel();

        /// <summary>
        /// Completeボタンが実行可能かを問い合わせる。
        /// </summary>
        /// <returns>可能な場合にTrueを返す。不可能な場合にFalseを返す。</returns>
        bool CanExecuteComplete();

        /// <summary>
        /// 親ViewのViewModelをセットする
        /// </summary>
        /// <param name="mainview"></param>
        void SetMainView(MultiTuningMainViewModel mainview);
    }
}

/*
 * Prism region behavior that shows the region's active view inside the Popup that hosts the
 * region. Activating a view closes whatever the popup was showing and reopens it with the new view
 * as its child; deactivating one closes it. When the popup closes on its own, the remembered
 * contentView is removed from the region before the popup is torn down. Teardown disposes an
 * IDisposable child and clears the child.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Behaviors
{
    /// <summary>
    /// ポップアップ表示を制御するビヘイビアー
    /// </summary>
    public class PopupOpenBehavior : RegionBehavior, IHostAwareRegionBehavior
    {
        #region フィールド
        /// <summary>ビヘイビアーのkey</summary>
        public const string BehaviorKey = "PopupOpen";
        /// <summary>ポップアップ</summary>
        private Popup contentPopup;
        /// <summary>ポップアップに表示中のビュー</summary>
        private object contentView;
        #endregion // フィールド

        #region プロパティ
        /// <summary>
        /// ホストのコントロールを取得または設定する
        /// </summary>
        public DependencyObject HostControl { get; set; }
        #endregion // プロパティ       

        #region 処理メソッド
        /// <summary>
        /// RegionBehavior との関連付けが行われ、Region プロパティが設定された後に呼ばれる
        /// </summary>
        protected override void OnAttach()
        {
            // Watching ActiveViews means only activation, not mere registration, opens the popup.
            Region.ActiveViews.CollectionChanged += ActiveViews_CollectionChanged;
        }

        /// <summary>
        /// ActiveViews のオブジェクトが変更可能になった時
        /// </summary>
        /// <param name="sender">ActiveViewsオブジェクト</param>
        /// <param name="e">コレクション変更イベント引数</param>
        private void ActiveViews_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                this.CloseContentDialog();
                this.PrepareContentDialog(e.NewItems[0]);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                this.CloseContentDialog();
            }
        }

        /// <summary>
        /// ポップアップを表示するために準備する
        /// </summary>
        /// <param name="view"></param>
        private void PrepareContentDialog(object view)
        {
            // Precondition: the region must be hosted by a Popup, because the result of this cast
            // is used without a null check.
            contentPopup = this.HostControl as Popup;
            contentPopup.AllowsTransparency = true;
            contentPopup.PopupAnimation = PopupAnimation.Slide;
            contentPopup.HorizontalOffset = 1.0;
            contentPopup.VerticalOffset = 1.0;

            // Only views implementing ISwView set the popup size; other views leave Height and
            // Width as they were.
            var ownerView = view as ISwView;
            if (ownerView != null)
            {
                contentPopup.Height = ownerView.Height;
                contentPopup.Width = ownerView.Width;
            }

            contentPopup.Opacity = 0.9;
            // With StaysOpen false the popup closes when the user clicks outside it, which raises
            // Closed and so removes the view from the region.
            contentPopup.StaysOpen = false;

            // The view is kept separately because the Child set below is null for views that are
            // not a UserControl, yet the region removal still needs the view.
            contentView = view;
            var viewInst = view as UserControl;
            contentPopup.Child = viewInst;

            contentPopup.Closed += ContentDialogClosed;
            contentPopup.IsOpen = true;
        }

        /// <summary>
        /// ポップアップを閉じる
        /// </summary>
        private void CloseContentDialog()
        {
            if (contentPopup != null)
            {
                // Detaching before setting IsOpen to false keeps this programmatic close from
                // calling Region.Remove again.
                contentPopup.Closed -= ContentDialogClosed;
                contentPopup.IsOpen = false;

                // ダイアログのリソースを破棄
                var disposable = contentPopup.Child as IDisposable;
                if (disposable != null) disposable.Dispose();
                contentPopup.Child = null;
            }
        }

        /// <summary>
        /// ポップアップがクローズした
        /// </summary>
        /// <param name="sender">ウィンドウオブジェクト</param>
        /// <param name="e">ルーティングイベント引数</param>
        private void ContentDialogClosed(object sender, System.EventArgs e)
        {
            // Removing the view keeps the region's active views in step with a popup the user has
            // closed.
            Region.Remove(contentView);
            this.CloseContentDialog();
        }
        #endregion // 処理メソッド
    }
}

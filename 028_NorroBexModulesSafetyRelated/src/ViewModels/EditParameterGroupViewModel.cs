/*
 * View model for a parameter-group edit view that holds a category list and the selected index of
 * its combo box. The list comes from a model that must be set through ObservableParameterM before
 * Loaded or UpdateCategory runs, because both call GetCategoryList on it. Loaded fills the list
 * only while CategoryItem is still null. UpdateCategory, reached directly or through
 * CategoryUpdateCommand, reloads the list every time and resets the selection to the first entry.
 * Close and Dispose drop the command references once, guarded by the _disposed flag.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using static NorroBex.Infrastructure.Events.ApplicationEvents;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Service;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
    /// <summary>
    /// Group編集Viewmodelクラス
    /// </summary>
    public class EditParameterGroupViewModel : BindableBase, IEditParameterGroupViewModel, IDisposable
    {
        #region ### 変数  ###

        /// <summary>メニュー実行可否アイテム</summary>
        public ItemMenuEnabled MenuEnabled { get; set; }

        #endregion
        #region ### プロパティ ###
        /// <summary>Eventログイン情報</summary>
        private readonly IEventAggregator _EventAggregator;

        /// <summary>コンポーネント情報取得IF</summary>
        private readonly IComponentService _ComponentService;

        /// <summary>関数呼び出しIF</summary>
        private readonly IFunctionService _FuncCallService;

        /// <summary>ResourceManage情報</summary>
        public readonly IResourceService _ResourceService;

        /// <summary>プロセス間メッセージング</summary>
        public readonly IInterprocessComService _InterprocComService;

        /// <summary>リージョンマネージャー</summary>
        private readonly IRegionManager _RegionManager;

        /// <summary>モデル</summary>
        private IObservableParameterModel _ObservableParameterModel;

        /// <summary>カテゴリ情報</summary>
        private ObservableCollection<ItemParameterCategory> _categoryItem;

        /// <summary>カテゴリ情報</summary>
        public ObservableCollection<ItemParameterCategory> CategoryItem
        {
            get { return this._categoryItem; }
            // SetProperty raises PropertyChanged only when the new collection is not Equals to the
            // current one.
            set { this.SetProperty(ref this._categoryItem, value); }
        }

        /// <summary>コンボボックスのインデックス</summary>
        private int _categorySelectIndex;

        /// <summary>カテゴリ選択インデックス</summary>
        public int CategorySelectIndex
        {
            get { return this._categorySelectIndex; }
            // Bound to the combo box; Loaded and UpdateCategory reset it to 0 after replacing the
            // list.
            set { this.SetProperty(ref this._categorySelectIndex, value); }
        }

        /// <summary>カテゴリ選択可否</summary>
        private ICommand _categorySelectedCommand;

        /// <summary> カテゴリーコンボボックス選択可否</summary>
        public ICommand CategorySelectedCommand
        {
            get { return this._categorySelectedCommand; }
            set
            {
                // Assigns directly and raises the notification on every set, even when the same
                // command is assigned again.
                this._categorySelectedCommand = value;
                // The expression form lets Prism take the property name from the lambda, so a
                // rename keeps the notification in step.
                this.OnPropertyChanged(() => this.CategorySelectedCommand);
            }
        }

        /// <summary>
        /// Model
        /// </summary>
        public IObservableParameterModel ObservableParameterM
        {
            // Write-only, so the model cannot be read back; this setter is the only way the model
            // reaches this class.
            set
            {
                this._ObservableParameterModel = value;
            }
        }


        /// <summary>Group編集更新</summary>
        public DelegateCommand CategoryUpdateCommand { get; set; }

        #endregion

        #region ### コンストラクタ ###
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="eventAggregator">Eventログイン情報</param>
        public EditParameterGroupViewModel(IEventAggregator eventAggregator, IComponentService componentService,
            IFunctionService funcCallService, IResourceService resourceService, IRegionManager regionManager, IUnityContainer container)
        {
            this._EventAggregator = eventAggregator;
            this._ComponentService = componentService;
            this._FuncCallService = funcCallService;
            this._ResourceService = resourceService;
            // Resolved from the container at construction rather than taken as a parameter, so
            // IInterprocessComService must be resolvable when this view model is built.
            this._InterprocComService = container.Resolve<NorroBex.Infrastructure.Interfaces.IInterprocessComService>();
            this._RegionManager = regionManager;
            // Marks the instance as live; Dispose(bool) checks this flag so that a second disposal
            // returns at once.
            _disposed = false;

            //コマンド登録
            this.CategoryUpdateCommand = new DelegateCommand(this.UpdateCategory);

        }

        #endregion
        #region ### メソッド ###
        #region ### IActiveAware ###

        #endregion
        #region ### LoadedCommand ###

        /// <summary>ロードコマンド</summary>
        private DelegateCommand _LoadedCommand;

        /// <summary>ロードコマンド</summary>
        public ICommand LoadedCommand
        {
            // Created on first access and reused after that; CanLoaded always returns true. After
            // Dispose clears the field, the next access builds a new command.
            get { return this._LoadedCommand ?? (this._LoadedCommand = new DelegateCommand(this.Loaded, this.CanLoaded)); }
        }
        #endregion
        #region ### UnloadedCommand ###

        /// <summary>アンロードコマンド</summary>
        private DelegateCommand _UnloadedCommand;

        /// <summary>アンロードコマンド</summary>
        public ICommand UnloadedCommand
        {
            // Same lazy pattern as LoadedCommand; the Unloaded handler is empty.
            get { return this._UnloadedCommand ?? (this._UnloadedCommand = new DelegateCommand(this.Unloaded, this.CanUnloaded)); }
        }
        #endregion

        #region ### メソッド###
        /// <summary>
        /// Viewレイアウト時に処理を実行する
        /// </summary>
        private void Loaded()
        {
            //カテゴリ一覧データを生成
            if (CategoryItem != null) //１回目は必ず、NULLにする
            {
                // A second Loaded event keeps the current list and selection, so the user's choice
                // survives when the view is laid out again.
                return;
            }

            //カテゴリ一覧データを生成
            if (CategoryItem == null)
            {
                // Throws NullReferenceException if ObservableParameterM was never set.
                CategoryItem = _ObservableParameterModel.GetCategoryList();
                // Selects the first category of the freshly loaded list.
                CategorySelectIndex = 0;
            }
            
        }

        /// <summary>
        ///Viewがアンレイアウト時に処理を実行する
        /// </summary>
        private void Unloaded()
        {
        }

        /// <summary>
        /// Unlike Loaded it has no null guard, so it always replaces the list and resets the
        /// selection.
        /// </summary>
        public void UpdateCategory()
        {
            // If GetCategoryList returns the same instance already held, SetProperty sees no
            // change and raises no notification.
            this.CategoryItem = _ObservableParameterModel.GetCategoryList();
            // Raises no notification when the index is already 0, for example after a reload with
            // the first item still selected.
            this.CategorySelectIndex = 0;
        }

        /// <summary>
        /// カテゴリの項目名を生成する
        /// </summary>
        /// <param name="categoryList"></param>
        private void CreateCategoryItemName(ObservableCollection<ItemParameterCategory> categoryList)
        {
            //特定のカテゴリーを取得
            var allItem = categoryList.Where(x => x.CategoryId == 1505).FirstOrDefault();
            //特定のカテゴリーを削除
            categoryList.Remove(allItem);
        }



        /// <summary>
        /// Unloadedが可能かを返却する
        /// </summary>
        /// <returns></returns>
        private bool CanUnloaded()
        {
            return true;
        }

        /// <summary>
        /// Loadedが可能かを返却する
        /// </summary>
        /// <returns></returns>
        private bool CanLoaded()
        {
            return true;
        }

        #endregion

        #region ### IDisposable ###
        #region ### CanClose ###
        /// <summary>
        /// 閉じれるかどうか
        /// </summary>
        /// <returns></returns>
        public bool CanClose()
        {
            // No condition is checked, so closing is never refused.
            return true;
        }
        #endregion

        #region ### Close ###
        /// <summary>
        /// 閉じる処理
        /// </summary>
        public void Close()
        {
            // Closing is the same as disposing, so the commands are cleared after Close.
            this.Dispose();
        }
        #endregion

        #region ### Dispose ###
        /// <summary>
        /// Viewの終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                // A repeated Dispose or Close call does nothing more.
                return;
            }
            // Set before the cleanup so that any call reaching Dispose during cleanup returns
            // early.
            _disposed = true;

            // Only the explicit Dispose path clears references; the finalizer passes false and
            // skips this block.
            if (disposing)
            {
                //イベントデリゲートの削除
                this._LoadedCommand = null;
                // Clearing these fields makes the lazy getters build fresh commands if they are
                // read again.
                this._UnloadedCommand = null;
                this._categorySelectedCommand = null;
                // Once disposed, CategoryUpdateCommand stays null because the constructor is the
                // only place that creates it.
                this.CategoryUpdateCommand = null;
            }
        }

        /// <summary>
        /// Viewの終了処理
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }


        #endregion

        #region ### Destructor ###
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~EditParameterGroupViewModel()
        {
            // Passes false because other managed objects may already be finalized when this runs.
            this.Dispose(false);
        }
        #endregion
        // IDisposable用オブジェクト破棄フラグ
        private bool _disposed = false;
        #endregion
        #endregion
    }
}

/*
 * Creates and shows the warning window for a given view model. A table maps
 * WarningMessageBoxViewModel to its window type. CreateView creates the window through that table,
 * sets the main window as its owner and binds the view model, and ShowModalView or ShowView then
 * display it. A view model of any other type produces no window.
 */
using NorroBex.Infrastructure.ViewModels;
using NorroBex.Infrastructure.Views;
using System;
using System.Collections.Generic;
using System.Windows;

namespace NorroBex.Infrastructure.Interfaces
{
    //==========================================================================================
    //! 警告ウィンドウ表示設定
    public class IWarningMessageBoxViewModel
    {
        //==========================================================================================
        //!< ViewModelの型に対応したView（窓）の型を登録する連想配列
        private Dictionary<Type, Type> ViewModels { get; set; }
        //!< コンストラクタ
        public IWarningMessageBoxViewModel()
        {
            this.ViewModels = new Dictionary<Type, Type>();
            // Only this exact runtime type is registered; a derived or different view model finds
            // no entry.
            this.ViewModels.Add(typeof(WarningMessageBoxViewModel), typeof(WarningMessageBoxView));
        }

        //==========================================================================================
        /// <summary>
        /// ViewModelと、そのViewModelが住んでいるWindowとを同時に作成する
        /// </summary>
        /// <typeparam name="T">ViewModel</typeparam>
        /// <param name="viewModel">ViewModelのデータを保持しているインスタンス</param>
        /// <returns></returns>
        public Window CreateView<T>(T viewModel)
        {
            // The key is viewModel.GetType(), not T, and a null viewModel throws
            // NullReferenceException here.
            if (this.ViewModels.ContainsKey(viewModel.GetType()))
            {
                Window view = Activator.CreateInstance(this.ViewModels[viewModel.GetType()]) as Window;
                if (view != null)
                {
                    // Ownership keeps the warning above the main window; Application.Current must
                    // be available.
                    view.Owner = Application.Current.MainWindow;
                    view.ShowInTaskbar = false;
                    view.DataContext = viewModel;
                }
                return view;
            }
            else
            {
                // Returns null for unregistered types; both Show methods then show nothing.
                return null;
            }
        }

        //==========================================================================================
        //!<　表示切替
        public bool ShowModalView<T>(T viewModel)
        {
            Window view = CreateView<T>(viewModel);
            if (view != null)
            {
                view.ShowDialog();
            }
            // Returns true in every case, so callers cannot tell from it whether a window
            // appeared.
            return true;
        }
        //==========================================================================================
        //!<　表示切替
        public void ShowView<T>(T viewModel)
        {
            Window view = CreateView<T>(viewModel);
            if (view != null)
            {
                // Returns without waiting for the window to close.
                view.Show();
            }
        }
        //==========================================================================================
    }
}

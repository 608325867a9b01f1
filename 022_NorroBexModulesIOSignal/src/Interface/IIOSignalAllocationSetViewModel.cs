/*
 * Maps view-model types to window types and opens the window registered for a given view model.
 * Only IOSignalAllocationSetViewModel is mapped, to IOSignalAllocationSetView. CreateView builds
 * the window and gives it the main window as owner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NorroBex.Modules.IOSignal.Views;
using NorroBex.Modules.IOSignal.ViewModels;

namespace NorroBex.Modules.IOSignal.Interface
{
    public class IIOSignalAllocationSetViewModel
    {
        private Dictionary<Type, Type> ViewModels { get; set; }

        public IIOSignalAllocationSetViewModel()
        {
            ViewModels = new Dictionary<Type, Type>();
            ViewModels.Add(typeof(IOSignalAllocationSetViewModel), typeof(IOSignalAllocationSetView));
        }

        public Window CreateView<T>(T viewModel)
        {
            // The lookup uses the runtime type, so a subclass of a registered view model finds no
            // entry and gets null. A null viewModel throws here.
            if (ViewModels.ContainsKey(viewModel.GetType()))
            {
                Window targetView = Activator.CreateInstance(ViewModels[viewModel.GetType()]) as Window;
                if (targetView != null)
                {
                    targetView.Owner = Application.Current.MainWindow;
                    targetView.ShowInTaskbar = false;
                    targetView.DataContext = viewModel;
                    return targetView;
                }
            }
            return null;
        }

        public bool ShowModalView<T>(T viewModel)
        {
            Window targetView = CreateView<T>(viewModel);
            if (targetView != null)
            {
                targetView.ShowDialog();
            }
            // Returns true even when no window was created.
            return true;
        }

        public void ShowView<T>(T viewModel)
        {
            Window targetView = CreateView<T>(viewModel);
            if (targetView != null)
            {
                targetView.Show();
            }
        }
    }
}

/*
 * Empty bindable view model for the progress window, with no properties or commands.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.ViewModels
{
	internal class ProgressWindowViewModel : BindableBase
	{
		public ProgressWindowViewModel()
		{
		}
	}
}

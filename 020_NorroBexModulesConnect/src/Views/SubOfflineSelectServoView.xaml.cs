/*
 * Code-behind for the offline servo selection view. The constructor binds the resolved view model
 * to baseContainer and gives it a back reference to this view. Hovering a servo tile copies the
 * tile's name and comment labels into the SelectServoLabel and SelectServoComment preview. Leaving
 * a tile restores blank placeholders, and FindVisualChild locates the labels inside the tile.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Connect.Interfaces;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using NorroBex.Modules.Connect.ViewModels;


namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// SubOfflineSelectServoView.xaml の相互作用ロジック
	/// </summary>
	public partial class SubOfflineSelectServoView : UserControl, ISwView, IConnectOfflineView
	{
		public SubOfflineSelectServoView(IUnityContainer container)
		{
			InitializeComponent();
			IConnectOfflineSelectServoViewModel vm = container.Resolve<IConnectOfflineSelectServoViewModel>();
			this.baseContainer.DataContext = vm;
			vm.View = this;
		}

		public string Title
		{
			get
			{
				return "";
			}
		}

		public string DockPosition
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// If the sender is not a Border or a label is not found, that preview keeps the same blank
		/// placeholder Tile_MouseLeave sets.
		/// </summary>
		private void Tile_MouseEnter(object sender, MouseEventArgs e)
		{
			Border selectBorder = sender as Border;
			string strServoDispName = " ";
			string strServoModelName = " \n ";
			if (selectBorder != null)
			{
				Label findServoNameLabel = FindVisualChild<Label>(selectBorder, "ServoNameLabel");
				if (findServoNameLabel != null)
				{
					strServoDispName = findServoNameLabel.Content.ToString();
				}
				Label findServoComment = FindVisualChild<Label>(selectBorder, "ServoComment");
				if (findServoComment != null)
				{
					strServoModelName = findServoComment.Content.ToString();
				}
			}
			SelectServoLabel.Content = strServoDispName;
			SelectServoComment.Content = strServoModelName;
		}

		private void Tile_MouseLeave(object sender, MouseEventArgs e)
		{
			SelectServoLabel.Content = " ";
			SelectServoComment.Content = " \n ";
		}

		/// <summary>
		/// Depth-first search of the visual tree for a child of type T with the given Name,
		/// checking each child before descending into it. A T child with a different name is
		/// skipped without searching below it. A T that is neither a FrameworkElement nor a
		/// FrameworkContentElement ends the search with null, and so does any exception.
		/// </summary>
		public static T FindVisualChild<T>(DependencyObject d, string name) where T : DependencyObject
		{
			try
			{          //指定オブジェクトがnullなら、探索せず終了
				if (d == null) return null;
				//指定オブジェクトの子オブジェクト数を渡して繰り返し処理を行う
				DependencyObject obj;
				T obj02t;

				for (var i = 0; i <= VisualTreeHelper.GetChildrenCount(d) - 1; i++)
				{
					//取得したオブジェクトが探すオブジェクトと同じか判別
					obj = VisualTreeHelper.GetChild(d, i);
					if ((obj != null) && (obj is T))
					{
						if (obj is FrameworkElement)
						{
							if (((FrameworkElement)obj).Name != name) continue;

							return obj as T;                            //同じならリターン
						}
						else if (obj is FrameworkContentElement)
						{
							if (((FrameworkContentElement)obj).Name != name) continue;

							return obj as T;                            //同じならリターン
						}
						else
						{
							return null;
						}
					}
					//探索オブジェクトが違う場合、子オブジェクトを探索対象にして再帰
					obj02t = FindVisualChild<T>(obj, name);

					if (obj02t != null) return obj02t;                  //探索オブジェクトが見つかった場合はreturn	
				}
				return null;                                            //最後まで探したけど、見つからない場合はnullリターン
			}
			catch
			{
				return null;
			}
		}

		public void SetViewMode(ViewMode mode)
		{
		}

		public void NotifyActiveView()
		{
			// Index -1 clears the selection, so no tile is selected when the host reactivates the
			// view.
			listbox.SelectedIndex = -1;
		}
	}
}

/*
 * Hosts the workspace screen. The constructor resolves a resource service and the workspace view
 * model, then widens a scrolling-message storyboard so the alarm text fits, and starts it. Servo
 * list selection goes into the view model as a list of servo views. A double-click reaches through
 * the item's servo view to call that view model's alarm function.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Infrastructure.Events;

using NorroBex.Modules.Workspace.Interfaces;
using NorroBex.Modules.Workspace.ViewModels;

using System.Windows.Media.Media3D;
using System.CodeDom;
using System.CodeDom.Compiler;

using Microsoft.CSharp;

namespace NorroBex.Modules.Workspace.Views
{
	/// <summary>
	/// Interaction logic for WorkspaceView.xaml
	/// </summary>
	public partial class WorkspaceView : UserControl, ISwView, IHelpParameter
	{
		private readonly IResourceService resourceService;

		private bool _nextFind = false;
		private string _helpFileName = "0297";
		private string _helpIdName = "ID10303";
		public WorkspaceView(Microsoft.Practices.Unity.IUnityContainer container)
		{
			this.resourceService = container.Resolve<IResourceService>();
			InitializeComponent();
			this.DataContext = container.Resolve<IWorkspaceViewModel>();

            // If the resource is missing or is not a Storyboard, the cast gives null and the
            // constructor returns without starting any animation.
            Storyboard sb = this.Resources["storyboardMessage"] as Storyboard;
            if (sb == null) return;

            // Only the first child animation is adjusted. Its KeyFrames[1] holds a negative end
            // offset, and the size of that offset is used as the visible list width.
            DoubleAnimationUsingKeyFrames da = sb.Children[0] as DoubleAnimationUsingKeyFrames;
            if (da != null)
            {
                TextBlock tb = new TextBlock();
                tb.Text = this.resourceService.GetResourceString("NorroBex.Modules.Workspace.Properties.Resources", "AlarmString");
                tb.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                double fStringWidth = tb.DesiredSize.Width;
                double fListBoxWidth = da.KeyFrames[1].Value * -1;
                // For example, a string 300 wide with an end value of -250 gives a width of 250.
                // Since 300 > 240, offset = 300-250+10 = 60, and the new end value is -(250+60) =
                // -310, so the whole string scrolls past with a 10-unit margin.
                if (fStringWidth > fListBoxWidth - 10)
                {
                    int offset = (int)(fStringWidth - fListBoxWidth + 10);
                    int nWidth = -1 * ((int)fListBoxWidth + offset);
                    da.KeyFrames[1].Value = nWidth;
                }
            }
            sb.Begin();


        }

		#region ISwView impl

		public string Title => "";

		public string DockPosition => "";

		object ISwView.DataContext { get => this.DataContext; set => this.DataContext = value; }

		public string HelpFileName
		{
			get { return this._helpFileName; }
			set { this._helpFileName = value; }
		}

		public string HelpIdName
		{
			get { return this._helpIdName; }
			set { this._helpIdName = value; }
		}

		public bool NextFind
		{
			get { return _nextFind; }
			set { _nextFind = value; }
		}
		#endregion

		/// <summary>
		/// 選択されたサーボをビューモデルへ渡す(削除ボタンが参照する)
		/// </summary>
		private void lbServoList_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			((WorkspaceViewModel)this.DataContext).SelectedItems = lbServoList.SelectedItems.Cast<IWorkspaceServoView>().ToList();
		}

		public void ListViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			// The sender is a ListBoxItem whose Content is a WorkspaceServoView, so the servo's
			// view model is reached through that view's DataContext.
			var item = (ListBoxItem)sender;
			WorkspaceServoView sControl = (WorkspaceServoView)item.Content;
			WorkspaceServoViewModel data = (WorkspaceServoViewModel)sControl.DataContext;

			data.FunctionAlarmCall();

			// Marking the double-click handled stops it from bubbling further up the tree.
			e.Handled = true;
		}
	}
}

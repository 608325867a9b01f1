/*
 * Code-behind for the offline detail selection view. The constructor resolves the view model from
 * Unity, binds it to baseContainer and gives it a back reference to this view, then fills the
 * command, safety and feedback spec combos with defaults. The region host reads Title and
 * DockPosition and calls NotifyActiveView to have the view model refresh its properties, and help
 * lookup reads the help properties.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Modules.Connect.Interfaces;
using NorroBex.Modules.Connect.ViewModels;


namespace NorroBex.Modules.Connect.Views
{
	/// <summary>
	/// Row type holding one display string; only the not-selected entry is created here.
	/// </summary>
	public class ListOption
	{
		public string strType { get; set; }
	}

	/// <summary>
	/// SubOfflineSelectDetailView.xaml の相互作用ロジック
	/// </summary>
	public partial class SubOfflineSelectDetailView : UserControl, ISwView, IConnectOfflineView, IHelpParameter
	{
		private const string strResouceName = "NorroBex.Modules.Connect.Properties.Resources";

		private string _helpFileName = "0034";
		private string _helpIdName = "ID10031";
		private bool _nextFind = false;

		public SubOfflineSelectDetailView(IUnityContainer container)
		{
			IResourceService _resourceService = container.Resolve<IResourceService>();

			InitializeComponent();
			// Resolving the interface yields the singleton registered in ConnectModule, so every
			// view built here shares one view model.
			IConnectOfflineSelectDetailViewModel vm = container.Resolve<IConnectOfflineSelectDetailViewModel>();
			this.baseContainer.DataContext = vm;
			vm.View = this;
			string strNoSelect = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_NoSelect");
			string strStandard = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_Standard");
			string strSpec = _resourceService.GetResourceString(strResouceName, "OfflineSelectDetail_Spec");
			ObservableCollection<ListOption> typeSource = new ObservableCollection<ListOption>();
			typeSource.Add(new ListOption() { strType = strNoSelect });
			ListCollectionView viewType = new ListCollectionView(typeSource);

			// Each spec combo gets one item, the resource's standard label, and each number combo
			// gets one item, "0000"; setting Text afterwards shows these as the initial values.
			OptCmdSpec.Items.Add(strStandard);
			OptCmdSpecNo.Items.Add("0000");
			OptSafetySpec.Items.Add(strStandard);
			OptSafetySpecNo.Items.Add("0000");
			OptFeedbackSpec.Items.Add(strStandard);
			OptFeedbackSpecNo.Items.Add("0000");

			OptCmdSpec.Text = strStandard;
			OptCmdSpecNo.Text = "0000";
			OptSafetySpec.Text = strStandard;
			OptSafetySpecNo.Text = "0000";
			OptFeedbackSpec.Text = strStandard;
			OptFeedbackSpecNo.Text = "0000";


		}

		public string Title
		{
			get
			{
				return "";	// Nullだと、Regionにdetachの指示が出てしまう
			}
		}

		public string DockPosition
		{
			get
			{
				return "";	// Nullだと、Regionにdetachの指示が出てしまう
			}
		}

		public void SetViewMode(ViewMode mode)
		{
		}

		public void NotifyActiveView()
		{
			// Depends on the DataContext set in the constructor; the cast throws if it has been
			// replaced with another type.
			IConnectOfflineSelectDetailViewModel vm = (IConnectOfflineSelectDetailViewModel)baseContainer.DataContext;
			vm.UpdateProperty();
		}


		/// <summary>
		/// Rejects typed text that is not all hex digits: "A3" passes, while "g" or "-" sets
		/// Handled and is dropped.
		/// </summary>
		private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			e.Handled = !System.Text.RegularExpressions.Regex.IsMatch(e.Text, @"^[a-fA-F0-9]+$");
		}

		public string HelpFileName
		{
			get { return _helpFileName; }
			set { _helpFileName = value; }
		}

		public string HelpIdName
		{
			get { return _helpIdName; }
			set { _helpIdName = value; }
		}

		public bool NextFind
		{
			get { return _nextFind; }
			set { _nextFind = value; }
		}
	}
}

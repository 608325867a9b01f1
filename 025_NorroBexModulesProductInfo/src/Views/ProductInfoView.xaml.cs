/*
 * Dockable product-info user control that creates and owns its own view model. The constructor
 * reads the title from resources, builds ProductInfoViewModel from the container, the region
 * manager and the view itself, and sets it as DataContext. Dispose releases that view model and
 * clears DataContext. Help file and help ID values are exposed for help lookup, along with a
 * next-find flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;

using NorroBex.Modules.ProductInfo.Interface;
using NorroBex.Modules.ProductInfo.ViewModels;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.ProductInfo.Views
{
	/// <summary>
	/// ProductInfoView.xaml の相互作用ロジック
	/// </summary>
	public partial class ProductInfoView : UserControl, ISwView, IHelpParameter, IDisposable
	{
		private string _Title;
		private IProductInfoViewModel _pvm;
		private IResourceService _resourceService;
		private IRegionManager _regionManager;
		private bool _disposed;
		/// <summary>
		/// Default help identifiers; callers can replace both through the HelpFileName and
		/// HelpIdName setters.
		/// </summary>
		private string _helpFileName = "0217";
		private string _helpIdName = "ID10079";
		private bool _nextFind;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ProductInfoView(IResourceService resourceService, IUnityContainer container, IRegionManager regionManager)
		{
			InitializeComponent();

			// Regionを保持(DI)
			_regionManager = regionManager;

			// IResourceService(DIで取得)
			_resourceService = resourceService;

			// リソースからタイトル文字列を取得
			_Title = _resourceService.GetResourceString("NorroBex.Modules.ProductInfo.Properties.Resources", "PRODUCTINFO_TITLE");

			// Viewに対応するViewModelのインスタンスを生成し、ビューに接合する
			_pvm = new ProductInfoViewModel(container, regionManager, this);

			// Because the view builds _pvm itself rather than resolving it from the container,
			// this view owns the view model and must dispose it.
			this.DataContext = _pvm;
			this.Focusable = false;

			// Dispose非実行フラグ
			_disposed = false;
		}

		/// <summary>
		/// ドック文字属性
		/// </summary>
		public string Title
		{
			get { return _Title; }
		}

		/// <summary>
		/// ドック位置属性
		/// </summary>
		public string DockPosition
		{
			get { return ""; }
		}

		/// <summary>
		/// Dispose処理
		/// </summary>
		/// <param name="disposing">IDispose.Disposeからの呼び出し</param>
		protected virtual void Dispose(bool disposing)
		{
			// すでに破棄されていたら抜ける（２回目をスキップ）
			if (this._disposed) return;

			// 破棄フラグをセット
			this._disposed = true;

			// Dispose(bool disposing)がTrueの場合は、明示的に実行したので、マネージオブジェクトを開放
			if (disposing)
			{
				// Only reached on explicit Dispose; on the finalizer path other managed objects
				// may already be finalized, so they are left alone.
				this._pvm.Dispose();
				this._pvm = null;
				// Clearing DataContext drops the bindings' reference to the disposed view model.
				this.DataContext = null;
			}
		}

		/// <summary>
		/// デストラクタ
		/// </summary>
		~ProductInfoView()
		{
			// Passes false, so finalization only sets the disposed flag and never touches _pvm.
			this.Dispose(false);
		}

		/// <summary>
		/// IDispose実装  明示的に実行したので、マネージオブジェクトを開放
		/// </summary>
		/// <remarks>
		/// Dispose()あるいはDispose(true)が呼び出された場合は、ファイナライザ(Finalize)による実行は不要なので省略（GC.SuppressFinalize）
		/// </remarks>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#region ##### プロパティ #####
		// ヘルプファイル名
		public string HelpFileName
		{
			get { return _helpFileName; }
			set { _helpFileName = value; }
		}
		// IDNo
		public string HelpIdName
		{
			get { return _helpIdName; }
			set { _helpIdName = value; }
		}

		// プロジェクトビュー⇒次を検索
		public bool NextFind
		{
			get { return _nextFind; }
			set { _nextFind = value; }
		}
		#endregion #### プロパティ End ####
	}
}

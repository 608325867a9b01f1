/*
 * Builds the function panel's views for one display type and relays status updates and disposal to
 * them. SetFuncItems reads DispTypeId ("Cause", "Classic" or "Detail") and resolves the matching
 * views from the Unity container, giving each view model the shared FuncExecuteCommand. The
 * "Classic" layout becomes a list of tile items, and the other two become a single view.
 * ChangeMenuStatusLink and Dispose branch on the same DispTypeId to reach whichever views were
 * built. DispTypeId and FuncExecuteCommand must therefore be set before SetFuncItems, and should
 * not change while views exist.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Unity;
using C1.WPF.TileView;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Function.Interfaces;

namespace NorroBex.Modules.Function.Models
{
    class FunctionModel 
    {
		/// <summary>
		/// Every view this model builds is resolved from this container, and so is its view model,
		/// which is reached through the view's DataContext.
		/// </summary>
		private readonly IUnityContainer _container;

        /// <summary>
        /// Chooses the layout in SetFuncItems, ChangeMenuStatusLink, IsItems_nullChecked and
        /// Dispose; an empty string means no layout, and any unrecognised value builds nothing.
        /// </summary>
        public string DispTypeId = "";
		public string DispTypeName = "";
		public List<string> ItemNameList;
		public List<C1TileViewItem> FuncItems;
        public IFunctionCauseItemView CauseItemView;
		public IFunctionDetailItemView DetailItemView;
		/// <summary>
		/// This command is copied into each view model at build time, so assigning a new command
		/// later does not reach views that already exist.
		/// </summary>
		public ICommand FuncExecuteCommand;

		public FunctionModel(IUnityContainer container)
		{
			_container = container;
		}

		/// <summary>
		/// Empties the existing lists in place rather than replacing them, so anyone holding these
		/// list objects sees them empty. Only the detail view reference is dropped here; the cause
		/// view reference stays until SetFuncItems_Cause overwrites it.
		/// </summary>
		private void ClearItemList()
		{
			if (ItemNameList != null)
			{
				ItemNameList.Clear();
			}
			if (FuncItems != null)
			{
				FuncItems.Clear();
			}
			if (DetailItemView != null)
			{
				DetailItemView = null;
			}
		}

		public void SetFuncItems()
		{
			// An empty id returns before anything is cleared, so the previous items survive. A
			// non-empty unknown id clears the items and then builds nothing.
			if (DispTypeId == "")
			{
				return;
			}
			ClearItemList();

			switch (DispTypeId)
			{
				case "Cause":
					{
						SetFuncItems_Cause();
						break;
					}
				case "Classic":
					{
						SetFuncItems_Classic();
						break;
					}
				case "Detail":
					{
						SetFuncItems_Detail();
						break;
					}
			}
		}

		/// <summary>
		/// ビュー初期化
		/// </summary>
		public void SetFuncItems_Cause()
		{
			IFunctionCauseItemView funcCauseItemView = _container.Resolve<IFunctionCauseItemView>();
			IFunctionCauseItemViewModel data_context = (IFunctionCauseItemViewModel)((FrameworkElement)funcCauseItemView).DataContext;
			data_context.MenuCommand = FuncExecuteCommand;
			data_context.SetItemList(DispTypeId);
			CauseItemView = funcCauseItemView;
		}
			
        /// <summary>
        /// ビュー初期化
        /// </summary>
		public void SetFuncItems_Classic()
        {
			List<FuncDataItem> funcDataItemList = new List<FuncDataItem>();
			// When the data lookup fails, FuncItems and ItemNameList keep the lists that
			// ClearItemList emptied, or stay null if they were never built.
			if (!FuncDataManege.Instance.GetDataItemListByDispTypeId(ref funcDataItemList, DispTypeId))
			{
				return;
			}

			IFunctionClassicItemView funcClassicView;
			IFunctionClassicItemViewModel funcClassicViewData;

			List<string> itemNameList = new List<string>();
			List<C1TileViewItem> funcItems = new List<C1TileViewItem>();
			for (int itemIndex = 0; itemIndex < funcDataItemList.Count; itemIndex++)
			{
				C1TileViewItem item = new C1TileViewItem();
				string itemName = funcDataItemList[itemIndex].itemName;
				itemNameList.Add(itemName);

				// Gathers menu ids from every content of this item, in content order. A menu used
				// by two contents appears twice.
				List<string> menuIdList = new List<string>();
				foreach (var content in funcDataItemList[itemIndex].contentList)
				{
					foreach (var menuId in content.useMenuList)
					{
						menuIdList.Add(menuId.menuId);
					}
				}

				// Creates one separate view and view model for each view type from zero up to
				// Maximized, and places each one in a different content slot of the same tile
				// item.
				for (int viewType = 0; viewType < (int)eViewType.Maximized + 1; viewType++)
				{
					funcClassicView = _container.Resolve<IFunctionClassicItemView>();
					funcClassicViewData = (IFunctionClassicItemViewModel)((FrameworkElement)funcClassicView).DataContext;
					funcClassicViewData.ItemName = funcDataItemList[itemIndex].itemName;
					funcClassicViewData.ViewType = (uint)viewType;
					funcClassicViewData.MenuCommand = FuncExecuteCommand;
					item.Header = funcDataItemList[itemIndex].itemName;
					switch ((eViewType)viewType)
					{
						case eViewType.Normal:
							{
								funcClassicViewData.SetMenuViewList(menuIdList);
								item.Content = funcClassicView;
								break;
							}
						// The minimized view gets no menu list. For that reason
						// ChangeMenuStatusLink_Classic updates only the Content and
						// ContentMaximized views.
						case eViewType.Minimized:
							{
								item.ContentMinimized = funcClassicView;
								break;
							}
						case eViewType.Maximized:
							{
								funcClassicViewData.SetMenuViewList(menuIdList);
								item.ContentMaximized = funcClassicView;
								break;
							}
					}
				}
				funcItems.Add(item);
			}
			FuncItems = funcItems;
			ItemNameList = itemNameList;
		}

		public void SetFuncItems_Detail()
		{
			IFunctionDetailItemView funcDetailView = _container.Resolve<IFunctionDetailItemView>();
			IFunctionDetailItemViewModel data_context = (IFunctionDetailItemViewModel)((FrameworkElement)funcDetailView).DataContext;
			data_context.MenuCommand = FuncExecuteCommand;
			data_context.SetMenuViewList();
			DetailItemView = funcDetailView;
		}

        /// <summary>
        /// メニューリストの状態更新
        /// </summary>
        public void ChangeMenuStatusLink(List<UInt32> axisIdList, bool IsOnline, bool bAllFalse, bool isConnectedAsmx, bool loggedIn)
        {
			// Drops the update when the view for the current type has not been built yet. An empty
			// or unknown DispTypeId also drops it.
			if (!IsItems_nullChecked())
			{
				return;
			}

			switch (DispTypeId)
			{
				case "Cause":
					{
						ChangeMenuStatusLink_Cause(axisIdList, IsOnline, bAllFalse);
						break;
					}
				case "Classic":
					{
						ChangeMenuStatusLink_Classic(axisIdList, IsOnline, bAllFalse, isConnectedAsmx, loggedIn);
						break;
					}
				case "Detail":
					{
						ChangeMenuStatusLink_Detail(axisIdList, IsOnline, bAllFalse);
						break;
					}
			}
		}

		public void ChangeMenuStatusLink_Cause (List<UInt32> axisIdList, bool IsOnline, bool bAllFalse)
		{
			IFunctionCauseItemViewModel data_context = (IFunctionCauseItemViewModel)((FrameworkElement)CauseItemView).DataContext;
			data_context.ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse);
		}

		public void ChangeMenuStatusLink_Classic(List<UInt32> axisIdList, bool IsOnline, bool bAllFalse, bool isConnectedAsmx, bool loggedIn)
		{
			// For each tile item, sends the same status to its normal view and its maximized view,
			// the two views that carry menu lists.
			for (int i = 0; i < FuncItems.Count; i++)
			{
				IFunctionClassicItemViewModel data_context = (IFunctionClassicItemViewModel)((FrameworkElement)FuncItems[i].Content).DataContext;
				data_context.ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse, isConnectedAsmx, loggedIn);
				data_context = (IFunctionClassicItemViewModel)((FrameworkElement)FuncItems[i].ContentMaximized).DataContext;
				data_context.ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse, isConnectedAsmx, loggedIn);
			}
		}

		public void ChangeMenuStatusLink_Detail(List<UInt32> axisIdList, bool IsOnline, bool bAllFalse)
		{
			IFunctionDetailItemViewModel data_context = (IFunctionDetailItemViewModel)((FrameworkElement)DetailItemView).DataContext;
			data_context.ChangeMenuStatusLink(axisIdList, IsOnline, bAllFalse);
		}

		/// <summary>
		/// Returns true only when the view object for the current DispTypeId exists. For "Classic"
		/// an empty FuncItems list still passes, and the update loop then does nothing.
		/// </summary>
		public bool IsItems_nullChecked()
		{
			switch (DispTypeId)
			{
				case "Classic":
					{
						if (FuncItems == null)
						{
							return false;
						}
						break;
					}
				case "Detail":
					{
						if (DetailItemView == null)
						{
							return false;
						}
						break;
					}
				case "Cause":
					{
						if (CauseItemView == null)
						{
							return false;
						}
						break;
					}
				default:
					{
						return false;
					}
			}
			return true;
		}

		#region IDisposableインターフェースメンバ
		private bool _disposed = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before any cleanup, so a second Dispose call does nothing.
            if (_disposed) return;
            _disposed = true;

            // The finalizer passes false, so views are disposed and references dropped only on an
            // explicit Dispose call.
            if (disposing)
            {
				switch (DispTypeId)
				{
					case "Cause":
						{
							Clear_CauseItemView();
							break;
						}
					case "Classic":
						{
							Clear_ClassicItemView();
							break;
						}
					case "Detail":
						{
							Clear_DetailItemView();
							break;
						}
				}
				// Runs for every display type, after the type-specific views are released.
				if (ItemNameList != null)
				{
					ItemNameList.Clear();
					ItemNameList = null;
				}
			}
		}

        //アンマネージリソース解放用のデストラクタを定義する。
        ~FunctionModel()
        {
            Dispose(false);
        }

        // Implement IDisposable.
        // パブリックなDisposeメソッドを作る。
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		private void Clear_CauseItemView()
		{
			// Disposes the view models behind all three content slots of any tile items and
			// empties the list. It then disposes the cause view's view model and drops that view.
			if(FuncItems != null)
			{
				for (int i = 0; i < FuncItems.Count; i++)
				{
					IFunctionCauseItemViewModel data_context = (IFunctionCauseItemViewModel)((FrameworkElement)FuncItems[i].Content).DataContext;
					data_context.Dispose();

					data_context = (IFunctionCauseItemViewModel)((FrameworkElement)FuncItems[i].ContentMinimized).DataContext;
					data_context.Dispose();

					data_context = (IFunctionCauseItemViewModel)((FrameworkElement)FuncItems[i].ContentMaximized).DataContext;
					data_context.Dispose();
				}
				FuncItems.Clear();
				FuncItems = null;
			}
			if (CauseItemView != null)
			{
				IFunctionCauseItemViewModel data_context = (IFunctionCauseItemViewModel)((FrameworkElement)CauseItemView).DataContext;
				data_context.Dispose();
				CauseItemView = null;
			}
		}

		private void Clear_ClassicItemView()
		{
			if (FuncItems != null)
			{
				// Unlike the status update, this also disposes the minimized view's view model,
				// because every slot holds its own view model.
				for (int i = 0; i < FuncItems.Count; i++)
				{
					IFunctionClassicItemViewModel data_context = (IFunctionClassicItemViewModel)((FrameworkElement)FuncItems[i].Content).DataContext;
					data_context.Dispose();

					data_context = (IFunctionClassicItemViewModel)((FrameworkElement)FuncItems[i].ContentMinimized).DataContext;
					data_context.Dispose();

					data_context = (IFunctionClassicItemViewModel)((FrameworkElement)FuncItems[i].ContentMaximized).DataContext;
					data_context.Dispose();
				}
				FuncItems.Clear();
				FuncItems = null;
			}
		}

		private void Clear_DetailItemView()
		{

			// Disposes the detail view's view model and then drops the view, so a later
			// IsItems_nullChecked reports it missing.
			if (DetailItemView != null)
			{
				IFunctionDetailItemViewModel data_context = (IFunctionDetailItemViewModel)((FrameworkElement)DetailItemView).DataContext;
				data_context.Dispose();
				DetailItemView = null;
			}
		}

		#endregion
	}
}

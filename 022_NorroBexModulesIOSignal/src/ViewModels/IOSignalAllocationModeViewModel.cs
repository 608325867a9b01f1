/*
 * Drives a dialog where the user picks an IO allocation mode for up to three components. The
 * constructor resolves the resource and component services and reads axis info for the first
 * component only. It then fills the labels and the item lists of Combo1 to Combo3 according to the
 * allocation type and that component's series ID, and copies the current modes. When the view
 * loads, each combo is preselected from those modes. Button1 stores the selected indices in
 * AllocationResult and closes with Yes. Button2 closes with No and leaves AllocationResult at
 * zeros. Callers read Result and AllocationResult after the view closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NorroBex.Modules.IOSignal.Views;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using Microsoft.Practices.ObjectBuilder2;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Monitor.Models;
using NorroBex.Modules.Monitor;
using C1.WPF.FlexGrid;

namespace NorroBex.Modules.IOSignal.ViewModels
{
	/// <summary>
	/// 「IO信号配置選択」ダイアログ用ViewModelクラス
	/// IOSignalAllocationModeViewModel
	/// </summary>
	public class IOSignalAllocationModeViewModel : BindableBase
	{
		/// <summary>
		/// The resource set name passed to every GetResourceString lookup in this class.
		/// </summary>
		private readonly string   resxName ="NorroBex.Modules.IOSignal.Properties.Resources";
		
		private readonly IUnityContainer container;
		private readonly IResourceService resourceService;
		private readonly IComponentService componentService;

		private IOSignalAllocationModeView view;

		private DialogResult _defaultBtn;

		/// <summary>
		/// The two named allocation types. Any other type value takes the final else branches in
		/// the constructor and in DispAllocationModeText.
		/// </summary>
		UInt32 IO_STAND_ALLOC = 0;
		UInt32 IO_W_CUSTOMIZE_ALLOC = 2;
		UInt32 AllocationType;
		List<UInt32> AllocationMode;
		List<UInt32> CmpIDList;
		/// <summary>
		/// Taken from the first component only. Its lSeriesID controls the list contents of every
		/// combo, including those for the second and third components.
		/// </summary>
		EvlavanServoAXIS_INFO ServoAxisInfo;

		String type;
		BitmapSource imageSource;

		private DialogResult result;
		/// <summary>
		/// One entry per component, in the same order as CmpIDList.
		/// </summary>
		private List<int> allocationresult;

		private DelegateCommand loadedCommand;
		private DelegateCommand button1Command;
		private DelegateCommand button2Command;

		/// <summary>
		/// Bound through SetProperty, so setting it to true notifies the view that the dialog
		/// should close.
		/// </summary>
		private Boolean _closeWindow = false;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="container"></param>
		/// <param name="view"></param>
		/// <param name="type"></param>
		public IOSignalAllocationModeViewModel(IUnityContainer container, IOSignalAllocationModeView view, MessageBoxIcon type,
				DialogResult defaultBtn, UInt32 allocationType, List<UInt32> allocationMode, System.Collections.Generic.List<uint> cmpIdList)
		{
			this.container = container;
			this.resourceService = container.Resolve<IResourceService>();
			this.componentService = container.Resolve<IComponentService>();

			CmpIDList		  = cmpIdList;
			this.view		  = view;
			// Indexing CmpIDList[0] means cmpIdList must contain at least one entry, or the
			// constructor throws.
			ServoAxisInfo	  = componentService.GetComponentAxisInfo(CmpIDList[0]);		// サーボアンプのシリアルＩＤ取得 

			//====================================
			// アイコン設定
			//====================================
			if (type == MessageBoxIcon.Exclamation)
			{
				// Type is set only for Exclamation. For any other icon it stays null.
				Type = resourceService.GetResourceString(resxName, "WarningMsgBoxCaution");
			}

			//======================================
			// リソースよりメッセージ取得し表示
			//======================================
			this.view.Title = resourceService.GetResourceString(resxName, "TITLE_IOSIGNAL_ALLOCATION_MODE");

			this.view.Label1.Content = resourceService.GetResourceString(resxName, "MSG1_IOSIGNAL_ALLOCATION_MODE");
			this.view.Label4.Content = resourceService.GetResourceString(resxName, "MSG4_IOSIGNAL_ALLOCATION_MODE");
			// With one component, Label3 shows the description of allocationMode[0]. With several,
			// Label3 is hidden and the captions are prefixed 【A】, 【B】 and 【C】, one per component.
			if (cmpIdList.Count == 1)
			{
				this.view.Label2.Content = resourceService.GetResourceString(resxName, "MSG2_IOSIGNAL_ALLOCATION_MODE");
				DispAllocationModeText(allocationType, allocationMode[0]);
			}
			else
			{
				this.view.Label3.Visibility = Visibility.Collapsed;
				if (cmpIdList.Count > 1)
				{
					this.view.Label5.Visibility = Visibility.Visible;
					this.view.Label2.Content = "【A】" + resourceService.GetResourceString(resxName, "MSG2_IOSIGNAL_ALLOCATION_MODE");
					this.view.Label5.Content = "【B】" + resourceService.GetResourceString(resxName, "MSG2_IOSIGNAL_ALLOCATION_MODE");
				}
				if (cmpIdList.Count > 2)
				{
					this.view.Label6.Visibility = Visibility.Visible;
					this.view.Label6.Content = "【C】" + resourceService.GetResourceString(resxName, "MSG2_IOSIGNAL_ALLOCATION_MODE");
				}
			}
			// Combo2 and Combo3 start hidden. Only the IO_W_CUSTOMIZE_ALLOC branch shows them
			// again.
			this.view.Combo2.Visibility = Visibility.Collapsed;
			this.view.Combo3.Visibility = Visibility.Collapsed;

			// IO割付モードのタイプに応じたコンボリスト作成
			if (allocationType == IO_STAND_ALLOC)
			{
				// Standard type gets two choices. Series IDs 13 and 14 add a third choice, and in
				// DispAllocationModeText any mode other than 0 or 1 maps to
				// ALLOCATION_SLII_TEXT_AP.
				this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE")
				};
				// SGD7
				if (ServoAxisInfo.lSeriesID == 13)
				{
					this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
				};
				}
				// SGD7W
				else if (ServoAxisInfo.lSeriesID == 14)
				{
					this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
				};
				}
			}
			else if (allocationType == IO_W_CUSTOMIZE_ALLOC)
			{
				this.view.Combo2.Visibility = Visibility.Visible;
				// Customize type gets one two-item combo per component. Combo3 is shown only when
				// there are exactly three components.
				this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE_MULTI"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_MULTI")
				};
				this.view.Combo2.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE_MULTI"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_MULTI")
				};
				if (cmpIdList.Count == 3)
				{
					this.view.Combo3.Visibility = Visibility.Visible;
					this.view.Combo3.ItemsSource = new string[] {
						resourceService.GetResourceString(resxName, "LISTITEM1_IOSIGNAL_ALLOCATION_MODE_MULTI"),
						resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_MULTI")
					};
				}
				// SGD7
				if (ServoAxisInfo.lSeriesID == 13)
				{
					// For series 13, the generic lists are replaced, and Combo2 and Combo3 are
					// shown by component count (more than 1, more than 2) rather than by the
					// checks above.
					this.view.Combo2.Visibility = Visibility.Collapsed;
					this.view.Combo3.Visibility = Visibility.Collapsed;
					this.view.Combo1.ItemsSource = new string[] {
						resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
						resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
					};
					if (cmpIdList.Count > 1)
					{
						this.view.Combo2.Visibility = Visibility.Visible;
						this.view.Combo2.ItemsSource = new string[] {
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
						};
					}
					if (cmpIdList.Count > 2)
					{
						this.view.Combo3.Visibility = Visibility.Visible;
						this.view.Combo3.ItemsSource = new string[] {
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
						};
					}
				}
				// SGD7W
				if (ServoAxisInfo.lSeriesID == 14)
				{
					// Series 14 repeats the series 13 handling exactly.
					this.view.Combo2.Visibility = Visibility.Collapsed;
					this.view.Combo3.Visibility = Visibility.Collapsed;
					this.view.Combo1.ItemsSource = new string[] {
						resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
						resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
					};
					if (cmpIdList.Count > 1)
					{
						this.view.Combo2.Visibility = Visibility.Visible;
						this.view.Combo2.ItemsSource = new string[] {
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
						};
					}
					if (cmpIdList.Count > 2)
					{
						this.view.Combo3.Visibility = Visibility.Visible;
						this.view.Combo3.ItemsSource = new string[] {
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
							resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
						};
					}
				}
			}
			else
			{
				// SGD7
				if (ServoAxisInfo.lSeriesID == 13)
				{
					// For any other allocation type, only series IDs 13 and 14 give Combo1 a list.
					// Other series leave it without items.
					this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
				};
				}
				// SGD7W
				else if (ServoAxisInfo.lSeriesID == 14)
				{
					this.view.Combo1.ItemsSource = new string[] {
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SGD7_CMPTBL"),
					resourceService.GetResourceString(resxName, "LISTITEM2_IOSIGNAL_ALLOCATION_MODE_SLII")
				};
				}
			}

			AllocationType = allocationType;
			AllocationMode = new List<UInt32>();
			// allocationMode must hold at least cmpIdList.Count entries. They are copied into a
			// new list that this dialog owns.
			for(int i=0;i< cmpIdList.Count;i++)
			{
				AllocationMode.Add(allocationMode[i]);
			}

			//--------------------------
			//アイコンロード
			//--------------------------
			System.Drawing.Icon icon = System.Drawing.SystemIcons.Warning;
			// Converts the system warning icon into a WPF bitmap for binding, then disposes the
			// icon.
			this.ImageSource = Imaging.CreateBitmapSourceFromHIcon(
																icon.Handle,
																Int32Rect.Empty,
																System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
			icon.Dispose();

			this._defaultBtn					 = defaultBtn;

			this.view.msgButton1.Content = resourceService.GetResourceString(resxName, "MSG_IOSIGNAL_ALLOCATION_BTN1");
			this.view.msgButton2.Content = resourceService.GetResourceString(resxName, "MSG_IOSIGNAL_ALLOCATION_BTN2");

			// Starts every result at 0, so a dialog closed through Button2 reports zeros.
			AllocationResult = new List<int>();
			for (int i = 0; i < cmpIdList.Count; i++)
			{
				int result = 0;
				AllocationResult.Add(result);
			}

		}

		/// <summary>
		/// メッセージタイプ
		/// </summary>
		public String Type
		{
			get { return type; }
			// SetProperty raises PropertyChanged only when the value actually changes.
			set { this.SetProperty(ref type, value); }
		}
		/// <summary>
		/// アイコン画像
		/// </summary>
		public BitmapSource ImageSource
		{
			get { return imageSource; }
			set { this.SetProperty(ref imageSource, value); }
		}
		/// <summary>
		/// 結果
		/// </summary>
		public DialogResult Result
		{
			get { return result; }
			// Raises no notification. It is meant to be read by the caller after the dialog
			// closes.
			set { result = value; }
		}
		/// <summary>
		/// 割付結果
		/// </summary>
		public List<int> AllocationResult
		{
			get { return allocationresult; }
			set { allocationresult = value; }
		}
		/// <summary>
		/// 「Load」
		/// </summary>
		public ICommand LoadedCommand
		{
			get
			{
				// Created on first access and cached, so every binding receives the same command
				// instance.
				if (loadedCommand == null)
					loadedCommand = new DelegateCommand(Loaded);
				return loadedCommand;
			}
		}
		/// <summary>
		/// 「Button1」
		/// </summary>
		public ICommand Button1Command
		{
			get
			{
				if (button1Command == null)
					button1Command = new DelegateCommand(Button1Click);
				return button1Command;
			}
		}

		/// <summary>
		/// 「Button2」
		/// </summary>
		public ICommand Button2Command
		{
			get
			{
				if (button2Command == null)
					button2Command = new DelegateCommand(Button2Click);
				return button2Command;
			}
		}

		/// <summary>
		/// 「Close」
		/// </summary>
		public Boolean CloseWindow
		{
			get { return _closeWindow; }
			set { this.SetProperty(ref _closeWindow, value); }
		}


		/// <summary>
		/// Picks Label3's description from the type, the mode and the series ID. Example: standard
		/// type with mode 2 and series 13 gives ALLOCATION_SLII_TEXT_AP, while with any other
		/// series the same mode gives ALLOCATION_CUSTOMIZE_TEXT. Customize type with mode 0 gives
		/// the compatible text, which series 13 and 14 override. Any other type with another series
		/// leaves Text empty.
		/// </summary>
		private void DispAllocationModeText(UInt32 Type, UInt32 Mode)
		{
			String Text = String.Empty;

			if (Type == IO_STAND_ALLOC)
			{
				// 規定値
				if (Mode == 0){
					Text = resourceService.GetResourceString(resxName, "ALLOCATION_STAND_TEXT");
				}
				else{
					Text = resourceService.GetResourceString(resxName, "ALLOCATION_CUSTOMIZE_TEXT");
					// SGD7
					if (ServoAxisInfo.lSeriesID == 13){
						if( Mode != 1 )
							Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT_AP");
					}
					// SGD7W
					else if (ServoAxisInfo.lSeriesID == 14){
						if (Mode != 1)
							Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT_AP");
					}
				}
			}
			else if (Type == IO_W_CUSTOMIZE_ALLOC)
			{
				// 互換
				if (Mode == 0){
					Text = resourceService.GetResourceString(resxName, "ALLOCATION_COMPATIBLE_TEXT");
					// SGD7
					if (ServoAxisInfo.lSeriesID == 13){
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SGD7_CMPTBL_TEXT");
					}
					// SGD7W
					else if (ServoAxisInfo.lSeriesID == 14){
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SGD7_CMPTBL_TEXT");
					}
				}
				else{
					Text = resourceService.GetResourceString(resxName, "ALLOCATION_MULTI_TEXT");
					// SGD7
					if (ServoAxisInfo.lSeriesID == 13){
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT");
					}
					// SGD7W
					else if (ServoAxisInfo.lSeriesID == 14){
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT");
					}
				}
			}
			else
			{
				// SGD7
				if (ServoAxisInfo.lSeriesID == 13)
				{
					if (Mode == 0)
					{
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SGD7_CMPTBL_TEXT");
					}
					else
					{
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT");
					}
				}
				else if (ServoAxisInfo.lSeriesID == 14)
				{
					if (Mode == 0)
					{
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SGD7_CMPTBL_TEXT");
					}
					else
					{
						Text = resourceService.GetResourceString(resxName, "ALLOCATION_SLII_TEXT");
					}
				}
			}

			// Label3 is hidden when there is more than one component, so this text is only seen in
			// the single-component case.
			this.view.Label3.Text = Text;
		}

		void Button1Click()
		{
			result				  = DialogResult.Yes;

			// Stores the raw SelectedIndex, which is -1 when nothing is selected. Entries 1 and 2
			// are written only when those components exist.
			AllocationResult[0]		 = this.view.Combo1.SelectedIndex;
			if(AllocationResult.Count > 1)
			{
				AllocationResult[1]  = this.view.Combo2.SelectedIndex;
			}
			if (AllocationResult.Count > 2)
			{
				AllocationResult[2] = this.view.Combo3.SelectedIndex;
			}
			// Set before Close so that any binding on CloseWindow sees the result first.
			CloseWindow			 = true;
			view.Close();
		}

		void Button2Click()
		{
			// AllocationResult is left unchanged, holding the zeros set in the constructor.
			result				  = DialogResult.No;

			CloseWindow			 = true;
			view.Close();
		}


		void Loaded()
		{
			// Each stored mode is used directly as a list index. For example, mode 1 selects the
			// second item.
			this.view.Combo1.SelectedIndex = (int)AllocationMode[0];
			if(CmpIDList.Count     > 1)
			{
				this.view.Combo2.SelectedIndex = (int)AllocationMode[1];
			}
			if (CmpIDList.Count > 2)
			{
				this.view.Combo3.SelectedIndex = (int)AllocationMode[2];
			}
		}

		/// <summary>
		/// ComboSelection変更処理
		/// </summary>
		public void ComboSelcetChange()
		{
			// Only Combo1's selection drives the description, always using the saved allocation
			// type.
			DispAllocationModeText(AllocationType, (UInt32)this.view.Combo1.SelectedIndex);
			view.InvalidateArrange();
		}


	}



}

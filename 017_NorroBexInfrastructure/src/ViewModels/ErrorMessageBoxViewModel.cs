/*
 * Builds an error dialog that groups the reported component ids by servo and lets the user page
 * through the servos one at a time. The constructor stores the texts and collapses the cause and
 * measure rows when they are empty. It then fills dtCompornent through SetProductInfo, shows row
 * 0, and sets the paging buttons and list height. The paging commands clear the axis views, move
 * dispIndex, and repeat those display steps, so dispIndex is the shared cursor into dtCompornent.
 * OK only sets CloseWindow to true.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Infrastructure.ViewModels
{
	public class ErrorMessageBoxViewModel : BindableBase
	{
		private readonly IUnityContainer container;

		private readonly IApplicationInfoService applicationInfoService;

		private readonly IComponentService componentService;

		private readonly IProductInfoService productInfoService;

		/// <summary>
		/// One row per servo. servoRegisterFlg is -1 when the servo id itself was in the input and
		/// 0 when it was reached only as a parent. axisList holds comma-separated child ids.
		/// </summary>
		private DataTable dtCompornent;

		/// <summary>
		/// Row of dtCompornent currently shown; it starts at 0 and only the paging commands change
		/// it.
		/// </summary>
		private int dispIndex;

		private string windowTitle;

		private string summary;

		private string servoName;

		private string servoImagePath;

		private List<IErrorMessageBoxAxisView> _items;

		private int listHeight = 40;

		private string causeMsg;

		private string measureMsg;

		private DelegateCommand frontBtnCommand;

		private DelegateCommand backwardBtnCommand;

		private DelegateCommand okButtonCommand;

		private bool _closeWindow;

		public string WindowTitle
		{
			get
			{
				return windowTitle;
			}
			set
			{
				SetProperty(ref windowTitle, value, "WindowTitle");
			}
		}

		public string Summary
		{
			get
			{
				return summary;
			}
			set
			{
				SetProperty(ref summary, value, "Summary");
			}
		}

		public string ServoName
		{
			get
			{
				return servoName;
			}
			set
			{
				SetProperty(ref servoName, value, "ServoName");
			}
		}

		public string ServoImagePath
		{
			get
			{
				return servoImagePath;
			}
			set
			{
				SetProperty(ref servoImagePath, value, "ServoImagePath");
			}
		}

		public List<IErrorMessageBoxAxisView> AxisListItems
		{
			get
			{
				return _items;
			}
			set
			{
				SetProperty(ref _items, value, "AxisListItems");
			}
		}

		public int ListBoxHeight
		{
			get
			{
				return listHeight;
			}
			set
			{
				SetProperty(ref listHeight, value, "ListBoxHeight");
			}
		}

		private int row1Height = 70;
		public int Row1Height
		{
			get { return row1Height; }
			set { SetProperty(ref row1Height, value, "Row1Height"); }
		}
		
		/// <summary>
		/// WPF Visibility names held as strings; the constructor collapses rows 2 and 3 when their
		/// message is empty.
		/// </summary>
		private string row2Visibility = "Visible";
		public string Row2Visibility
		{
			get { return row2Visibility; }
			set { SetProperty(ref row2Visibility, value, "Row2Visibility"); }
		}

		private string row3Visibility = "Visible";
		public string Row3Visibility
		{
			get { return row3Visibility; }
			set { SetProperty(ref row3Visibility, value, "Row3Visibility"); }
		}
		
		public string CauseMsg
		{
			get
			{
				return causeMsg;
			}
			set
			{
				SetProperty(ref causeMsg, value, "CauseMsg");
			}
		}

		public string MeasureMsg
		{
			get
			{
				return measureMsg;
			}
			set
			{
				SetProperty(ref measureMsg, value, "MeasureMsg");
			}
		}

		private string _frontBtnVisibility = "";
		public string FrontBtnVisibility
		{
			get
			{
				return _frontBtnVisibility;
			}
			set
			{
				SetProperty(ref _frontBtnVisibility, value, "FrontBtnVisibility");
			}
		}

		private string _backwardBtnVisibility = "";
		public string BackwardBtnVisibility
		{
			get
			{
				return _backwardBtnVisibility;
			}
			set
			{
				SetProperty(ref _backwardBtnVisibility, value, "BackwardBtnVisibility");
			}
		}

		public ICommand FrontBtnCommand
		{
			get
			{
				// Created on first access and then reused, so every binding gets the same command
				// instance.
				if (frontBtnCommand == null)
				{
					frontBtnCommand = new DelegateCommand(FrontBtnClick);
				}

				return frontBtnCommand;
			}
		}

		public ICommand BackwardBtnCommand
		{
			get
			{
				if (backwardBtnCommand == null)
				{
					backwardBtnCommand = new DelegateCommand(BackwardBtnClick);
				}

				return backwardBtnCommand;
			}
		}

		public ICommand OkButtonCommand
		{
			get
			{
				if (okButtonCommand == null)
				{
					okButtonCommand = new DelegateCommand(OkButtonClick);
				}

				return okButtonCommand;
			}
		}

		public bool CloseWindow
		{
			get
			{
				return _closeWindow;
			}
			set
			{
				SetProperty(ref _closeWindow, value, "CloseWindow");
			}
		}

		public ErrorMessageBoxViewModel(IUnityContainer container, string title, string summary, string cause, string measure, List<uint> compornentList)
		{
			this.container = container;
			applicationInfoService = container.Resolve<IApplicationInfoService>();
			componentService = container.Resolve<IComponentService>();
			productInfoService = container.Resolve<IProductInfoService>();
			WindowTitle = title;
			Summary = summary;
			CauseMsg = cause;

			if (CauseMsg == "")
			{
				Row2Visibility = "Collapsed";
			}

			MeasureMsg = measure;

			if (MeasureMsg == "")
			{
				Row3Visibility = "Collapsed";
			}

			SetProductInfo(compornentList);

			// With no rows (an empty list or a uint.MaxValue entry), no servo is displayed and
			// only the buttons and height are set.
			if (dtCompornent.Rows.Count != 0)
			{
				DispProductInfo(dispIndex);
			}

			SetMoveBtn();
			SetListBoxHeight();
		}

		private void SetProductInfo(List<uint> compornentList)
		{
			this.dtCompornent = new DataTable();
			this.dtCompornent.Columns.Add("servoRegisterFlg", typeof(int));
			this.dtCompornent.Columns.Add("servo", typeof(string));
			this.dtCompornent.Columns.Add("axisList", typeof(string));
			for (int i = 0; i < compornentList.Count; i++)
			{
				// A uint.MaxValue entry discards everything collected so far and returns with an
				// empty table, skipping the sort.
				if (compornentList[i] == uint.MaxValue)
				{
					this.dtCompornent.Clear();
					return;
				}

				// A parent id of uint.MaxValue marks the component itself as a servo.
				if (componentService.GetComponentParentID(compornentList[i]) == uint.MaxValue)
				{
					// If an earlier axis already created this servo's row, only the flag changes
					// to -1 and axisList is kept.
					if (this.dtCompornent.Select("servo = " + compornentList[i].ToString()).Length != 0)
					{
						int index = this.dtCompornent.Rows.IndexOf(this.dtCompornent.Select("servo = " + compornentList[i].ToString())[0]);
						this.dtCompornent.Rows[index]["servoRegisterFlg"] = -1;
					}
					else
					{
						DataRow row = this.dtCompornent.NewRow();
						row["servoRegisterFlg"] = -1;
						row["servo"] = compornentList[i].ToString();
						row["axisList"] = "";
						this.dtCompornent.Rows.Add(row);
					}
				}
				else
				{
					// Input [12, 13, 5], where 12 and 13 have parent 5, first creates row (flag 0,
					// servo "5", axisList "12"). It then appends to give "12,13", and finally the
					// entry for 5 sets the flag to -1.
					uint parentId = componentService.GetComponentParentID(compornentList[i]);
					if (this.dtCompornent.Select("servo = " + parentId).Length != 0)
					{
						int index2 = this.dtCompornent.Rows.IndexOf(this.dtCompornent.Select("servo = " + parentId)[0]);
						if (this.dtCompornent.Rows[index2]["axisList"].ToString() != "")
						{
							this.dtCompornent.Rows[index2]["axisList"] = this.dtCompornent.Rows[index2]["axisList"].ToString() + "," + compornentList[i];
						}
						else
						{
							this.dtCompornent.Rows[index2]["axisList"] = compornentList[i];
						}
					}
					else
					{
						DataRow row2 = this.dtCompornent.NewRow();
						row2["servoRegisterFlg"] = 0;
						row2["servo"] = parentId;
						row2["axisList"] = compornentList[i].ToString();
						this.dtCompornent.Rows.Add(row2);
					}
				}
			}

			// The servo column is a string, so ids sort textually, e.g. "10" before "9". The
			// sorted copy replaces the table before changes are accepted.
			this.dtCompornent = GetSortedDataTable(this.dtCompornent, "servo");
			this.dtCompornent.AcceptChanges();
		}

		/// <summary>
		/// Copies the rows into a schema clone in the order of the sort expression, so row indexes
		/// in the result follow that order.
		/// </summary>
		public DataTable GetSortedDataTable(DataTable dt, string sort)
		{
			DataTable dataTable = dt.Clone();
			foreach (DataRow dataRow in dt.Select(null, sort))
			{
				DataRow row = dataTable.NewRow();
				row.ItemArray = dataRow.ItemArray;
				dataTable.Rows.Add(row);
			}

			return dataTable;
		}

		private void DispProductInfo(int index)
		{
			string imagePath = "";
			string imagePath2 = "";
			// Servo name and image are always shown. Axis views are built only when the row's flag
			// is not -1 and its axisList is not empty, so a servo listed by itself shows no axes.
			uint num = uint.Parse(dtCompornent.Rows[index]["servo"].ToString());
			productInfoService.GetDispServoName(num, ref imagePath);
			ServoName = imagePath;
			productInfoService.GetServoImagePath(num, ref imagePath2);
			ServoImagePath = imagePath2;
			if (!(dtCompornent.Rows[index]["servoRegisterFlg"].ToString() == "-1") && !(dtCompornent.Rows[index]["axisList"].ToString() == ""))
			{
				List<IErrorMessageBoxAxisView> list = null;
				if (AxisListItems == null)
				{
					list = new List<IErrorMessageBoxAxisView>();
				}
				else
				{
					// Appends to existing items; the paging commands empty the list first with
					// DeleteAllAxis.
					list = new List<IErrorMessageBoxAxisView>(AxisListItems);
				}

				string[] array = dtCompornent.Rows[index]["axisList"].ToString().Split(',');
				// Sorts the ids as strings, so "10" comes before "9".
				System.Array.Sort(array);
				for (int i = 0; i < array.Length; i++)
				{
					// Each view is resolved from the container and its DataContext is cast to the
					// axis view model. Setting AxisCompornentId makes that model load its data.
					IErrorMessageBoxAxisView errorMessageBoxAxisView = container.Resolve<IErrorMessageBoxAxisView>();
					((IErrorMessageBoxAxisViewModel)((FrameworkElement)errorMessageBoxAxisView).DataContext).AxisCompornentId = uint.Parse(array[i]);
					list.Add(errorMessageBoxAxisView);
				}

				AxisListItems = list;
			}
		}

		/// <summary>
		/// Shows the previous servo; SetMoveBtn hides this button at index 0.
		/// </summary>
		private void FrontBtnClick()
		{
			DeleteAllAxis();
			dispIndex--;
			DispProductInfo(dispIndex);
			SetMoveBtn();
			SetListBoxHeight();
		}

		/// <summary>
		/// Shows the next servo; SetMoveBtn hides this button on the last row.
		/// </summary>
		private void BackwardBtnClick()
		{
			DeleteAllAxis();
			dispIndex++;
			DispProductInfo(dispIndex);
			SetMoveBtn();
			SetListBoxHeight();
		}

		/// <summary>
		/// With one row both buttons are hidden. With zero rows Back is hidden as well, because
		/// dispIndex 0 is already past the last row index -1.
		/// </summary>
		private void SetMoveBtn()
		{
			if (dispIndex == 0)
			{
				FrontBtnVisibility = "Hidden";
			}
			else
			{
				FrontBtnVisibility = "Visible";
			}

			if (dispIndex >= dtCompornent.Rows.Count - 1)
			{
				BackwardBtnVisibility = "Hidden";
			}
			else
			{
				BackwardBtnVisibility = "Visible";
			}
		}

		/// <summary>
		/// Allows 35 per axis id. An empty axisList still splits into one element, giving 35.
		/// Row1Height only changes above 70: 3 axes give 105 for both heights, while 1 axis gives
		/// ListBoxHeight 35 and leaves Row1Height at its last value.
		/// </summary>
		private void SetListBoxHeight()
		{
			if (dtCompornent.Rows.Count == 0)
			{
				Row1Height = 0;
				return;
			}
			string[] array = dtCompornent.Rows[dispIndex]["axisList"].ToString().Split(',');
			ListBoxHeight = 35 * array.Length;
			if (ListBoxHeight > 70)
			{
				Row1Height = ListBoxHeight;
			}
		}

		/// <summary>
		/// Removes each item from a copy and assigns that new, empty list. The new reference makes
		/// SetProperty raise AxisListItems.
		/// </summary>
		private void DeleteAllAxis()
		{
			if (AxisListItems == null || AxisListItems.Count == 0)
			{
				return;
			}

			List<IErrorMessageBoxAxisView> list = new List<IErrorMessageBoxAxisView>(AxisListItems);
			for (int i = 0; i < AxisListItems.Count; i++)
			{
				list.Remove(AxisListItems[i]);
			}

			AxisListItems = list;
		}

		/// <summary>
		/// Only raises CloseWindow; nothing here resets it.
		/// </summary>
		private void OkButtonClick()
		{
			CloseWindow = true;
		}
	}
}

/*
 * Keeps the filter icons in the FlexGrid column headers in step with each column's filter state,
 * and builds one value column per axis in the parameter grid. The three header mouse handlers find
 * the columns under or near the pointer and pass them to AddFilterMark, which switches the header
 * image between the on and off marks. _ColumPositon carries the last hovered column from one
 * MouseMove to the next. SetAxisCol matches the header columns to DictAxisInfo: it drops columns
 * of axes that are gone, adds and fills columns for new axes through SetAxisVal, then rebinds the
 * sorted rows and selects a cell. _fGridFilter_FilterApplied hides class rows after a filter runs,
 * using the row Tag values that SetAxisCol resets.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Threading;

namespace NorroBex.Modules.Parameter.ViewModels
{
	public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
	{
		/// <summary>
		/// Refreshes both the column the pointer just left and the one it is now over. Moving from
		/// column 3 to 4 refreshes 3, then 4, and stores 4 in _ColumPositon. A hit on no column
		/// (-1) refreshes only the previous column and stores -1.
		/// </summary>
		private void ColumnHeaders_MouseMove(object sender, MouseEventArgs e)
		{
			if (FlexGridItem == null)
			{
				return;
			}
			GridPanel Headers = FlexGridItem.ColumnHeaders;
			if (Headers != null && Headers.Children.Count < 2)
			{
				return;
			}
			HitTestInfo hitTest = FlexGridItem.HitTest(e);
			if (hitTest == null)
			{
				return;
			}
			if (_ColumPositon > -1 && _ColumPositon != hitTest.Column)
			{
				AddFilterMark(_ColumPositon);
			}
			if (hitTest.Column > -1)
			{
				AddFilterMark(hitTest.Column);
			}
			_ColumPositon = hitTest.Column;
		}

		/// <summary>
		/// If the pointer leaves over a known column, only that column is refreshed. If the hit
		/// test finds no column, every column's mark is refreshed so that none keeps an old image.
		/// </summary>
		private void ColumnHeaders_MouseLeave(object sender, MouseEventArgs e)
		{
			if (FlexGridItem == null)
			{
				return;
			}
			GridPanel Headers = FlexGridItem.ColumnHeaders;
			if (Headers != null && Headers.Children.Count < 2)
			{
				return;
			}
			HitTestInfo hitTest = FlexGridItem.HitTest(e);
			if (hitTest != null && hitTest.Column > -1)
			{
				AddFilterMark(hitTest.Column);
				return;
			}
			for (int iCol = 0; iCol < FlexGridItem.Columns.Count; iCol++)
			{
				AddFilterMark(iCol);
			}
		}

		private void ColumnHeaders_MouseEnter(object sender, MouseEventArgs e)
		{
			if (FlexGridItem == null)
			{
				return;
			}
			GridPanel Headers = FlexGridItem.ColumnHeaders;
			if (Headers != null && Headers.Children.Count < 2)
			{
				return;
			}
			HitTestInfo hitTest = FlexGridItem.HitTest(e);
			if (hitTest != null && hitTest.Column > -1)
			{
				AddFilterMark(hitTest.Column);
			}
		}

		/// <summary>
		/// Shows the on mark when column iCol's filter is active and the off mark otherwise. It
		/// changes nothing if the index is outside the header children, if the column has no filter
		/// or has FilterType.None, or if the header child is not a Border holding a Grid with an
		/// Image.
		/// </summary>
		private void AddFilterMark(int iCol)
		{
			if (FlexGridItem == null || FlexGridItem.Columns.Count <= iCol)
			{
				return;
			}
			ColumnFilter colFilter = null;
			colFilter = _fGridFilter.GetColumnFilter(FlexGridItem.Columns[iCol]);
			if (colFilter == null || colFilter.FilterType == FilterType.None)
			{
				return;
			}
			GridPanel Headers = FlexGridItem.ColumnHeaders;
			if (iCol < 0 || Headers.Children.Count < iCol + 1)
			{
				return;
			}
			// The marker is read from the header child of column iCol; iCol also selects
			// which column's filter state (on or off) is shown.
			if (!(Headers.Children[iCol] is Border childBorder))
			{
				return;
			}
			if (!(childBorder.Child is Grid grid))
			{
				return;
			}
			// Only the first Image in the header cell's grid is used as the mark.
			Image filMark = grid.Children.OfType<Image>().FirstOrDefault<Image>();
			if (filMark == null)
			{
				return;
			}
			if (colFilter.IsActive)
			{
				filMark.Source = GetImageSource(_FILTER_ON_MARK);
			}
			else
			{
				filMark.Source = GetImageSource(_FILTER_OFF_MARK);
			}
		}

		/// <summary>
		/// Refreshes only the mark of the DispParameterName column. The work is queued at Loaded
		/// priority so that it runs after pending layout. The grid is checked again inside the
		/// callback because it may be gone by then, and any exception is discarded.
		/// </summary>
		private void ReCheckAllFilterMark()
		{
		    if (FlexGridItem == null) return;
			FlexGridItem.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
			{
				try
				{
				    if (FlexGridItem == null) return;
	    			AddFilterMark(FlexGridItem.Columns["DispParameterName"].Index);
				}
				catch
				{
				}
            }
			));
		}

		/// <summary>
		/// Builds a pack URI into the Images folder of the NorroBex.Modules.Parameter assembly and
		/// converts it with a new ImageSourceConverter on each call. For imageName "a.png", the URI
		/// ends in component/Images/a.png.
		/// </summary>
		private ImageSource GetImageSource(string imageName)
		{
			ImageSourceConverter converter = new ImageSourceConverter();

			string imgUri = string.Format("pack://application:,,,/NorroBex.Modules.Parameter;component/Images/{0}", imageName);
			return (ImageSource)converter.ConvertFromString(imgUri);
		}

		/// <summary>
		/// Runs after a filter is applied, and only while _ClassSelectedFlg is set. It hides class
		/// rows (ClassNo above 0) that the filter left visible and whose Tag equals the boxed int
		/// 2. Every row's DataItem must be an ItemParameterDisp, or the cast throws.
		/// </summary>
		private void _fGridFilter_FilterApplied(object sender, EventArgs e)
		{
			if (FlexGridItem == null || FlexGridItem.Rows.Count() <= 0)
			{
				return;
			}
			C1FlexGrid gridPara = FlexGridItem;
			if(!_ClassSelectedFlg)
			{
				return;
			}
			foreach (Row wRow in gridPara.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassNo > 0))
			{
				if (wRow.Visible && wRow.Tag != null && wRow.Tag.Equals(2))
				{
					wRow.Visible = false;
				}
			}
		}
		/// <summary>
		/// Commits any edit and ends compare mode first, because columns are removed and added
		/// below. DispData is reloaded from the model on each call.
		/// </summary>
		public void SetAxisCol()
		{
		    bool rebindFlg = false;
			C1FlexGrid gridPara = FlexGridItem;
		    DispData = _observableParameterModel.ParameterData;
			GridPanel Headers = gridPara.ColumnHeaders;

			if (_EditFlg)
			{
				gridPara.FinishEditing(true);
			}
			if (_CompareFlg != 0)
			{
				Menu_Compare_End();
			}

			// Columns after the fixed ones belong to axes. A column whose component id is no
			// longer in DictAxisInfo is queued for removal, together with its controller column
			// when a ctrlRow header row exists, and its header items and binding key are released.
			// Columns are removed only after the scan, so the index loop does not skip any.
			if (Headers.Columns.Count > _fixColBindNm.Length)
			{
				List<Column> delCols = new List<Column>();
				for (int iCol = _fixColBindNm.Length; iCol < Headers.Columns.Count; iCol++)
				{
					string wColNm = Headers.Columns[iCol].Binding.Path.Path;
					uint _compId = 0;
					if (_observableParameterModel.GetAxisCompornentId(wColNm, out _compId) && !_observableParameterModel.DictAxisInfo.ContainsKey(_compId))
					{
						var removeBindingNm = _observableParameterModel.GetAxisBindingName(_compId);
						delCols.Add(Headers.Columns[removeBindingNm]);
						if (Headers.Rows.FirstOrDefault(x =>
								{
									return (x.Tag != null) && ((string)(x.Tag)).Equals("ctrlRow");
								})
							!= null)
						{
							var removeCtrlBindingNm = _observableParameterModel.GetControllerBindingName(_compId);
							if (Headers.Columns.Contains(removeCtrlBindingNm))
							{
								delCols.Add(Headers.Columns[removeCtrlBindingNm]);
							}
						}

						var hederList = _HeaderItem.Where(x => x.CompornentId == _compId).ToList();
						if ((hederList != null) && (hederList.Count() > 0))
						{
							foreach (var remHeaderItem in hederList)
							{
								_HeaderItem.Remove(remHeaderItem);
								_observableParameterModel.DeleteAxisBindingKey(remHeaderItem.CompornentId);
							}
						}
					}
				}

				if (delCols.Count > 0)
				{
					foreach (var del in delCols)
					{
						Headers.Columns.Remove(del);
					}
					rebindFlg = true;
				}
		    }

		    int addCol = 0;
			foreach (var iAxis in _observableParameterModel.DictAxisInfo)
			{
				uint wCompornentId = iAxis.Key;
				string wBindingNm = _observableParameterModel.GetAxisBindingName(wCompornentId);
				if (!Headers.Columns.Contains(wBindingNm))
				{
					addCol++;
				}
			}
			// The progress window opens only when at least one axis has no column, and its maximum
			// is that count. It is closed after the loop in either case.
			if (addCol > 0)
			{
				string message = _resourceService.GetResourceString(_resxName, "PROGRESS_READ_TITLE");
				_pwService.CreateProgressWindow(ProgressType.PC, message, true, true, false);
				_pwService.SetMaxCount(1, addCol, 1);
			}
			bool ProjectSaveDataCheck = false;
			bool ProjectSaveDataResult = false;
			string firstAxisColBindNm = string.Empty;
			List<uint> addCompornentIdList = new List<uint>();
			foreach (var iAxis in _observableParameterModel.DictAxisInfo)
			{
				uint wCompornentId = iAxis.Key;
				string wBindingNm = _observableParameterModel.GetAxisBindingName(wCompornentId);
				if (!Headers.Columns.Contains(wBindingNm))
				{
					addCompornentIdList.Add(wCompornentId);
					// The binding name is read again after AddAxisBindingKey, so the column binds
					// to the name for the newly allocated key.
					iAxis.Value.AxisIndex = _observableParameterModel.AddAxisBindingKey(wCompornentId);
					wBindingNm = _observableParameterModel.GetAxisBindingName(wCompornentId);

					if (firstAxisColBindNm.Equals(string.Empty))
					{
						firstAxisColBindNm = wBindingNm;
					}
					Column axiscol;

					// The project save data question is asked at most once per call. It goes to
					// the first axis that is off, not imported, outside MP mode, and whose parent
					// component has project save data. Until such an axis is found, the check
					// repeats for each axis. The Yes or No answer then applies to every later
					// axis.
					if (!iAxis.Value.OnFlg && !ProjectSaveDataCheck && _interprocComService.AppExecMode != AppExecMode.MP_APP_EXECMODE_MP && !iAxis.Value.IsImportAxis)
					{
						var ComID = _componentService.GetComponentParentID(wCompornentId);
						if (_observableParameterModel.CheckProjectSaveData(ComID))
						{
							string wMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PROJECT_DISP_EXP");
							if (_msgboxService.ShowMsg(wMessage, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
							{
								ProjectSaveDataResult = true;
							}
							ProjectSaveDataCheck = true;
						}
					}

					// In MP mode, an axis that is on also gets a controller value column. It is
					// added before the axis column so it sits to the left of it, with filtering
					// off and visibility tied to _CtrlValSelectedFlg.
					if ((_interprocComService.AppExecMode == AppExecMode.MP_APP_EXECMODE_MP) && (iAxis.Value.OnFlg))
					{
						List<ItemParameterEditValue> data = null;
						string wCtrlBindingNm = _observableParameterModel.GetControllerBindingName(wCompornentId);
						if (!Headers.Columns.Contains(wCtrlBindingNm))
						{
							axiscol = new Column();
							axiscol.Binding = new System.Windows.Data.Binding(wCtrlBindingNm);
							axiscol.Width = new GridLength(_AxisColWidth, GridUnitType.Pixel);
							axiscol.ColumnName = wCtrlBindingNm;
							GetMPEControllerValue(wCompornentId, ref data);
							axiscol.Tag = data;
							Headers.Columns.Add(axiscol);
							SetControllerVal(axiscol.Tag as List<ItemParameterEditValue>, wCompornentId);
							Headers[0, wCtrlBindingNm] = iAxis.Value.ServoNm;
							Headers[1, wCtrlBindingNm] = iAxis.Value.AxisNm;
							Headers[2, wCtrlBindingNm] = _COLNM_CtrlVal_MPE;

							Headers.Rows[1].HorizontalAlignment = HorizontalAlignment.Center;
							Headers.Rows[2].HorizontalAlignment = HorizontalAlignment.Center;
							ColumnFilter wFilter = _fGridFilter.GetColumnFilter(gridPara.Columns[wCtrlBindingNm]);
							wFilter.FilterType = FilterType.None;
							gridPara.Columns[wCtrlBindingNm].Visible = _CtrlValSelectedFlg;
						}
					}

					axiscol = new Column();
					axiscol.Binding = new System.Windows.Data.Binding(wBindingNm);
					axiscol.Width = new GridLength(_AxisColWidth, GridUnitType.Pixel);
					axiscol.ColumnName = wBindingNm;
					axiscol.Foreground = _NOSELECT_COLOR;
					var ComId = _componentService.GetComponentParentID(wCompornentId);
					_componentService.GetComponent(ComId);
					// In MP mode, for an axis that is off and not imported, the controller is
					// asked to save the axis values to a temp file. For axis_no 0x0203, the file
					// is Para0204.usrs, the group is 2 and the axis number is 4.
					// GetAxisParameterEditlist is used instead if the wait result is nonzero, the
					// file is missing or empty, or reading throws. An empty folder path leaves the
					// file name empty, which makes the FileInfo constructor throw, so the same
					// fallback is taken.
					if ((_interprocComService.AppExecMode == AppExecMode.MP_APP_EXECMODE_MP) && (!iAxis.Value.OnFlg) && !iAxis.Value.IsImportAxis)
					{
						long res = 0;
						string sMpeDir = "";
						string confMpeFileName = "";
						FileInfo FileInfo = null;
						sMpeDir = _functionProject.GetTempMpeFolderPath();
						if (sMpeDir != "")
						{
							var AxisInfo = _componentService.GetComponentAxisInfo(wCompornentId);
							confMpeFileName = string.Format("{0}\\Para{1:X4}.usrs", sMpeDir, AxisInfo.axis_no + 0x01);
							int iAxisGrp = (AxisInfo.axis_no >> 8) & 0xFF;
							int iAxisNo = (AxisInfo.axis_no & 0xFF) + 0x01;
							res = _interprocComService.SendCtrlSaveValueReq(confMpeFileName, iAxisGrp, iAxisNo);
							res = WaitCtrlSaveValueFileExist(confMpeFileName);
						}
						try
						{
							FileInfo = new FileInfo(confMpeFileName);
							if (res != 0 || !FileInfo.Exists || FileInfo.Length <= 0)
							{
								axiscol.Tag = _observableParameterModel.GetAxisParameterEditlist(iAxis.Value, ProjectSaveDataResult);
							}
							else
							{
								axiscol.Tag = _observableParameterModel.Mpfnc_GetAxisParameterEditlist(wCompornentId, confMpeFileName);
							}
						}
						catch
						{
							axiscol.Tag = _observableParameterModel.GetAxisParameterEditlist(iAxis.Value, ProjectSaveDataResult);
						}

						// The temp file is deleted after reading. Its read-only attribute is
						// cleared first, because FileInfo.Delete fails on read-only files.
						FileInfo = confMpeFileName != "" ? new FileInfo(confMpeFileName) : null;
						if (FileInfo != null && FileInfo.Exists)
						{
							if ((FileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
							{
								FileInfo.Attributes = FileAttributes.Normal;
							}
							FileInfo.Delete();
						}
					}
					else
					{
						axiscol.Tag = _observableParameterModel.GetAxisParameterEditlist(iAxis.Value, ProjectSaveDataResult);
					}
					// This flag is overwritten for each added axis, so the last axis added in this
					// call decides it.
					_FlashWriteFlag = iAxis.Value.IsFlashWriteFlg;

					Headers.Columns.Add(axiscol);
					_ = Headers.Columns[wBindingNm].Index;

					if (axiscol.Tag != null)
					{
						SetAxisVal(axiscol.Tag as List<ItemParameterEditValue>, wCompornentId);
						ParamInfoRangeUpdate(wCompornentId);
					}
					_HeaderItem.Add(iAxis.Value);
					// The header item is recorded before the check, so RemoveAxisCol can undo
					// every axis added in this call; the method then closes the progress window
					// and returns.
					if (axiscol.Tag == null)
					{
						RemoveAxisCol(addCompornentIdList);
						_pwService.CloseProgressWindow(0);
						return;
					}
					var ctrlRow = Headers.Rows.FirstOrDefault(x =>
					{
						return (x.Tag != null) && ((string)(x.Tag)).Equals("ctrlRow");
					});
					// Controller values are compared only for axes that are on, in MP mode, when
					// the header has a ctrlRow row.
					if ((_interprocComService.AppExecMode == AppExecMode.MP_APP_EXECMODE_MP) && (ctrlRow != null) && (iAxis.Value.OnFlg))
					{
						CompareCtrlVal(wCompornentId);
					}
					_pwService.AxisCountUp();
				}
			}
			_pwService.CloseProgressWindow(0);

			// Header texts are rewritten for every axis, not only new ones. Row 2 is shared by all
			// columns. So in MP mode with a ctrlRow, one axis that is off and not imported hides
			// row 2 for all columns, and this method never shows it again.
			foreach (var iAxis in _observableParameterModel.DictAxisInfo.Values)
			{
				string wBindingNm = _observableParameterModel.GetAxisBindingName(iAxis.CompornentId);
				Headers[0, wBindingNm] = iAxis.ServoNm;
				Headers[1, wBindingNm] = iAxis.AxisNm;
				Headers.Rows[1].HorizontalAlignment = HorizontalAlignment.Center;
				var ctrlRow = Headers.Rows.FirstOrDefault(x =>
				{
					return (x.Tag != null) && ((string)(x.Tag)).Equals("ctrlRow");
				});
				if ((_interprocComService.AppExecMode == AppExecMode.MP_APP_EXECMODE_MP) && (ctrlRow != null))
				{
					if ((!iAxis.OnFlg) && (!iAxis.IsImportAxis))
					{
						Headers.Rows[2].Visible = false;
					}
					else
					{
						if (!iAxis.IsImportAxis)
						{
							Headers[2, wBindingNm] = _COLNM_ServoVal_MPE;
						}
						else
						{
							Headers[2, wBindingNm] = _COLNM_InportFileVal_MPE;
						}
						Headers.Rows[2].HorizontalAlignment = HorizontalAlignment.Center;
					}
				}
			}

			foreach (uint wKey in _observableParameterModel.DictAxisInfo.Keys)
			{
				string wBindingNm = _observableParameterModel.GetAxisBindingName(wKey);
				ColumnFilter wFilter = _fGridFilter.GetColumnFilter(gridPara.Columns[wBindingNm]);
				wFilter.FilterType = FilterType.None;
			}

			// Rows are sorted by ParameterId first, so all rows of one parameter stay together,
			// then by BaseEditType, ClassNo and ClassPos.
			if (DispData != null && DispData.Count() > 0)
			{
				gridPara.ItemsSource = DispData.OrderBy(x => x.ParameterId).ThenBy(x => x.BaseEditType).ThenBy(x => x.ClassNo).ThenBy(x => x.ClassPos);
			}
			else
			{
				gridPara.ItemsSource = DispData;
			}
			// With no rows there is nothing to select. The selection index becomes -1, and the
			// selection and focus steps are skipped.
			if (gridPara.Rows.Count <= 0)
			{
				_NowSelectCol = -1;
				return;
			}
			// Class rows start with Tag 0, which clears any Tag 2 that _fGridFilter_FilterApplied
			// would hide.
			foreach (var hiddenOnlyRow in gridPara.Rows.Where(x => ((ItemParameterDisp)x.DataItem).ClassNo > 0))
			{
				hiddenOnlyRow.Tag = 0;
			}

			// If an axis was added, its first new column becomes the selected column, and the
			// class and choice display settings are applied again to the new data. Otherwise, the
			// first column after the fixed ones is chosen.
			if ((DispData != null) && (DispData.Count() > 0) && (!firstAxisColBindNm.Equals(string.Empty)))
			{
				_NowSelectCol = gridPara.Columns[firstAxisColBindNm].Index;
				rbClassSelected(_ClassSelectedFlg);
				rbChoiceSelected(_ChoiceSelectedFlg);
				if (_ucListWindow != null)
				{
					Menu_Para_SaveList();
				}
			}
			else
			{
				_NowSelectCol = _fixColBindNm.Length;
			}
			var visibleRow = gridPara.Rows.FirstOrDefault(x => x.Visible);
			int wVisibleRowNo = 0;
			if (visibleRow != null)
			{
				wVisibleRowNo = visibleRow.Index;
			}
			// Selects the first visible row, or row 0 if none is visible. It then calls the
			// SelectionChanging handler directly with the same cell, so the handler's updates run
			// for that cell.
			gridPara.Select(wVisibleRowNo, _NowSelectCol, true);
			FlexGridItem_SelectionChanging(gridPara, new CellRangeEventArgs(null, new CellRange(wVisibleRowNo, _NowSelectCol)));
			if ((!firstAxisColBindNm.Equals(string.Empty) || rebindFlg) && (_ucListWindow != null))
			{
				Menu_Para_SaveList();
			}
			gridPara.Focus();
		}

		/// <summary>
		/// Writes one axis's values into the display rows at that axis's binding index. Each row is
		/// matched to an axisData entry by the first of four rules that applies. Class member rows
		/// (ClassNo above 0) match by ParameterId and ClassPos among non-header entries. Class
		/// header rows without DecDataId match by ParameterId with ClassPos 0. Class header rows
		/// with DecDataId match by ParameterId and DecDataId. Other rows match by ParameterId,
		/// BaseEditType and Unit among non-class entries. Find takes the first match, and a row
		/// with no match keeps its earlier value.
		/// </summary>
		private void SetAxisVal(List<ItemParameterEditValue> axisData, uint icompornentId)
		{
			var bindingIndex = _observableParameterModel.GetAxisBindingIndex(icompornentId);
			foreach (var rowDat in DispData.ToList())
			{
				ItemParameterEditValue iAxisVal;
				string strAxisVal = null;
				if (rowDat.ClassNo > 0)
				{
					iAxisVal = axisData.Find(x => ((x.ParameterId == rowDat.ParameterId) && (x.ClassNo > 0) && (!x.ClassFlg) && (x.ClassPos == rowDat.ClassPos)));
					if (iAxisVal == null)
					{
						continue;
					}
					// The text is built with the choice, reference unit and no-data settings in
					// force at this call. If those settings change later, the values must be
					// written again.
					strAxisVal = iAxisVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
				}
				else if (rowDat.ClassFlg && !(rowDat.DecDataId > 0))
				{
					iAxisVal = axisData.Find(x => ((x.ParameterId == rowDat.ParameterId) && (x.ClassFlg) && (x.ClassPos == 0)));
					if (iAxisVal == null)
					{
						continue;
					}
					strAxisVal = iAxisVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
				}
				else if (rowDat.ClassFlg && (rowDat.DecDataId > 0))
				{
					iAxisVal = axisData.Find(x => ((x.ParameterId == rowDat.ParameterId) && (x.DecDataId == rowDat.DecDataId)));
					if (iAxisVal == null)
					{
						continue;
					}
					strAxisVal = iAxisVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
				}
				else
				{
					iAxisVal = axisData.Find(x => ((x.ParameterId == rowDat.ParameterId) && (!x.ClassFlg) && (x.BaseEditType == rowDat.BaseEditType) && (x.Unit == rowDat.Unit)));
					if (iAxisVal == null)
					{
						continue;
					}
					strAxisVal = iAxisVal.GetDispVal(_ChoiceSelectedFlg, _RefUnitSelectedFlg, _Select_NoData);
				}

				rowDat.SetAxisValue(bindingIndex, strAxisVal);
			}
			// Redraws the grid so the new cell texts are shown.
			FlexGridItem.Invalidate(false);
		}
	}
}

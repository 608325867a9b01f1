/*
 * Runs the copy step of a parameter comparison on the grid. Menu_Copy_Param reads the compare mode
 * in _CompareFlg, gathers the checked rows through GetCopyCheckedEditValList, asks for
 * confirmation and hands the values to one of three copy routines. Those routines collect target
 * component IDs from the grid columns and call SetCopyVal. SetCopyVal runs CompAxisValueCopy up to
 * twice as check passes, showing an error dialog when problems come back, and then writes the
 * values into each target column. The check-box handlers keep parent rows, child rows and the
 * header check box consistent as tri-state values, and _CompTargetBindNm, set by
 * SetCellFactoryCompFlg, names the source column that both checking and copying rely on.
 */
using C1.WPF.FlexGrid;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Modules.Parameter.Controls;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace NorroBex.Modules.Parameter.ViewModels
{
	public partial class ParameterEditGridViewModel: BindableBase, IParameterEditGridViewModel, IDisposable
	{
		#region コピー実施イベント
		//-------------------------------------------------------
		//コピー実施イベント
		//-------------------------------------------------------
		private void Menu_Copy_Param()
		{
			//コピー時の注意
			string tMessage = string.Empty;
			// Picks the confirmation text for the mode, and mode 0 means there is no comparison,
			// so nothing happens. Modes 3 to 5 share one text, which is a format string filled in
			// below. A value outside 0 to 5 leaves the text empty, and the last switch then copies
			// nothing.
			switch (_CompareFlg)
			{
				case 0:
					return;
				case 1:
					tMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMCOPY_COMPSERVO");
					break;
				case 2:
					tMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMCOPY_COMPINIT");
					break;
				case 3:
					tMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMCOPY_COMPOTHERAXIS");
					break;
				case 4:
					tMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMCOPY_COMPOTHERAXIS");
					break;
				case 5:
					tMessage = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMCOPY_COMPOTHERAXIS");
					break;
			}
			List<ItemParameterEditValue> listCopyEditVal;

			switch (_CompareFlg)
			{

				case 3:
				case 4:
				case 5:
					// The other-axis modes need at least one header item that is both marked as an
					// other-axis target and checked. Otherwise an info box is shown and nothing is
					// copied.
					if(_HeaderItem.FirstOrDefault(x => x.IsDiffOtherAxisTarget == 1 && x.IsTargetChecked) == null)
					{
						//別軸との差分対象が選択されていません
						tMessage = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTCHECKED_COPYAXISTARGET");
						_msgboxService.ShowMsg(tMessage, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
						return;
					}

					string tServoAxisName = string.Empty;
					// Joins the checked targets as "servo axis" pairs, one per line. That text
					// fills the single placeholder of the confirmation text.
					foreach(var tItem in _HeaderItem.Where(x => x.IsDiffOtherAxisTarget == 1 && x.IsTargetChecked))
					{
						if(!string.IsNullOrEmpty(tServoAxisName))
						{
							tServoAxisName += Environment.NewLine;
						}
						tServoAxisName += tItem.ServoNm + " " + tItem.AxisNm;
					}

					tMessage = string.Format(tMessage , tServoAxisName);

					break;
				default:
					break;
			}

			// Rows are gathered only after the axis check, so an empty selection is reported only
			// when the mode's own precondition has passed.
			listCopyEditVal = GetCopyCheckedEditValList();
			if(listCopyEditVal.Count == 0)
			{
				//コピー対象が選択されていません
				string tInfoMessage = _resourceService.GetResourceString(_resxName, "MB_INFO_NOTCHECKED_COPYTARGET");
				_msgboxService.ShowMsg(tInfoMessage, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				return;
			}

			// Cancel is the default button, so pressing Enter without choosing aborts the copy.
			if (_msgboxService.ShowMsg(tMessage, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return;

			switch (_CompareFlg)
			{
				case 1:
					CopyCompServoParam(listCopyEditVal);
					break;
				case 2:
					CopyCompInitParam(listCopyEditVal);
					break;
				case 3:
				case 4:
				case 5:
					CopyCompOtherAxisParam(listCopyEditVal);
					break;
				default:
					break;
			}
		}
		#endregion



		/// <summary>
		/// Shows or hides the copy check boxes and records which column is the comparison source.
		/// When _gridCell is null the binding name is not stored either, so CompCopyChecked and the
		/// copy routines keep the previous one.
		/// </summary>
		private void SetCellFactoryCompFlg(bool bCompFlg,string sTargetBindNm)
		{

			if(_gridCell == null)
			{
				return;
			}
			_gridCell.CopyCheckBoxDispFlg = bCompFlg;
			this._CompTargetBindNm = sTargetBindNm;
		}
		private void CompCopyChecked(ItemParameterDisp targetIPD)
		{
			CompCopyChecked(targetIPD, false);
		}

		/// <summary>
		/// Propagates a copy-check change between a parameter's parent (attribute) row and its
		/// child rows, then refreshes the header check box.
		/// </summary>
		private void CompCopyChecked(ItemParameterDisp targetIPD,bool bCodeFlg)
		{
			if(FlexGridItem == null || targetIPD == null || string.IsNullOrEmpty(this._CompTargetBindNm))
			{
				return;
			}

			// A row that is neither a parent nor inside a class only affects the header state.
			if(targetIPD.ClassFlg == false && targetIPD.ClassNo == 0)
			{
				//Nameのチェックボックスを変更した場合
				ChangeCopyHeadCheckedState();
				return;
			}
			//Base項目のためのフラグ用変数
			bool? bParentTargetVal = null;
			C1FlexGrid objFlexGrid = this.FlexGridItem;
			//アイテムコピー
			if(targetIPD.ClassFlg == true)
			{
				//選択したものがAttributeの場合

				//親クラスが選択された場合の値を取り出し
				bParentTargetVal = targetIPD.IsCopyParentTarget;
				//対象行の子要素で対象でない場合の制御
				foreach(var tHitTargetRow in objFlexGrid.Rows.Where(x => x.DataItem != null && ((ItemParameterDisp)x.DataItem).CompValFlg != 1 && ((ItemParameterDisp)x.DataItem).ParameterId == targetIPD.ParameterId && ((ItemParameterDisp)x.DataItem).ClassFlg == false))
				{
					// Each child with the same ParameterId takes the parent's value, except rows
					// with CompValFlg 1. A null (indeterminate) parent value leaves the children
					// as they are.
					bool? bSetChk = bParentTargetVal;
					if(bSetChk == true && bParentTargetVal != null)
					{
						((ItemParameterDisp)tHitTargetRow.DataItem).IsCopyTarget = true;
						continue;
					}
					else if(bParentTargetVal != null)
					{
						((ItemParameterDisp)tHitTargetRow.DataItem).IsCopyTarget = false;
						continue;
					}
				}
			}
			else
			{
				//選択したものがAttribute以外の場合

				//対象クラスが選択された
				bParentTargetVal = targetIPD.IsCopyTarget;

				//親要素かつ対象が同じいParameterIdを持つ要素
				var tParentRow = objFlexGrid.Rows.FirstOrDefault(x => x.DataItem != null && ((ItemParameterDisp)x.DataItem).ParameterId == targetIPD.ParameterId && ((ItemParameterDisp)x.DataItem).ClassFlg == true && ((ItemParameterDisp)x.DataItem).CompValFlg != 1);
				//対象が同じで子行のParameterIdと同じもので、コピーチェック中の行
				var tTargetRow = objFlexGrid.Rows.FirstOrDefault(x => x.Visible && x.DataItem != null && ((ItemParameterDisp)x.DataItem).ParameterId == targetIPD.ParameterId && ((ItemParameterDisp)x.DataItem).ClassFlg == false && ((ItemParameterDisp)x.DataItem).ClassPos != targetIPD.ClassPos && ((ItemParameterDisp)x.DataItem).IsCopyTarget == true);
				//対象が同じで子行のParameterIdと同じもので、コピーチェックが外れている行
				var tInTargetRow = objFlexGrid.Rows.FirstOrDefault(x => x.Visible && x.DataItem != null && ((ItemParameterDisp)x.DataItem).ParameterId == targetIPD.ParameterId && ((ItemParameterDisp)x.DataItem).ClassFlg == false && ((ItemParameterDisp)x.DataItem).ClassPos != targetIPD.ClassPos && ((ItemParameterDisp)x.DataItem).IsCopyTarget == false);
				//親要素となるItemが見つかったら
				if(tParentRow != null)
				{
					//チェックをいれたあと
					if(bParentTargetVal == true)
					{
						// Siblings are visible children with the same ParameterId at another
						// ClassPos, and hidden siblings are not counted. Example: children at
						// positions 0, 1 and 2, with 0 checked and 2 unchecked. Checking 1 finds 2
						// as an unchecked sibling, so the parent becomes null (partly checked).
						// Once 2 is also checked, the parent becomes true.
						if(tInTargetRow == null)
						{
							//対象のParameterIdの項目全てがtrue

							//親要素のチェックをtrue
							((ItemParameterDisp)tParentRow.DataItem)._IsCopyParentTarget = true;
							((ItemParameterDisp)tParentRow.DataItem).UpdateParentChechkState();

						}
						else
						{
							//対象のParameterIdの項目全てがtrueでない。

							((ItemParameterDisp)tParentRow.DataItem)._IsCopyParentTarget = null;
							((ItemParameterDisp)tParentRow.DataItem).UpdateParentChechkState();
						}
					}
					else if(bParentTargetVal == false)
					{
						// This is the mirror case for unchecking: the parent becomes false only
						// when no visible sibling is still checked, and otherwise it becomes null.
						if(tTargetRow == null)
						{
							//対象のParameterIdの項目全てがfalse
							((ItemParameterDisp)tParentRow.DataItem)._IsCopyParentTarget = false;
							((ItemParameterDisp)tParentRow.DataItem).UpdateParentChechkState();

						}
						else
						{
							//対象のParameterIdの項目全てがfalseでない。
							((ItemParameterDisp)tParentRow.DataItem)._IsCopyParentTarget = null;
							((ItemParameterDisp)tParentRow.DataItem).UpdateParentChechkState();
						}
					}
				}
			}

			// The header is recomputed after every parent or child change, because any row can
			// move it between checked, unchecked and mixed.
			ChangeCopyHeadCheckedState();

		}

		/// <summary>
		/// Derives the tri-state header check box from the visible rows only. A child counts as
		/// checked when IsCopyTarget is true, and a parent when IsCopyParentTarget is true or null.
		/// An unchecked row counts only if its check box is enabled.
		/// </summary>
		private void ChangeCopyHeadCheckedState()
		{
			if(FlexGridItem == null || FlexGridItem.Rows.Count == 0)
			{
				return;
			}


			C1FlexGrid objFlexGrid = this.FlexGridItem;

			var objFirstRow = objFlexGrid.Rows.FirstOrDefault(x => x.Visible && x.DataItem != null);

			var objTargetRow = objFlexGrid.Rows.FirstOrDefault(x => x.Visible && x.DataItem != null && ((((ItemParameterDisp)x.DataItem).ClassFlg == false && ((ItemParameterDisp)x.DataItem).IsCopyTarget == true) || (((ItemParameterDisp)x.DataItem).ClassFlg == true && ((ItemParameterDisp)x.DataItem).IsCopyParentTarget != false)));
			var objUnTargetRow = objFlexGrid.Rows.FirstOrDefault(x => x.Visible && x.DataItem != null && (((ItemParameterDisp)x.DataItem).ClassFlg == false && ((ItemParameterDisp)x.DataItem).IsCopyTarget == false || ((ItemParameterDisp)x.DataItem).ClassFlg == true && ((ItemParameterDisp)x.DataItem).IsCopyParentTarget == false) && ((ItemParameterDisp)x.DataItem).IsCopyCheckBxEnabled == true);
			// No visible rows gives false, both kinds give null, only checked rows give true, and
			// anything else gives false. Example: one checked child plus one unchecked child whose
			// check box is disabled gives true.
			if(objFirstRow == null)
			{
				_CopyHeadIsChecked = false;
				OnPropertyChanged("CopyHeadIsChecked");
			}
			else if(objTargetRow != null && objUnTargetRow != null)
			{
				_CopyHeadIsChecked = null;
				OnPropertyChanged("CopyHeadIsChecked");
			}
			else if(objTargetRow != null)
			{
				_CopyHeadIsChecked = true;
				OnPropertyChanged("CopyHeadIsChecked");
			}
			else
			{
				_CopyHeadIsChecked = false;
				OnPropertyChanged("CopyHeadIsChecked");
			}

		}
		/// <summary>
		/// Executes the diff-display command with the opposite of _CompALLDispMode, then switches
		/// the check-box display mode to 0 or 1 to match.
		/// </summary>
		private void ChangeDispMode()
		{
			if(SetCompDiffIsCheckedCommand != null)
			{
				SetCompDiffIsCheckedCommand.Execute(!_CompALLDispMode);
			}

			if (_CompALLDispMode == false)
			{
				//チェックボックス表示されていない場合
				Menu_Copy_DispMode(0, false);
			}
			else
			{
				//チェックボックスが表示されている場合
				Menu_Copy_DispMode(1, false);
			}
			// Row visibility may have changed, and the header state depends only on visible rows,
			// so it is recomputed last.
			ChangeCopyHeadCheckedState();
		}
		#region 並行パラメータのコピー実施

		/// <summary>
		/// 並行パラメータのサーボ比較でコピーを行う
		/// </summary>
		private void CopyCompServoParam(List<ItemParameterEditValue> listEditVal)
		{
			//コピー対象となるコンポーネントIDを格納するリスト
			List<uint> listTargetComponentID = new List<uint>();
			uint retCompId;


			//コピー元サーボ選択行のインデックスとその次のインデックスからコピー対象となる列だけ対象コンポーネントIDを取得する。

			var tOriginalIndex = FlexGridItem.Columns[_CompTargetBindNm].Index;

			// Targets are the visible columns to the right of the source column whose names do not
			// contain "Controller" and that map to a component ID. Several columns of one
			// component add that component only once.
			foreach(var item in FlexGridItem.Columns.Where(y => y.Index > tOriginalIndex && y.Visible))
			{
				if(item.ColumnName.IndexOf("Controller") > -1)
				{
					continue;
				}
				if(_observableParameterModel.GetAxisCompornentId(item.ColumnName, out retCompId))
				{
					if(listTargetComponentID.Count > 0)
					{
						if(listTargetComponentID.Exists(x => x == retCompId))
						{
							continue;
						}
					}
					listTargetComponentID.Add(retCompId);
				}
			}
			if(listTargetComponentID.Count > 0)
			{
				// The first target found is passed as the base ID, not the source column's
				// component. With no target, nothing happens.
				SetCopyVal(listTargetComponentID[0], listEditVal, listTargetComponentID);
			}
		}



		/// <summary>
		/// 並行パラメータの「コンポーネント初期化」を選択した状態でコピーを行う場合
		/// </summary>
		private void CopyCompInitParam(List<ItemParameterEditValue> listEditVal)
		{
			uint CopyOriginalCompornent;
			List<uint> listComponent = new List<uint>();

			// The source component is both the base and the only target, so its own column is
			// rewritten. An unmapped binding name ends the copy silently.
			if(!_observableParameterModel.GetAxisCompornentId(_CompTargetBindNm, out CopyOriginalCompornent))
			{
				return;
			}
			listComponent.Add(CopyOriginalCompornent);
			SetCopyVal(CopyOriginalCompornent, listEditVal, listComponent);
		}
		#endregion

		#region 別軸との比較項目をコピー実施
		/// <summary>
		/// CNC,PCなどの別軸項目にコピーを行う処理
		/// </summary>
		private void CopyCompOtherAxisParam(List<ItemParameterEditValue> listEditVal)
		{
			List<uint> listTargetComponentID = new List<uint>();
			uint CopyOriginalCompornent;
			uint retCompId;

			// Unlike the servo case, the base here is the source column's component. Only
			// components whose header item is checked are taken from the columns to its right.
			if(!_observableParameterModel.GetAxisCompornentId(_CompTargetBindNm, out CopyOriginalCompornent))
			{
				return;
			}

			var tOriginalIndex = FlexGridItem.Columns[_CompTargetBindNm].Index;

			foreach(var item in FlexGridItem.Columns.Where(y => y.Index > tOriginalIndex && y.Visible))
			{
				if(item.ColumnName.IndexOf("Controller") > -1)
				{
					continue;
				}
				if(_observableParameterModel.GetAxisCompornentId(item.ColumnName, out retCompId))
				{
					//コピー対象となっているか
					if(_HeaderItem.FirstOrDefault(x => x.CompornentId == retCompId && x.IsTargetChecked) != null)
					{
						if(listTargetComponentID.Count > 0)
						{
							if(listTargetComponentID.Exists(x => x == retCompId))
							{
								continue;
							}
						}
						listTargetComponentID.Add(retCompId);
					}
				}
			}
			if(listTargetComponentID.Count > 0)
			{
				SetCopyVal(CopyOriginalCompornent, listEditVal, listTargetComponentID);
			}
		}

		#endregion

		// 軸間値コピー処理
		private int CompAxisValueCopy(uint baseCompId, int dataSizeSkipMode, int outofRangeSkipMode, List<ItemParameterEditValue> listOriginalEditVal, List<uint> listTargetCompId, ref List<ItemAxisCopyCheckInfo> retListCheck)
		{
			var tRetCode = 0;

			// Asks the model to check the copy with the given skip modes, and the model fills
			// retListCheck with problem items. A result of 1 means go on and 0 means stop.
			this._observableParameterModel.CopyCompAxisData(dataSizeSkipMode, outofRangeSkipMode, _CompareFlg,
				listOriginalEditVal, listTargetCompId, ref retListCheck, _RefUnitSelectedFlg, false);
			// With no problems, the result is 1 only when a mode is 0, as in the first pass of
			// SetCopyVal. With both modes nonzero it stays 0, which SetCopyVal still treats as go
			// on because the list is empty.
			if(retListCheck.Count == 0)
			{
				if(dataSizeSkipMode == 0 || outofRangeSkipMode == 0)
				{
					tRetCode = 1;	//エラー対象項目がない場合、データ数差異の場合
				}
			}
			else
			{
				// Duplicates are removed with Contains, so equality is whatever
				// ItemAxisCopyCheckInfo defines.
				var wkCheckInfo = new List<ItemAxisCopyCheckInfo>();
				foreach(var wData in retListCheck)
				{
					if(wkCheckInfo.Count == 0 || wkCheckInfo.Contains(wData) == false)
					{
						wkCheckInfo.Add(wData);
					}
				}

				var viewmodel = new AxisValueCopyErrorWindowViewModel(this._container, wkCheckInfo, _observableParameterModel);
				viewmodel.BaseComponentID = baseCompId;
				var tHederData = _HeaderItem.FirstOrDefault(x => x.CompornentId == baseCompId);
				if (tHederData != null)
				{
					viewmodel.SrvoInfoName = tHederData.ServoNm;
					viewmodel.AxisInfoName = tHederData.AxisNm;
				}
				// IsAdvanceCheck is true for a pass where either mode is 0, and false when both
				// skip modes are set.
				if (dataSizeSkipMode != 0 && outofRangeSkipMode != 0)
				{
					viewmodel.IsAdvanceCheck = false;
				}
				else
				{
					viewmodel.IsAdvanceCheck = true;
				}

				// The dialog is modal and owned by _OwnerWindow. Only its Continue choice gives 1,
				// and closing it any other way gives 0.
				using(var tAxisValueCopyWindow = new ucAxisValueCopyErrorWindow(viewmodel))
				{
					tAxisValueCopyWindow.Owner = this._OwnerWindow;
					tAxisValueCopyWindow.ShowDialog();
					if (viewmodel.ClickContinue)
					{
						tRetCode = 1;
					}
				}
			}
			return tRetCode;
		}

		/// <summary>
		/// コピーチェックが入って項目のItemParameterEditValueのリストを返す。
		/// コピーチェックがAttributeの場合は対象の子項目のItemParameterEditValueを返す
		/// </summary>
		/// <returns></returns>
		private List<ItemParameterEditValue> GetCopyCheckedEditValList()
		{
			var listCorrect = new List<ItemParameterEditValue>();
			// Values are read from the Tag of the source column, which holds that column's edit
			// values.
			var listOriginalEditVal = this.FlexGridItem.Columns[_CompTargetBindNm].Tag as List<ItemParameterEditValue>;

			// Mode 5 instead takes the values from the column of the first header item not marked
			// as an other-axis target. Without such an item or its binding name, the result is
			// empty.
			if(_CompareFlg == 5)
			{
				var 固有軸以外の差分項目 = _HeaderItem.FirstOrDefault(x => x.IsDiffOtherAxisTarget == 0);
				if(固有軸以外の差分項目 == null)
				{
					return listCorrect;
				}
				var 固有軸以外のコンポーネントのバインディング = _observableParameterModel.GetAxisBindingName(固有軸以外の差分項目.CompornentId);
				if(string.IsNullOrEmpty(固有軸以外のコンポーネントのバインディング))
				{
					return listCorrect;
				}

				listOriginalEditVal = this.FlexGridItem.Columns[固有軸以外のコンポーネントのバインディング].Tag as List<ItemParameterEditValue>;
			}

			// A row counts when it is a checked child or a fully checked parent (true, not null),
			// and CompValFlg 1 rows are skipped. Each row is matched to an edit value by
			// ParameterId, ClassFlg, ClassPos, BaseEditType and Unit, and rows without a match are
			// dropped. A missing source list yields an empty result.
			foreach(var item in this.FlexGridItem.Rows.Where(x => x.DataItem != null && ((((ItemParameterDisp)x.DataItem).ClassFlg == false && ((ItemParameterDisp)x.DataItem).IsCopyTarget == true) || (((ItemParameterDisp)x.DataItem).ClassFlg == true && ((ItemParameterDisp)x.DataItem).IsCopyParentTarget == true)) && ((ItemParameterDisp)x.DataItem).CompValFlg != 1))
			{
				if(listOriginalEditVal == null)
				{
					break;
				}
				var rowData = item.DataItem as ItemParameterDisp;
				var editval = listOriginalEditVal.FirstOrDefault(x => x.ParameterId == rowData.ParameterId && x.ClassFlg == rowData.ClassFlg && x.ClassPos == rowData.ClassPos && x.BaseEditType == rowData.BaseEditType && x.Unit == rowData.Unit);
				if(editval != null)
				{
					listCorrect.Add(editval);
				}
			}

			return listCorrect;
		}

		private void SetCopyVal(uint baseCompId, List<ItemParameterEditValue> listEditVal, List<uint> listTargetCompId)
		{
			var tRetCode = 0;
			var tRetListCheck = new List<ItemAxisCopyCheckInfo>();
			// This reset makes every copy start with a first pass in which both modes are 0.
			_CompCopyOutOfRangeType = 0;

			// 先にチェック処理を行う
			tRetCode = CompAxisValueCopy(baseCompId, 0, _CompCopyOutOfRangeType, listEditVal, listTargetCompId, ref tRetListCheck);
			// A result of 0 here means the error dialog was closed without choosing Continue.
			if(tRetCode == 0)	//キャンセルされた場合は処理を終了する
			{
				return;
			}
			else if(tRetCode == 1 && _CompCopyOutOfRangeType == 0)
			{
				// OutOfRangeスキップでのチェックを行う
				_CompCopyOutOfRangeType = 1;
			}
			// After a successful first pass the range type is nonzero, either 1 or a value already
			// set (SelectOutOfRange writes this field). So the second pass, with data-size mode 2,
			// always runs in that case.
			if(_CompCopyOutOfRangeType != 0)
			{
				// チェック処理
				tRetListCheck = new List<ItemAxisCopyCheckInfo>();
				tRetCode = CompAxisValueCopy(baseCompId, 2, _CompCopyOutOfRangeType, listEditVal, listTargetCompId, ref tRetListCheck);
			}
			// Stops only when the second pass reported problems and the dialog was not continued.
			// An empty problem list with a result of 0 still goes on.
			if(tRetCode == 0 && tRetListCheck.Count > 0)
			{
				return;
			}
			// Each target component's column Tag list is passed to SetAxisVal, then the component
			// is marked for saving and ParamInfoRangeUpdate runs for it.
			foreach(var item in listTargetCompId)
			{
				var tCompBindingName = _observableParameterModel.GetAxisBindingName(item);
				SetAxisVal(this.FlexGridItem.Columns[tCompBindingName].Tag as List<ItemParameterEditValue>, item);
				SetProjectSaveMark(item, true);
				ParamInfoRangeUpdate(item);
			}
		}

		#region OutOfRange処理のRadioボタンを選択時に呼ばれる
		/// <summary>
		/// OutOfRange処理のRadioボタンを選択時に呼ばれる
		/// </summary>
		private void SelectOutOfRange(int? rangeId)
		{
			// A null selection keeps the current out-of-range type. Any other value is stored as
			// is for SetCopyVal's second pass.
			if(rangeId == null)
			{
				return;
			}
			_CompCopyOutOfRangeType = rangeId.Value;
		}
		#endregion
	}
}

/*
 * Loads parameter values for the selected axis from a parameter-information file or a container
 * file, saves the edited values as a parameter-information file, and opens the servo-parameter
 * write dialog. Each import reads the file into a model, takes the axis id from
 * GetHeaderComponentId, pushes the values into that axis column with UpdateAxisValue, shows a
 * ContainerFileInfomationView summary and ends with SetCheckMemory. Export refuses to run when
 * CheckMatchMemory finds the grid values differ from _CheckMemoryAxisData. The fields
 * _parameterInformationVersion, _importOriginalContainerFileVersion and
 * _importOriginalContainerFilename are shared: imports set them and export writes them into the
 * new header. A separate routine commits categories after a nonconformance check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Mvvm;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Unity;
using NorroBex.Modules.SafetyRelated.DataItem;
using NorroBex.Modules.SafetyRelated.Interfaces;
using System.IO;
using System.Windows.Forms;
using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using static NorroBex.Modules.SafetyRelated.Models.EditParameterModels.WriteParameterModelContainer;
using NorroBex.Modules.SafetyRelated.ViewModels.EditParameterViewModels;
using NorroBex.Modules.SafetyRelated.Views.EditParameterViews;
using C1.WPF.FlexGrid;

namespace NorroBex.Modules.SafetyRelated.ViewModels
{
	public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
	{
		#region Method for importing / exporting - imports parameter information from the chosen file.
		/// <summary>
		/// Applies the already-read _readParameterContainer to the grid; returns false when no
		/// container is loaded or when the axis id cannot be resolved, leaving the grid untouched
		/// in both cases.
		/// </summary>
		private bool UpdateParameter()
		{
			bool ret = false;
			if (_readParameterContainer != null)
			{
				// The container's own name and version become the "original" recorded by the next
				// export.
				_importOriginalContainerFileVersion = _readParameterContainer.Header.EngineeringInformation.ContainerFilever;
				_importOriginalContainerFilename = _readParameterContainer.Header.EngineeringInformation.ContainerFileName;
				uint importAxisId = 0;
				// The target axis comes from GetHeaderComponentId, not from the file, so values
				// always land in the axis column currently resolved for the grid.
				ret = GetHeaderComponentId(out importAxisId);
				if (ret)
				{
					// Only the Value of each data-list entry is passed, in the list's enumeration
					// order; the keys are dropped.
					UpdateAxisValue(_readParameterContainer.Data.DataList.Select(x => x.Value).ToList(), importAxisId);
					SetCheckMemory();
				}
			}
			return ret;
		}

		/// <summary>
		/// Guards against re-entry with _operateServoParamWrite and disables the menu item while
		/// the write dialog is open; a second call during that time returns false without touching
		/// the flag.
		/// </summary>
		private bool WriteServoParameter()
		{
			// ret starts true so that an exception thrown after the guard is taken still releases
			// it in the finally block.
			bool ret = true;
			try
			{
				if (!_operateServoParamWrite)
				{
					_operateServoParamWrite = true;
					MenuEnabled.ServoParamWrite = false;
				}
				else
				{
					// ret is false here so the finally block leaves the flag and menu state owned
					// by the running call unchanged.
					ret = false;
					return false;
				}
				uint axisId = default(uint);
				GetHeaderComponentId(out axisId);
				// The binding name selects the grid column whose Tag holds this axis's edit
				// values.
				string axisBindingName = _observableParameterModel.GetAxisBindingName(axisId);

				// EditData comes from an `as` cast, so it is null when the column Tag is not a
				// List<ItemParameterEditValue>.
				ParameterEditSetting parameterEdit = new ParameterEditSetting
				{
					DispData = DispData.ToList(),
					EditData = FlexGridItem.Columns[axisBindingName].Tag as List<ItemParameterEditValue>
				};
				EvlavanServoAXIS_INFO axisInfomation;
				GetSelectedAxisInfo(out axisInfomation);
				// The module's ASMX version decides which container file the write dialog opens.
				int asmxVersion = _asmxComponentService.GetServoAxisOptionAsmxVersion(axisInfomation);

				WriteParameterViewModel writeParameterViewModel = new WriteParameterViewModel(_container, axisId, parameterEdit);
				ret = writeParameterViewModel.OpenContainerFile(asmxVersion);
				// When no container can be opened for the axis, the method still reports true so
				// the guard is released and no dialog appears.
				if (!ret)
				{//not-exsiting-axis
					ret = true;
					return true;
				}

				WriteParameterView writeParameterView = new WriteParameterView(_container)
				{
					DataContext = writeParameterViewModel,
					Owner = System.Windows.Application.Current.MainWindow
				};
				// ShowDialog blocks until the window closes, so the menu stays disabled for the
				// dialog's whole lifetime.
				writeParameterView.ShowDialog();
				return true;
			}
			finally
			{
				if (ret)
				{
					MenuEnabled.ServoParamWrite = true;
					_operateServoParamWrite = false;
				}
			}
		}
		/// <summary>
		/// Imports a parameter-information file chosen by the user; cancelling the dialog returns
		/// false with no state changed.
		/// </summary>
		private bool ImportPramaterInformation()
		{
			bool ret = false;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Title = _resourceService.GetResourceString(_resxName, "PARAM_INFO_IMPT_TTL");
			openFileDialog1.Filter = _resourceService.GetResourceString(_resxName, "PARAM_INFO_FLT");
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				ParameterInfomation parameterInfomation = new ParameterInfomation(_container);
				bool isDispError = false;
				// isDispError is filled by the reader and forwarded to SetCommitSetting, which
				// applies the file's commit information.
				ret = ReadParameterInformaionFile(openFileDialog1.FileName, parameterInfomation, ref isDispError);
				if (ret)
				{
					// Keeping the imported version lets the next export continue numbering from
					// it, e.g. an imported version 3 makes the next export write 4.
					_parameterInformationVersion = parameterInfomation.Header.ParameterFilever;
					_importOriginalContainerFileVersion = parameterInfomation.Header.OriginalContainerFilever;
					_importOriginalContainerFilename = parameterInfomation.Header.OriginalContainerFileName;
					SetCommitSetting(parameterInfomation, isDispError);
					// The grid is editable only when the selected category is not committed.
					ChangeEditGridEnable(!SelectItem.Commit_State);

					uint importAxisId = 0;
					ret = GetHeaderComponentId(out importAxisId);
					if (ret)
					{
						UpdateAxisValue(parameterInfomation.Data.DataList.Select(x => x.Value).ToList(), importAxisId);
						_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_FILE_IMPORT_COMPLETE"),
							MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
					}
					else
					{
						_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_FILE_IMPORT_FAILURE"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						// On an axis-id failure the info dialog and SetCheckMemory are skipped.
						return ret;
					}

					EvlavanServoAXIS_INFO axisInfo;
					// ret now reflects this lookup, so the method's result depends on it even
					// though the values are already applied and the dialog is still shown.
					ret = GetSelectedAxisInfo(out axisInfo);

					ContainerFileInfomationView containerFileInfoView = new ContainerFileInfomationView(_container);

					ContainerFileInfomationViewModel containerFileInfoVM = new ContainerFileInfomationViewModel(_container);
					containerFileInfoVM.KindFileAndRouteValue = ContainerFileInfomationViewModel.KindFileAndRoute.PrmInfoAndImport;
					containerFileInfoVM.ImportContainerFileModel = _asmxComponentService.GetAsmxAxisInfo(axisInfo);
					// The header stores the version with its bytes swapped; swapping back before
					// formatting gives, e.g., 0x3412 → 0x1234 → "1234" (four lowercase hex digits,
					// zero-padded).
					containerFileInfoVM.ImportContainerFilePrmVer = SwapUpperAndLowerByte(parameterInfomation.Header.ParameterVersion).ToString("x4");
					containerFileInfoVM.ImportContainerFileName = Path.GetFileName(openFileDialog1.FileName);
					containerFileInfoVM.ImportContainerFileVer = parameterInfomation.Header.ParameterFilever;
					containerFileInfoVM.OriginalFileName = parameterInfomation.Header.OriginalContainerFileName;
					containerFileInfoVM.OriginalFileVer = parameterInfomation.Header.OriginalContainerFilever;
					containerFileInfoView.DataContext = containerFileInfoVM;
					containerFileInfoView.Owner = System.Windows.Application.Current.MainWindow;
					containerFileInfoView.ShowDialog();

					SetCheckMemory();
				};
			}
			return ret;
		}

		/// <summary>
		/// Imports a container file; unlike the information import, it treats the loaded values as
		/// uncommitted in every category.
		/// </summary>
		private bool ImportContainer()
		{
			bool ret = false;

			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Title = _resourceService.GetResourceString(_resxName, "CONTN_FILE_IMPT_TTL");
			openFileDialog1.Filter = _resourceService.GetResourceString(_resxName, "CONTN_FILE_FLT");
			if (DialogResult.OK == openFileDialog1.ShowDialog())
			{
				ParameterContainer parameterContainer = new ParameterContainer(_container);
				ret = ReadContainaFile(openFileDialog1.FileName, parameterContainer);
				if (ret)
				{
					uint importAxisId = 0;
					ret = GetHeaderComponentId(out importAxisId);

					if (ret)
					{
						UpdateAxisValue(parameterContainer.Data.DataList.Select(x => x.Value).ToList(), importAxisId);
						_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_FILE_IMPORT_SUCCESS"),
							MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);

						#region Dialog display
						EvlavanServoAXIS_INFO axisInfo;
						// This result decides below whether SetCheckMemory runs or a failure
						// warning is shown.
						ret = GetSelectedAxisInfo(out axisInfo);

						ContainerFileInfomationView containerFileInfoView = new ContainerFileInfomationView(_container);
						ContainerFileInfomationViewModel containerFileInfoVM = new ContainerFileInfomationViewModel(_container);
						containerFileInfoVM.KindFileAndRouteValue = ContainerFileInfomationViewModel.KindFileAndRoute.ContainerAndImport;
						containerFileInfoVM.ImportContainerFileModel = _asmxComponentService.GetAsmxAxisInfo(axisInfo);
						containerFileInfoVM.ImportContainerFilePrmVer = SwapUpperAndLowerByte(parameterContainer.Header.ParameterVersion).ToString("x4");
						containerFileInfoVM.ImportContainerFileName = parameterContainer.Header.EngineeringInformation.ContainerFileName;
						containerFileInfoVM.ImportContainerFileVer = parameterContainer.Header.EngineeringInformation.ContainerFilever;
						containerFileInfoVM.OriginalFileName = parameterContainer.Header.EngineeringInformation.OriginalContainerFileName;
						containerFileInfoVM.OriginalFileVer = parameterContainer.Header.EngineeringInformation.OriginalContainerFilever;


						// Resetting the information version to 0 makes the next export write
						// version 1.
						_parameterInformationVersion = 0;
						_importOriginalContainerFileVersion = parameterContainer.Header.EngineeringInformation.ContainerFilever;
						_importOriginalContainerFilename = parameterContainer.Header.EngineeringInformation.ContainerFileName;

						containerFileInfoView.DataContext = containerFileInfoVM;
						containerFileInfoView.Owner = System.Windows.Application.Current.MainWindow;
						containerFileInfoView.ShowDialog();
						#endregion

						// Clearing Commit_State on each category, enabling Commit and disabling
						// Release, and unlocking the grid put the whole imported container back
						// into an editable, uncommitted state.
						var categoryList = _observableParameterModel.GetCategoryList();
						for (int i = 0; i < categoryList.Count; i++)
						{
							categoryList[i].Commit_State = false;
						}
						CommitBtnEnabled = true;
						ReleaseCommitBtnEnabled = false;

						ChangeEditGridEnable(true);
					}

					// A false ret here covers both an unresolved axis id and a failed axis-info
					// lookup.
					if (ret)
					{
						SetCheckMemory();
					}
					else
					{
						_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_FILE_IMPORT_FAILURE"),
							MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}
				};
			}
			return ret;
		}
		/// <summary>
		/// Accepts a file name made of printable ASCII with exactly one period, 4 to 32 characters
		/// long, whose extension is empty or matches specifiedExtension ignoring case; a case-only
		/// mismatch is rewritten to specifiedExtension through the ref parameter.
		/// </summary>
		private bool CheckFilenameFormat(ref string fileName, string specifiedExtension)
		{
			bool isSpecifiedFilename = false;

			int countDot = 0;
			//filename is an alphanumeric character (letter, number, full-width 1-byte)
			UInt16 checkOneChar = 0;
			int cnt;
			// The loop stops early on a bad character or a second period, leaving cnt below the
			// length, which the check after the loop treats as rejection; e.g. "a.b.c" stops at
			// the second period.
			for (cnt = 0; cnt < fileName.Length; cnt++)
			{
				//...1 character (1-byte) is acquired.
				checkOneChar = char.Parse(fileName.Substring(cnt, 1));
				//Is it a character other than a period?
				if (46 != checkOneChar)
				{
					// Control characters below space and anything above '~' (126), including all
					// non-ASCII characters, end the scan.
					if ((0x20 > checkOneChar) || (126 < checkOneChar))
					{
						break;
					}
				}
				else
				//…Is it a period?
				{
					countDot++;
					if (2 > countDot)
					{
						continue;
					}
					else
					{
						break;
					}
				}
			}
			// Besides a full scan, at least one period is required, so "abcd" fails while "abcd."
			// passes with an empty extension.
			if ((cnt >= fileName.Length) && (0 != countDot) && (4 <= fileName.Length) && (32 >= fileName.Length))
			{
				string extensionName = Path.GetExtension(fileName);
				if ((string.Empty == extensionName) || (extensionName == specifiedExtension) || (extensionName.ToLower() == specifiedExtension.ToLower()))
				{
					// E.g. "data.PRM" with ".prm" becomes "data.prm" and the method returns true.
					if ((extensionName != specifiedExtension) && (extensionName.ToLower() == specifiedExtension.ToLower()))
					{
						fileName = Path.GetFileNameWithoutExtension(fileName) + specifiedExtension;
					}
					isSpecifiedFilename = true;
				}
			}
			return isSpecifiedFilename;
		}


		/// <summary>
		/// Exports the edited values of the selected axis as a parameter-information file, showing
		/// an error and returning false on any failed step.
		/// </summary>
		private bool ExportPramaterInformation()
		{
			bool ret = false;
			string errMsg;
			IList<ItemParameterEditValue> parameterEditList = null;
			/*---Memory matching check---*/
			parameterEditList = GetParamEditValList();
			// The consistency check runs before the save dialog, so a mismatch aborts without
			// asking for a file name.
			if (!_ParameterCommitModel.CheckMatchMemory(_selectItem.CategoryId, _CheckMemoryAxisData, parameterEditList)
				)
			{
				errMsg = _resourceService.GetResourceString(_resxName, "WARNING_EXPORT_INNER_DATA_ERROR");
				_msgboxService.ShowMsg(errMsg,
					MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				return ret;
			}
			/*---メモリ整合チェック終り---*/

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.CheckFileExists = false;
			saveFileDialog.OverwritePrompt = true;
			saveFileDialog.Title = _resourceService.GetResourceString(_resxName, "PARAM_INFO_EXPT_TTL");
			saveFileDialog.Filter = _resourceService.GetResourceString(_resxName, "PARAM_INFO_FLT"); ;
			if (DialogResult.OK == saveFileDialog.ShowDialog())
			{
				ParameterInfomation parameterInfomation = new ParameterInfomation(_container);
				uint axisId = 0;
				Dictionary<ushort, ParameterInfomationDataItem> setParamDict = new Dictionary<ushort, ParameterInfomationDataItem>();
				// CreateParameterDictionary supplies both the data entries and, through ref, the
				// axis id.
				setParamDict = CreateParameterDictionary(ref axisId);
				parameterInfomation.Header.OriginalContainerFileName = Path.GetFileName(saveFileDialog.FileName);
				parameterInfomation.Data.DataList = setParamDict;
				EvlavanServoAXIS_INFO axisInfo;
				ret = GetSelectedAxisInfo(out axisInfo);
				if (!ret)
				{
					_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return ret;
				}
				EvlavanServoOPTION_INFO axisModuleInfo;
				// The module id written to the header comes from the axis's option information.
				ret = GetSelectedAxisASMX(axisInfo, out axisModuleInfo);
				if (!ret)
				{
					_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return ret;
				}
				parameterInfomation.Header.ModuleID = (ushort)axisModuleInfo.option;
				// The version is byte-swapped into the stored order, the inverse of the swap used
				// when displaying it.
				parameterInfomation.Header.ParameterVersion = (ushort)SwapUpperAndLowerByte(_asmxComponentService.GetServoAxisOptionAsmxVersion(axisInfo));
				// The shared counter advances and is written in one step; it stays advanced even
				// if the write below fails, and the ushort cast keeps only the low 16 bits.
				parameterInfomation.Header.ParameterFilever = _parameterInformationVersion = (ushort)(_parameterInformationVersion + 1);
				// The original name and version come from the last import rather than from the
				// file being written.
				parameterInfomation.Header.OriginalContainerFilever = _importOriginalContainerFileVersion;
				parameterInfomation.Header.OriginalContainerFileName = _importOriginalContainerFilename;
				GetCommitSetting(parameterInfomation);

				ret = WriteParameterInformaionFile(saveFileDialog.FileName, parameterInfomation);
				if (!ret)
				{
					_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "WARNING_FILE_EXPORT_FAILURE"),
						MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					return ret;
				}

				_msgboxService.ShowMsg(_resourceService.GetResourceString(_resxName, "INFORMATION_FILE_EXPORT_COMPLETE"),
					MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
				ContainerFileInfomationView containerFileInfoView = new ContainerFileInfomationView(_container);
				ContainerFileInfomationViewModel containerFileInfoVM = new ContainerFileInfomationViewModel(_container);
				containerFileInfoVM.KindFileAndRouteValue = ContainerFileInfomationViewModel.KindFileAndRoute.PrmInfoAndExport;
				containerFileInfoVM.ImportContainerFileModel = _asmxComponentService.GetAsmxAxisInfo(axisInfo);
				containerFileInfoVM.ImportContainerFilePrmVer = SwapUpperAndLowerByte(parameterInfomation.Header.ParameterVersion).ToString("x4");
				containerFileInfoVM.ImportContainerFileName = Path.GetFileName(saveFileDialog.FileName);
				containerFileInfoVM.ImportContainerFileVer = parameterInfomation.Header.ParameterFilever;
				containerFileInfoVM.OriginalFileName = parameterInfomation.Header.OriginalContainerFileName;
				containerFileInfoVM.OriginalFileVer = parameterInfomation.Header.OriginalContainerFilever;
				containerFileInfoView.DataContext = containerFileInfoVM;
				containerFileInfoView.Owner = System.Windows.Application.Current.MainWindow;
				containerFileInfoView.ShowDialog();
			}
			return ret;
		}
		#endregion


		/// <summary>
		/// For each category marked UnCommitBySafetyFuncNone, checks for nonconforming parameters
		/// and commits the category when there are none; returns true when all pass, including an
		/// empty dictionary.
		/// </summary>
		private bool ProcessSlotParamGroupCommitRelatedSafetyFunc(Dictionary<ushort, CommitStateRelatedSafetyFunc> commitStatDict)
		{
			string messageBoxStr;
			// The same list is passed by ref on each iteration, so the model may fill it for each
			// category checked.
			List<ItemParameterEditValue> itemParameterEditValues = new List<ItemParameterEditValue>();
			foreach (var checkItem in commitStatDict.Where(x => x.Value == CommitStateRelatedSafetyFunc.UnCommitBySafetyFuncNone))
			{
				//Id scrolling through the category list to machine one by one
				if (_ParameterCommitModel.CheckNonConfirmance(checkItem.Key, _observableParameterModel, ref itemParameterEditValues))
				{
					messageBoxStr = _resourceService.GetResourceString(_resxName, "WARNING_NONCONFORMANCE_EXPORT_CONTAINER");
					_msgboxService.ShowMsg(messageBoxStr,
						MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

					ObservableCollection<ItemCommitDisp> showNonConformanceParams;
					var categoryid = checkItem.Key;
					_ParameterCommitModel.MakeDispParamList(categoryid, itemParameterEditValues, out showNonConformanceParams);

					new ConfirmationNonConformanceView(_container)
					{
						DataList = showNonConformanceParams
					}.ShowDialog();

					// Processing stops at the first nonconforming category; categories committed
					// in earlier iterations stay committed.
					return false;
				}
				else
				{
					// Each key is expected to exist in the category list; otherwise FirstOrDefault
					// yields null here.
					var category = _observableParameterModel.GetCategoryList().Where(x => x.CategoryId == checkItem.Key).FirstOrDefault();
					if (_selectItem.CategoryId == category.CategoryId)
					{
						// The selected category is committed through ChangeCommitState, and other
						// categories directly through the commit model.
						ChangeCommitState(true);
					}
					else
					{
						_ParameterCommitModel.ChangeParameterGroupCommitState(ref category, true);
					}
				}
			}
			return true;
		}
	}
}

/*
 * Fills the trace settings from an automatic-setting entry, lets the user pick measurement axes in
 * a modal dialog, and imports settings from a .stc file. SetAutoSetting maps a condition record's
 * analog, IO, trigger and level values onto the bound combo selections, falling back to a default
 * entry when a value has no match. SelectMeasureAxis rebuilds the measure-axis list from the
 * dialog's result and then tries to keep the previously chosen target axes selected. ClickImport
 * asks for a file and hands it to OpenStcFile, which reads, converts and applies it in a chain
 * where any failing step makes the whole import report failure. SetAutoSetting and OpenStcFile
 * show the wait cursor and restore the previous override cursor in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Trace.Controls;
using NorroBex.Modules.Trace.DataItem;
using NorroBex.Modules.Trace.Interface;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using NorroBex.Modules.Trace.Properties;
using System.Windows.Input;
using System.Resources;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;


namespace NorroBex.Modules.Trace.ViewModels
{
    public partial class TraceSettingViewModel : BindableBase, IDisposable
    {
        #region Task-169942
        /// <summary>
        /// Copies one automatic-setting condition into the bound selections, and a null item leaves
        /// everything unchanged. The analog and IO channels are resolved before the trigger targets
        /// because the trigger-target mapping below depends on which channels matched.
        /// </summary>
        private void SetAutoSetting(AutoSettingComboItem obj)
        {
            if (obj != null)
            {
                // The previous override cursor, which may be null, is saved so the finally block
                // puts back exactly what was there, even if a lookup or setter throws.
                Cursor cOld = Mouse.OverrideCursor;
                try
                {
                    Mouse.OverrideCursor = Cursors.Wait;

                    EvlavanServoTRACE_CONDITION_EX ex = obj.ConditionEx;
                    ItemTraceSetInfoE item;
                    // One flag per channel slot, set to 1 only when that channel's trace id was
                    // found in its combo list; the trigger-target mapping counts these flags.
                    List<int> numAList = new List<int> { 0, 0, 0, 0 };
                    List<int> ioAList = new List<int> { 0, 0, 0, 0 };
                    // A size of 1 clears the advanced option; any other size, including 0, sets
                    // it.
                    if (ex.size == 1)
                    {
                        IsCheckedAdvanced = false;
                    }
                    else
                    {
                        IsCheckedAdvanced = true;
                    }

                    // Each channel searches its own combo list by Id_Normal. When nothing matches,
                    // the entry whose Name_id is 32767 is chosen instead and the flag stays 0; if
                    // that entry is also absent, the property is set to null.
                    item = AnalogComboInfo[0].FirstOrDefault(x => x.Id_Normal == ex.trace1);
                    if (item != null)
                    {
                        Analog1Item = item;
                        numAList[0] = 1;
                    }
                    else
                    {
                        Analog1Item = AnalogComboInfo[0].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = AnalogComboInfo[1].FirstOrDefault(x => x.Id_Normal == ex.trace2);
                    if (item != null)
                    {
                        Analog2Item = item;
                        numAList[1] = 1;
                    }
                    else
                    {
                        Analog2Item = AnalogComboInfo[1].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = AnalogComboInfo[2].FirstOrDefault(x => x.Id_Normal == ex.trace3);
                    if (item != null)
                    {
                        Analog3Item = item;
                        numAList[2] = 1;
                    }
                    else
                    {
                        Analog3Item = AnalogComboInfo[2].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = AnalogComboInfo[3].FirstOrDefault(x => x.Id_Normal == ex.trace4);
                    if (item != null)
                    {
                        Analog4Item = item;
                        numAList[3] = 1;
                    }
                    else
                    {
                        Analog4Item = AnalogComboInfo[3].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    // The four IO channels follow the same pattern as the analog ones, recording
                    // their matches in ioAList.
                    item = IOComboInfo[0].FirstOrDefault(x => x.Id_Normal == ex.io_trace1);
                    if (item != null)
                    {
                        IO1Item = item;
                        ioAList[0] = 1;
                    }
                    else
                    {
                        IO1Item = IOComboInfo[0].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = IOComboInfo[1].FirstOrDefault(x => x.Id_Normal == ex.io_trace2);
                    if (item != null)
                    {
                        IO2Item = item;
                        ioAList[1] = 1;
                    }
                    else
                    {
                        IO2Item = IOComboInfo[1].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = IOComboInfo[2].FirstOrDefault(x => x.Id_Normal == ex.io_trace3);
                    if (item != null)
                    {
                        IO3Item = item;
                        ioAList[2] = 1;
                    }
                    else
                    {
                        IO3Item = IOComboInfo[2].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    item = IOComboInfo[3].FirstOrDefault(x => x.Id_Normal == ex.io_trace4);
                    if (item != null)
                    {
                        IO4Item = item;
                        ioAList[3] = 1;
                    }
                    else
                    {
                        IO4Item = IOComboInfo[3].FirstOrDefault(x => x.Name_id == 32767);
                    }

                    // Unlike the other lookups, an unmatched trigger condition keeps the current
                    // selection instead of falling back to a default entry.
                    ItemComboBase itemC = TriggerCondiComboInfo.FirstOrDefault(x => x.Val == ex.multi_trg);
                    if (itemC != null)
                    {
                        SelectComboTriggerCondi = itemC;
                    }

                    // n is the zero-based channel slot, autoTrigTarget the one-based channel
                    // number, and targetFlag the count of matched channels up to and including
                    // that slot.
                    int n = 0;
                    int autoTrigTarget = 0;
                    int targetFlag = 0;
                    IEnumerable<ItemTraceSetInfoE> AorA;
                    // trg_sel 0 picks the first combo entry; values 1 to 99 address analog
                    // channels by number, and values from 100 up address IO channels after
                    // subtracting 100.
                    if (ex.trg_sel == 0)
                    {
                        TriggerTargetAItem = this.TriggerTargetComboInfo[0];
                    }
                    else
                    {
                        if (ex.trg_sel < 100)
                        {
                            n = ex.trg_sel - 1;
                            autoTrigTarget = ex.trg_sel;
                            AorA = TriggerTargetComboInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog));
                            // Counting matched slots turns a channel number into a position among
                            // the analog entries. For example, trg_sel 3 with numAList {1,0,1,0}
                            // gives n 2 and targetFlag 2, so the second analog entry of
                            // TriggerTargetComboInfo is chosen.
                            for (int i = 0; i < autoTrigTarget; i++)
                            {
                                if (numAList[i] == 1)
                                {
                                    targetFlag++;
                                }
                            }

                            // If there are fewer analog entries than the computed position, or the
                            // addressed channel itself was not matched, the target falls back to
                            // the first combo entry.
                            if (AorA != null && AorA.Count() >= targetFlag)
                            {
                                if (numAList[n] == 1)
                                {
                                    TriggerTargetAItem = AorA.ToList()[targetFlag - 1];
                                }
                                else
                                {
                                    TriggerTargetAItem = this.TriggerTargetComboInfo[0];
                                }
                            }
                            else
                            {
                                TriggerTargetAItem = this.TriggerTargetComboInfo[0];
                            }
                        }
                        else
                        {
                            // Same mapping for IO: trg_sel 102 with ioAList {1,1,0,0} gives n 1
                            // and targetFlag 2, so the second IO entry is selected.
                            n = ex.trg_sel - 101;
                            autoTrigTarget = ex.trg_sel - 100;
                            AorA = TriggerTargetComboInfo.Where(x => x.PrmType.Equals(TracePrmType.IO));
                            for (int i = 0; i < autoTrigTarget; i++)
                            {
                                if (ioAList[i] == 1)
                                {
                                    targetFlag++;
                                }
                            }

                            if (AorA != null && AorA.Count() >= targetFlag)
                            {
                                if (ioAList[n] == 1)
                                {
                                    // As in the analog branch, this indexes with targetFlag - 1
                                    // to make the position zero-based.
                                    TriggerTargetAItem = AorA.ToList()[targetFlag - 1];
                                }
                                else
                                {
                                    TriggerTargetAItem = this.TriggerTargetComboInfo[0];
                                }
                            }
                            else
                            {
                                TriggerTargetAItem = this.TriggerTargetComboInfo[0];
                            }
                        }
                    }

                    // These counters must be reset before trigger B; targetFlag is accumulated, so
                    // leftovers from trigger A would shift B to a wrong position.
                    n = 0;
                    autoTrigTarget = 0;
                    targetFlag = 0;
                    // Trigger B repeats the trigger A mapping using trg_sel2 and writes
                    // TriggerTargetBItem.
                    if (ex.trg_sel2 == 0)
                    {
                        TriggerTargetBItem = this.TriggerTargetComboInfo[0];
                    }
                    else
                    {
                        if (ex.trg_sel2 < 100)
                        {
                            n = ex.trg_sel2 - 1;
                            autoTrigTarget = ex.trg_sel2;
                            AorA = TriggerTargetComboInfo.Where(x => x.PrmType.Equals(TracePrmType.Analog));
                            for (int i = 0; i < autoTrigTarget; i++)
                            {
                                if (numAList[i] == 1)
                                {
                                    targetFlag++;
                                }
                            }

                            if (AorA != null && AorA.Count() >= targetFlag)
                            {
                                if (numAList[n] == 1)
                                {
                                    TriggerTargetBItem = AorA.ToList()[targetFlag - 1];
                                }
                                else
                                {
                                    TriggerTargetBItem = this.TriggerTargetComboInfo[0];
                                }
                            }
                            else
                            {
                                TriggerTargetBItem = this.TriggerTargetComboInfo[0];
                            }
                        }
                        else
                        {
                            n = ex.trg_sel2 - 101;
                            autoTrigTarget = ex.trg_sel2 - 100;
                            AorA = TriggerTargetComboInfo.Where(x => x.PrmType.Equals(TracePrmType.IO));
                            for (int i = 0; i < autoTrigTarget; i++)
                            {
                                if (ioAList[i] == 1)
                                {
                                    targetFlag++;
                                }
                            }

                            if (AorA != null && AorA.Count() >= targetFlag)
                            {
                                if (ioAList[n] == 1)
                                {
                                    TriggerTargetBItem = AorA.ToList()[targetFlag - 1];
                                }
                                else
                                {
                                    TriggerTargetBItem = this.TriggerTargetComboInfo[0];
                                }
                            }
                            else
                            {
                                TriggerTargetBItem = this.TriggerTargetComboInfo[0];
                            }
                        }
                    }

                    PriTriggerVal = ex.pre_trig;
                    // Each level is narrowed to an unsigned 16-bit value first, so
                    // ConvertUShortToInt always receives a ushort whatever the field's own type.
                    TriALvVal = ConvertUShortToInt((ushort)ex.trg_level);
                    TriBLvVal = ConvertUShortToInt((ushort)ex.trg_level2);

                    // Trigger edge types fall back to the first entry of their list when no Val
                    // matches.
                    TriTypeComboItem itemTTC = TriggerTypeAComboInfo.FirstOrDefault(x => x.Val == ex.trg_edge);
                    if (itemTTC != null)
                    {
                        SelectComboTriggerTypeA = itemTTC;
                    }
                    else
                    {
                        SelectComboTriggerTypeA = this.TriggerTypeAComboInfo[0];
                    }

                    itemTTC = TriggerTypeBComboInfo.FirstOrDefault(x => x.Val == ex.trg_edge2);
                    if (itemTTC != null)
                    {
                        SelectComboTriggerTypeB = itemTTC;
                    }
                    else
                    {
                        SelectComboTriggerTypeB = this.TriggerTypeBComboInfo[0];
                    }

                    // Called once, after every selection above has been assigned.
                    SetTmpInputData(string.Empty, true);
                }
                finally
                {
                    Mouse.OverrideCursor = cOld;
                }
            }
        }


        /// <summary>
        /// 測定軸選択処理
        /// </summary>
        private void SelectMeasureAxis()
        {
            // The current target axes are captured before the dialog opens because rebuilding the
            // axis lists afterwards can replace the selected items. If axis B has no selection,
            // axis A's value stands in for it.
            ushort targetA = (ushort)SelectComboTargetAxisA.Val;
            ushort targetB = (ushort)(SelectComboTargetAxisB ?? SelectComboTargetAxisA).Val;
            // The dialog's view model receives the container, servo information and list data, and
            // its m_OK flag decides whether the result is applied.
            var viewModel = new ucAxisSelectWindowViewModel(_unityContainer, m_ServoInfo, m_ListData);
            using (var view = new ucAxisSelectWindow(viewModel))
            {
                view.Owner = m_Window;
                // ShowDialog blocks until the window closes; setting Owner first keeps the dialog
                // tied to the settings window.
                view.ShowDialog();

                // On cancel nothing changes, including the measure-axis list.
                if (viewModel.m_OK)
                {
                    // 選択結果を取得する
                    m_MeasureAxisNo = new List<ushort>();
                    foreach (AxisListItem item in viewModel.AxisListInfo.Where(x => x.IsSelect))
                    {
                        m_MeasureAxisNo.Add((ushort)item.Val);
                    }

                    // Both rebuild steps run after m_MeasureAxisNo has been refilled and before
                    // the saved target axes are looked up again.
                    CreateDisplayMeasureAxes();

                    CreateListMeasureAxes();

                    // Each saved target axis is looked up by value in TargetAxisListInfo; if that
                    // axis is no longer listed, the first entry is selected instead.
                    ItemComboBase itemInfo = TargetAxisListInfo.FirstOrDefault(x => x.Val == targetA);
                    if (itemInfo != null)
                    {
                        SelectComboTargetAxisA = itemInfo;
                    }
                    else
                    {
                        SelectComboTargetAxisA = this.TargetAxisListInfo[0];
                    }

                    itemInfo = TargetAxisListInfo.FirstOrDefault(x => x.Val == targetB);
                    if (itemInfo != null)
                    {
                        SelectComboTargetAxisB = itemInfo;
                    }
                    else
                    {
                        SelectComboTargetAxisB = this.TargetAxisListInfo[0];
                    }
                }
            }
        }
        #endregion


        #region Task-179983
        /// <summary>
        /// 算出波形確認
        /// </summary>
        private void ClickImport()
        {
            // The using block disposes the file dialog on every path, including the early returns.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Title and filter text come from the module's resource strings. FilterIndex is
                // one-based, so 1 selects the first filter.
                dlg.Title = _resourceService.GetResourceString(_resxName, "WINDOW_TITLE_SETTING");
                dlg.Filter = _resourceService.GetResourceString(_resxName, "FILTER_SET_FILE");
                dlg.RestoreDirectory = true;
                dlg.FilterIndex = 1;
                // Any result other than OK, such as Cancel, ends the import without a message.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // データ読み込み
                if (!OpenStcFile(dlg.FileName))
                {
                    // Only the file name, not the full path, is inserted into the localized error
                    // message.
                    string fileName = Path.GetFileName(dlg.FileName);
                    _messageBoxService.ShowMsg(string.Format(_resourceService.GetResourceString(_resxName, "MSG_STC_READ_ERROR"), fileName), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
        }

        /// <summary>
        /// 算出波形ファイル読込処理
        /// </summary>
        /// <param name="sFilePath">ファイル名</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool OpenStcFile(string sFilePath)
        {
            // The result starts false and becomes true only when every step of the chain below
            // succeeds; a failing step ends the chain without a message here, leaving reporting to
            // the caller. Exceptions are not caught, but the cursor is still restored.
            bool bRet = false;
            Cursor cOld = Mouse.OverrideCursor;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The extension check is case-insensitive, so "Trace.STC" is accepted; any other
                // extension returns false without reading the file.
                if (Path.GetExtension(sFilePath).ToLowerInvariant() == ".stc")
                {
                    StcFileInfo info = null;
                    // m_STCFile parses the file into an StcFileInfo, which is used only when
                    // reading reports success.
                    if (m_STCFile.ReadFileData(sFilePath, out info))
                    {
                        MaTraceFileData pMaTraceFileData = null;
                        // The file name without its extension is passed along with the parsed
                        // data; the converted result comes back through the ref parameter and is
                        // used only when conversion reports success.
                        if (ConvertMaFiledata(Path.GetFileNameWithoutExtension(sFilePath), info, ref pMaTraceFileData))
                        {
                            // SetStcData applies the converted data, and its result alone decides
                            // whether the import counts as successful.
                            if (SetStcData(pMaTraceFileData))
                            {
                                bRet = true;
                            }
                        }
                    }
                }
            }
            finally
            {
                Mouse.OverrideCursor = cOld;
            }

            return bRet;
        }
        #endregion
    }
}

/*
 * Moves parameter data between the edit grid and the controller through files in the project's
 * temporary MPE folder, and keeps the grid columns in step with it. Outgoing requests export a
 * per-axis .usrs file through the parameter model. Only when that export returns 0 do they ask the
 * interprocess service to write or save the file for the axis's circuit and station. Controller
 * values are requested into a timestamped file, which is polled until it can be opened
 * exclusively, then read into a list, deleted and shown row by row in the axis's controller
 * column. Each grid column's Tag holds the List of ItemParameterEditValue for that column, and the
 * event handlers, the comparison and the view-mode switch read or patch those lists before
 * invalidating the grid.
 */
using C1.WPF.FlexGrid;
using C1.WPF.FlexGridFilter;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Win32;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Logging;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Events;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Parameter.DataItem;
using NorroBex.Modules.Parameter.Interface;
using NorroBex.Modules.Parameter.ParaGridCellFactorys;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using NorroBex.Infrastructure.Service;
using System.Windows;
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using NorroBex.Modules.Parameter.Properties;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;


namespace NorroBex.Modules.Parameter.ViewModels
{
    public partial class ParameterEditGridViewModel : BindableBase, IParameterEditGridViewModel, IDisposable
    {

        /// <summary>
        /// ユーザ設定ファイルの出力
        /// </summary>
        /// <param name="in_strUsrsFilePath"></param>
        /// <param name="in_unAxisComponentId"></param>
        /// <returns></returns>
        private bool Mpfnc_UsrsFileExport(string in_strUsrsFilePath, UInt32 in_unAxisComponentId, bool bMPERead = true)
        {
            // The result stays false unless the model export returns exactly 0; no other return
            // code counts as success.
            bool bRetFnc = false;
            // The header flags are decided for the parent component of the axis, not for the axis
            // itself.
            UInt32 unEtCompId = _componentService.GetComponentParentID(in_unAxisComponentId);

            #region "インフォヘッダ作成"
            string strSupVer = string.Empty;
            UInt16 nfInfoHeader = 1;  // 対応していないなら0
            UInt16 nfInfoData = 0;  //編集パラメータを持つ軸が1つもなければ0
            // nfInfoHeader drops to 0 only when GetHeaderIsSupported reports no support for the
            // parent.
            if (!GetHeaderIsSupported(unEtCompId, ref strSupVer)) { nfInfoHeader = 0; }

            // nfInfoData becomes 1 only when the header flag is on and at least one axis under the
            // parent has a non-empty edit list; the loop stops at the first such axis. With the
            // flag off it stays 0 even when edits exist.
            if (GetHeaderOnFlg(unEtCompId) == true)
            {
                UInt32[] ArrAxisComp = _componentService.GetComponentList(unEtCompId).ToArray();
                foreach (UInt32 axisCompId in ArrAxisComp)
                {
                    IList<ItemParameterEditValue> lstCtrlVal = _observableParameterModel.GetEditParameterList(axisCompId);
                    if (lstCtrlVal != null && lstCtrlVal.Count() > 0) { nfInfoData = 1; break; }
                }
            }
            #endregion

            // _ColumnOnLineFlg, both header flags and bMPERead are passed straight to the model,
            // which writes the file at in_strUsrsFilePath.
            long ctlParam = _observableParameterModel.Mpfnc_UsrsExport(_ColumnOnLineFlg, in_strUsrsFilePath, in_unAxisComponentId, nfInfoHeader, nfInfoData, bMPERead);

           

            // まずとりあえずロードできるかできないかだけで判定をする
            if (ctlParam == 0)
            {
                bRetFnc = true;
            }
            else
            {
                bRetFnc = false;
            }

            return bRetFnc;
        }



        /// <summary>
        /// SVPファイル送信処理
        /// 軸ごとにファイルを作成する
        /// </summary>
        /// <param name="unAxisCompId">軸コンポーネントＩＤ</param>
        private void Mpfnc_SvpFileWriteReq(UInt32 unAxisCompId)
        {
            string usrFilePath = "";	// 生成ﾌｧｲﾙ名
            int nCirNo, nStationNo;


            // An empty temp folder path skips the whole request, so nothing is exported or sent.
            string folderPath = _functionProject.GetTempMpeFolderPath();
            if (string.IsNullOrEmpty(folderPath) == false)
            {
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(unAxisCompId);

                // The file name uses axis_no + 1 as four hex digits; for axis_no 0x0102 the path
                // ends in Para0103.usrs.
                usrFilePath = string.Format("{0}\\Para{1:X4}.usrs", folderPath, axisInfo.axis_no + 1);

                // The high byte of axis_no gives the circuit number and the low byte plus one
                // gives the station, so axis_no 0x0102 yields circuit 1 and station 3.
                nCirNo = (axisInfo.axis_no >> 8) & 0xff;
                nStationNo = (axisInfo.axis_no & 0xff) + 1;


                // The write request is sent only after a successful export; on failure nothing is
                // sent and there is no retry. This path always uses the default bMPERead of true.
                if (Mpfnc_UsrsFileExport(usrFilePath, unAxisCompId) == true)
                {
                    _interprocComService.SendSvpFileWriteReq(usrFilePath, nCirNo, nStationNo);
                }
                else
                {
                    //失敗時再生成はないので何もしない。
                }
            }

        }



        /// <summary>
        /// SVPファイルロード処理
        /// 軸ごとにファイルを作成する。但しﾛｰﾄﾞしない
        /// </summary>
        /// <param name="unAxisCompId">軸コンポーネントＩＤ</param>
        private void Mpfnc_SvpFileSaveReq(UInt32 unAxisCompId, bool bMPERead = true)
        {
            string usrFilePath = "";	// 生成ﾌｧｲﾙ名
            int nCirNo, nStationNo;


            // File naming and the circuit/station split match Mpfnc_SvpFileWriteReq. The
            // differences are that bMPERead is passed through and a save request is sent instead
            // of a write request.
            string folderPath = _functionProject.GetTempMpeFolderPath();
            if (string.IsNullOrEmpty(folderPath) == false)
            {
                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(unAxisCompId);

                usrFilePath = string.Format("{0}\\Para{1:X4}.usrs", folderPath, axisInfo.axis_no + 1);

                nCirNo = (axisInfo.axis_no >> 8) & 0xff;
                nStationNo = (axisInfo.axis_no & 0xff) + 1;


                if (Mpfnc_UsrsFileExport(usrFilePath, unAxisCompId, bMPERead) == true)
                {
                    _interprocComService.SendSvpFileSaveReq(usrFilePath, nCirNo, nStationNo);
                }
                else
                {
                    //失敗時再生成はないので何もしない。
                }
            }
        }



        /// <summary>
        /// 参照軸ﾊﾟﾗ情報更新
        /// </summary>
        /// <param name="e"></param>
        private void UpdateRefUnitInfo(UpdateRefUnitInfoEventArgs e)
        {
            Int16 nCirNo = e.nCirNo;
            Int16 nStationNo = e.nStationNo;
            UInt32 unCompornentId = 0xffff;

            // Without a grid the event is dropped before the model is touched.
            if (FlexGridItem == null) { return; }

            // 0xffff is both the initial value and the value treated as no axis; in that case the
            // model is not updated either.
            unCompornentId = _interprocComService.GetAxisCompId(nCirNo, nStationNo);

            if (unCompornentId == 0xffff) { return; }

            // The model is updated before its per-axis list is read back below.
            _observableParameterModel.UpdateRefUnitInfo(e);


            C1FlexGrid filterGrid = this.FlexGridItem;

            var colHead = filterGrid.ColumnHeaders; // 1段目のヘッダアクセス

            //更新対象
            string strBindingName = _observableParameterModel.GetAxisBindingName(unCompornentId);
            // An axis with no column in the grid ends here, after the model has already been
            // updated.
            if (filterGrid.Columns.Contains(strBindingName) == false) { return; }

            List<ItemParameterEditValue> TgCtrlValData = filterGrid.Columns[strBindingName].Tag as List<ItemParameterEditValue>;
            List<ItemParameterEditValue> cltTgtRfUnitData = _observableParameterModel.GetDataModelAxisEditDict(unCompornentId) as List<ItemParameterEditValue>;

            // Copying is positional: element i of the column list takes the four unit fields of
            // element i of the model list, so both lists must be the same length and in the same
            // order. When the counts differ nothing is copied, but the row display is still
            // refreshed below.
            if (TgCtrlValData != null && cltTgtRfUnitData != null && TgCtrlValData.Count == cltTgtRfUnitData.Count)
            {
                for (int i = 0; i < cltTgtRfUnitData.Count; i++)
                {
                    TgCtrlValData[i].Formula = cltTgtRfUnitData[i].Formula;
                    TgCtrlValData[i].UnitName_Conversion = cltTgtRfUnitData[i].UnitName_Conversion;
                    TgCtrlValData[i].UnitMultiplier_Conversion = cltTgtRfUnitData[i].UnitMultiplier_Conversion;
                    TgCtrlValData[i].Unit_Conversion = cltTgtRfUnitData[i].Unit_Conversion;
                }
                filterGrid.Columns[strBindingName].Tag = TgCtrlValData;
            }

            // ChangeRowRefUnitDisp and Invalidate run whenever a matching column exists, whether
            // or not anything was copied.
            ChangeRowRefUnitDisp();
            FlexGridItem.Invalidate();
        }

        /// <summary>
        /// 自動反映ﾊﾟﾗﾒｰﾀ状態変更
        /// </summary>
        /// <param name="e"></param>
        private void UpdateAutoRefParamInfo(UpdateAutoRefParamInfoEventArgs e)
        {
            // Unlike UpdateRefUnitInfo, the grid check comes first and the row unit display is not
            // rebuilt afterwards; only the grid is invalidated.
            if (FlexGridItem == null) { return; }
            Int16 nCirNo = e.nCirNo;
            Int16 nStationNo = e.nStationNo;
            UInt32 unCompornentId = 0xffff;

            unCompornentId = _interprocComService.GetAxisCompId(nCirNo, nStationNo);

            if (unCompornentId == 0xffff) { return; }

            _observableParameterModel.UpdateAutoRefParamInfo(e);

           

            C1FlexGrid filterGrid = this.FlexGridItem;

            var colHead = filterGrid.ColumnHeaders; // 1段目のヘッダアクセス

            //更新対象
            string strBindingName = _observableParameterModel.GetAxisBindingName(unCompornentId);
            if (filterGrid.Columns.Contains(strBindingName) == false) { return; }
            List<ItemParameterEditValue> TgCtrlValData = filterGrid.Columns[strBindingName].Tag as List<ItemParameterEditValue>;
            List<ItemParameterEditValue> cltTgtRfUnitData = _observableParameterModel.GetDataModelAxisEditDict(unCompornentId) as List<ItemParameterEditValue>;
            // The counts must still match, but entries are paired by ParameterId, ClassNo and
            // ClassPos rather than by index, so a different order is tolerated. A model entry with
            // no counterpart in the column list is skipped.
            if (TgCtrlValData != null && cltTgtRfUnitData != null && TgCtrlValData.Count == cltTgtRfUnitData.Count)
            {
                for (int i = 0; i < cltTgtRfUnitData.Count; i++)
                {
                    ItemParameterEditValue tgtAutoRef = TgCtrlValData.FirstOrDefault(x => x.ParameterId == cltTgtRfUnitData[i].ParameterId
                                                                                       && x.ClassNo == cltTgtRfUnitData[i].ClassNo
                                                                                       && x.ClassPos == cltTgtRfUnitData[i].ClassPos);
                    if (tgtAutoRef != null)
                    {
                        // Only AutoReflectionFlg is copied; unit and formula fields are left as
                        // they are.
                        tgtAutoRef.AutoReflectionFlg = cltTgtRfUnitData[i].AutoReflectionFlg;
                    }
                }
                filterGrid.Columns[strBindingName].Tag = TgCtrlValData;
            }




            FlexGridItem.Invalidate();
        }
        /// <summary>
        /// Polls up to 1000 times with a 30 ms pause, about 30 seconds at most, until the file
        /// exists and can be opened exclusively. It returns the error code parsed by
        /// CheckFileLocked, or 0 both when the file was read cleanly and when it never became
        /// available. GetMPEControllerValue therefore also checks the file's existence and length
        /// after a 0 result.
        /// </summary>
        private long WaitCtrlSaveValueFileExist(string sFilePath)
        {
            long ReturnCode = 0;
            for (int ii = 0; ii < 1000; ii++)
            {
                if (File.Exists(sFilePath) == true)
                {
                    //ファイルが存在する場合
                    if (CheckFileLocked(sFilePath, ref ReturnCode) == false)
                    {
                        //ファイルが存在し、かつロックされていない場合
                        //通信正常
                        break;
                    }
                }
                // The pause also follows a failed open, giving the writing side time to release
                // its lock.
                Thread.Sleep(30);

            }
            //通信戻り値返却
            return ReturnCode;
        }

        /// <summary>
        /// Polls the same way as WaitCtrlSaveValueFileExist, but through CheckFileLockedEx, so user
        /// name, password and security strings found in the file are returned as well. strDefName
        /// and strDefPass are cleared first; strReProjectPass keeps the caller's value unless a
        /// Security line is read.
        /// </summary>
        private long WaitCtrlSaveValueFileExistEx(string sFilePath, ref string strDefName, ref string strDefPass, ref string strReProjectPass)
        {
            long ReturnCode = 0;
            strDefName = "";
            strDefPass = "";
            for (int ii = 0; ii < 1000; ii++)
            {
                if (File.Exists(sFilePath) == true)
                {
                    //ファイルが存在する場合
                    if (CheckFileLockedEx(sFilePath, ref ReturnCode, ref strDefName, ref strDefPass, ref strReProjectPass) == false)
                    {
                        //ファイルが存在し、かつロックされていない場合
                        //通信正常
                        break;
                    }
                }
                Thread.Sleep(30);

            }
            //通信戻り値返却
            return ReturnCode;
        }


        /// <summary>
        /// Returns true while the file cannot be opened with FileShare.None, which the polling loop
        /// treats as still being written. Once the file opens it returns false and inspects only
        /// the first line. A line containing Error sets lRet to -1, and when that line splits on
        /// single spaces into exactly two parts the second part is read as hex, so "Error 1A" gives
        /// 26.
        /// </summary>
        private bool CheckFileLocked(string sFilePath, ref long lRet)
        {
            bool bRet = true;
            try
            {
                //ファイルのオープン
                using (FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    bRet = false;
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        string temp = sr.ReadLine();
                        if (temp != null && temp.Trim().Contains("Error"))
                        {
                            lRet = -1;
                            //Error 1gの様な文字列
                            //スペースで分ける
                            string[] strLine = temp.Split(' ');
                            // The split uses the untrimmed line, so leading, trailing or doubled
                            // spaces give more than two parts and lRet stays -1.
                            if (strLine.Length == 2)
                            {
                                // A second part that is not valid hex throws; the catch below
                                // absorbs it, leaving bRet false and lRet at -1.
                                lRet = Convert.ToUInt32(strLine[1], 16);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Any nonzero lRet deletes the file. The caller passes the same variable on every
            // poll, so this includes a code set on an earlier call.
            if (lRet != 0)
            {
                File.Delete(sFilePath);
            }
            return bRet;
        }

        /// <summary>
        /// Reads every line instead of only the first. Each line is checked for Error, UserName,
        /// PassWord and Security independently, so one line can set more than one output. A keyword
        /// line that does not split into exactly two parts sets its string output to empty, and
        /// later lines overwrite values from earlier ones.
        /// </summary>
        private bool CheckFileLockedEx(string sFilePath, ref long lRet, ref string strDefName, ref string strDefPass, ref string strReProjectPass)
        {
            bool bRet = true;
            try
            {
                //ファイルのオープン
                using (FileStream fs = new FileStream(sFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    bRet = false;
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        while (sr.Peek() >= 0)
                        {
                            string temp = sr.ReadLine();
                            if (temp != null && temp.Trim().Contains("Error"))
                            {
                                lRet = -1;
                                //Error 1gの様な文字列
                                //スペースで分ける
                                string[] strLine = temp.Split(' ');
                                if (strLine.Length == 2)
                                {
                                    lRet = Convert.ToUInt32(strLine[1], 16);
                                }
                            }
                            if (temp != null && temp.Trim().Contains("UserName"))
                            {
                                strDefName = "";
                                //スペースで分ける
                                string[] strLine = temp.Split(' ');
                                if (strLine.Length == 2)
                                {
                                    strDefName = strLine[1];
                                }
                            }
                            if (temp != null && temp.Trim().Contains("PassWord"))
                            {
                                strDefPass = "";
                                //スペースで分ける
                                string[] strLine = temp.Split(' ');
                                if (strLine.Length == 2)
                                {
                                    strDefPass = strLine[1];
                                }
                            }
                            if (temp != null && temp.Trim().Contains("Security"))
                            {
                                strReProjectPass = "";
                                //スペースで分ける
                                string[] strLine = temp.Split(' ');
                                if (strLine.Length == 2)
                                {
                                    strReProjectPass = strLine[1];
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // As in CheckFileLocked, a nonzero code deletes the file after it is closed.
            if (lRet != 0)
            {
                File.Delete(sFilePath);
            }
            return bRet;
        }


        /// <summary>
        /// Copies the reference-unit settings of each entry flagged RefUnitFlg in the axis column's
        /// header Tag onto the entry of dect with the same ParameterId, ClassNo and ClassPos.
        /// Entries of dect without a flagged match stay unchanged, and the list object itself is
        /// never replaced.
        /// </summary>
        private void Copy_RefUnitInfo(UInt32 compornentId, ref List<ItemParameterEditValue> dect)
        {
            string strBindingName = _observableParameterModel.GetAxisBindingName(compornentId);
            // Returns with dect untouched when the grid has no column for this axis, or when the
            // column's Tag is not a list.
            if (FlexGridItem.ColumnHeaders.Columns.Contains(strBindingName) == false) { return; }

            List<ItemParameterEditValue> temp = FlexGridItem.ColumnHeaders.Columns[strBindingName].Tag as List<ItemParameterEditValue>;

            if (temp == null) { return; }

            foreach (var srcDat in temp.Where(x => x.RefUnitFlg == true))
            {
                ItemParameterEditValue ctrlVal = dect.FirstOrDefault(x => x.ParameterId == srcDat.ParameterId
                                                      && x.ClassNo == srcDat.ClassNo
                                                      && x.ClassPos == srcDat.ClassPos);
                if (ctrlVal != null)
                {
                    ctrlVal.RefUnitFlg = srcDat.RefUnitFlg;
                    ctrlVal.Unit_Conversion = srcDat.Unit_Conversion;
                    ctrlVal.UnitMultiplier_Conversion = srcDat.UnitMultiplier_Conversion;
                    ctrlVal.UnitName_Conversion = srcDat.UnitName_Conversion;
                    ctrlVal.Formula = srcDat.Formula;
                    ctrlVal.RefUnitBaseName = srcDat.RefUnitBaseName;
                }
            }
        }

        /// <summary>
        /// サーボフラッシュパラメータ書込メニュー処理
        /// </summary>
        private void Menu_Servo_Flash_Write()
        {
            UInt32 unCompornentId;
            bool retFnc = false;
            // Runs only when a header component can be resolved; otherwise the method just returns
            // focus to the grid.
            if (GetHeaderCompornentId(out unCompornentId) == true)
            {
                // When CheckNeedFlashData finds nothing to flash, only a warning is shown and
                // nothing is written.
                retFnc = CheckNeedFlashData(unCompornentId);
                if (!retFnc)
                {
                    //フラッシュ書込対象パラメータが存在しません
                    string MESSAGE_WARNING = _resourceService.GetResourceString(_resxName, "MB_ERR_NOTEXIST_FLASH_WRITE"); // リソースから取得
                    _msgboxService.ShowMsg(MESSAGE_WARNING, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                else
                {
                    //表データQ107
                    string strConfMsgSummary = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMETER_FLASH_WRITE_SUMMARY");

                    string strConfMsgSentence = _resourceService.GetResourceString(_resxName, "MB_CONF_PARAMETER_FLASH_WRITE");

                    // Cancel is the default button, so the flash write happens only on an explicit
                    // OK.
                    if (_msgboxService.ShowWarningMsg(strConfMsgSummary, strConfMsgSentence,
                        MessageBoxService.WarningType.OVER_WRITE, MessageBoxButtons.OKCancel, System.Windows.Forms.DialogResult.Cancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        // After flashing, every axis under the same parent that has a grid column
                        // is reloaded through SetAxisVal, and then the project is saved.
                        _observableParameterModel.FlashWriteParameter(unCompornentId);
                        
                        UInt32 parentCompnentId = _componentService.GetComponentParentID(unCompornentId);
                        UInt32[] arrSelectedAxisId = _componentService.GetComponentList(parentCompnentId).ToArray();
                        foreach (UInt32 uiSelectedAxisId in arrSelectedAxisId)
                        {
                            string strBindingName = _observableParameterModel.GetAxisBindingName(uiSelectedAxisId);
                            if (FlexGridItem.Columns.Contains(strBindingName) == false) { continue; }
                            SetAxisVal(FlexGridItem.Columns[strBindingName].Tag as List<ItemParameterEditValue>, uiSelectedAxisId);
                        }
                        Menu_Project_Save();
                    }
                }
            }
            FlexGridItem.Focus();
        }
        /// <summary>
        /// 現在のコントローラ値を取得
        /// </summary>
        /// <param name="compoId">軸コンポーネントID</param>
        /// <param name="listControllerVal">コントローラ値格納先</param>
        private void GetMPEControllerValue(UInt32 compoId ,ref List<ItemParameterEditValue> listControllerVal)
        {
            // Asks the controller to dump the axis's current values into a timestamped file, then
            // reads and deletes that file. On success listControllerVal holds the values read. On
            // any failure it holds a single placeholder entry carrying only compoId.
            long ret = 0;
            string usrFilePath = "";	// 生成ﾌｧｲﾙ名
            string sFileName = "";	// 生成ﾌｧｲﾙ名称
            FileInfo fi = null;
            listControllerVal = null;
            int nCirNo,  nStationNo;

            usrFilePath = _functionProject.GetTempMpeFolderPath();
            // With an empty folder path, sFileName stays empty and ret stays 0. Building a
            // FileInfo from an empty name then throws, and the catch below absorbs it, leaving the
            // placeholder.
            if (usrFilePath != "")
            {

                EvlavanServoAXIS_INFO axisInfo = _componentService.GetComponentAxisInfo(compoId);

                // For axis_no 0x0102 the name starts Controller_Para0103_, followed by the current
                // time as yyyyMMddHHmmss.
                sFileName = string.Format("{0}\\Controller_Para{1:X4}_{2}.usrs", usrFilePath, axisInfo.axis_no + 1, DateTime.Now.ToString("yyyyMMddHHmmss"));

                nCirNo = (axisInfo.axis_no >> 8) & 0xff;
                nStationNo = (axisInfo.axis_no & 0xff) + 1;

                // Waiting happens only when the request returns nonzero; a zero return goes
                // straight to the file checks. After waiting, ret holds the parsed error code,
                // where 0 means the file was readable.
                ret = _interprocComService.SendCtrlSaveValueReq(sFileName, nCirNo, nStationNo);

                if (ret != 0)
                {
                    //ファイル出力待ち
                    ret = WaitCtrlSaveValueFileExist(sFileName);
                }
            }

            try
            {
                fi = new System.IO.FileInfo(sFileName);
                // A nonzero ret here is an error code, so the file is deleted without being read.
                // The ReadOnly attribute is cleared first because deleting a read-only file
                // throws.
                if (ret != 0)
                {
                    //ﾌｧｲﾙが存在するなら読み取り専用属性を元に戻してから削除する
                    if (fi.Exists)
                    {
                        var attributes = fi.Attributes;
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            fi.Attributes = FileAttributes.Normal;
                        }
                        fi.Delete();
                    }
                }
                else if (false == fi.Exists || fi.Length <= 0)
                {
                    //ﾌｧｲﾙが存在しないか空なら削除処理へ
                    if (fi.Exists)
                    {
                        var attributes = fi.Attributes;
                        if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        {
                            fi.Attributes = FileAttributes.Normal;
                        }
                        fi.Delete();
                    }
                }
                else
                {
                    // Values are read only when compoId is a key of DictAxisInfo; otherwise
                    // listControllerVal stays null and the file is still deleted.
                    foreach (var dictDat in _observableParameterModel.DictAxisInfo)
                    {
                        if (compoId == dictDat.Key)
                        {
                            listControllerVal = new List<ItemParameterEditValue>();
                            _observableParameterModel.ReadCompareControllerParam(compoId, sFileName, ref listControllerVal);
                            break;
                        }
                    }
                   

                    //コントローラ情報読み込み後は、読み取り専用属性を元に戻してから削除
                    var attributes = fi.Attributes;
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        fi.Attributes = FileAttributes.Normal;
                    }
                    fi.Delete();
                }
            }
            catch { }

            // The fallback ensures callers never get null or an empty list from this method; the
            // placeholder's only set field is CompornentId.
            if (listControllerVal == null)
            {
                listControllerVal = new List<ItemParameterEditValue>();
                ItemParameterEditValue temp = new ItemParameterEditValue();
                temp.CompornentId = compoId;
                listControllerVal.Add(temp);
            }
        }


        /// <summary>
        /// Writes one display string per grid row into the controller slot chosen by
        /// GetAxisBindingIndex, iterating over a snapshot copy of DispData. Each row looks up its
        /// controller entry with a key that depends on the row kind. It shows "－" when nothing
        /// matches; otherwise GetDispVal(false, ...) formats the value with the current
        /// reference-unit and no-data settings.
        /// </summary>
        private void SetControllerVal(List<ItemParameterEditValue> controllerData, UInt32 icompornentId)
        {
            Int16 colInd = _observableParameterModel.GetAxisBindingIndex(icompornentId);

            foreach (var rowDat in DispData.ToList())
            {
                ItemParameterEditValue ctrlVal;
                String showVal = null;

                // Rows with ClassNo above 0 match a non-class controller entry that has ClassNo
                // above 0 and the same ClassPos; the ClassNo values themselves are not compared.
                if (rowDat.ClassNo > 0)
                {
                    ctrlVal = controllerData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.ClassNo > 0 && x.ClassFlg == false
                                                    && x.ClassPos == rowDat.ClassPos);

                    if (ctrlVal == null)
                    {
                        showVal = "－";
                    }
                    else
                    {
                        showVal = ctrlVal.GetDispVal(false, _RefUnitSelectedFlg, _Select_NoData);
                    }
                }
                else
                    if (rowDat.ClassFlg == true)
                {
                    // A class header row matches the class entry of the same parameter at ClassPos
                    // 0.
                    ctrlVal = controllerData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.ClassFlg == true && x.ClassPos == 0);
                    if (ctrlVal == null)
                    {
                        showVal = "－";
                    }
                    else
                    {
                        showVal = ctrlVal.GetDispVal(false, _RefUnitSelectedFlg, _Select_NoData);
                    }
                }
                else
                        if (rowDat.ClassFlg == true && rowDat.DecDataId > 0)
                {
                    ctrlVal = controllerData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.DecDataId == rowDat.DecDataId);
                    if (ctrlVal == null)
                    {
                        showVal = "－";
                    }
                    else
                    {
                        showVal = ctrlVal.GetDispVal(false, _RefUnitSelectedFlg, _Select_NoData);
                    }
                }
                else
                {
                    // Plain rows must also agree on BaseEditType and Unit, so an entry with the
                    // same ParameterId but a different unit does not match.
                    ctrlVal = controllerData.Find(x => x.ParameterId == rowDat.ParameterId
                                                    && x.ClassFlg == false
                                                    && x.BaseEditType == rowDat.BaseEditType
                                                    && x.Unit == rowDat.Unit);

                    if (ctrlVal == null)
                    {
                        showVal = "－";
                    }
                    else
                    {
                        showVal = ctrlVal.GetDispVal(false, _RefUnitSelectedFlg, _Select_NoData);
                    }
                }

                rowDat.SetControllerValue(colInd, showVal);
            }
            FlexGridItem.Invalidate();
        }

        private void rbCtrlValSelected(bool? bSelectFlg)
        {
            // A null radio-button value is ignored; otherwise only _CtrlValSelectedFlg is stored,
            // and no column visibility changes here.
            if (!bSelectFlg.HasValue) { return; }

            _CtrlValSelectedFlg = bSelectFlg.Value;


            C1FlexGrid filterGrid = this.FlexGridItem;
            if (filterGrid != null)
            {
                int iGridRowCount = filterGrid.Rows.Count;
            }
        }

        private void rbServoValSelected(bool? bSelectFlg)
        {
            // Stores _ServoValSelectedFlg the same way, without changing the grid.
            if (!bSelectFlg.HasValue) { return; }

            _ServoValSelectedFlg = bSelectFlg.Value;


            C1FlexGrid filterGrid = this.FlexGridItem;
            if (filterGrid != null)
            {
                int iGridRowCount = filterGrid.Rows.Count;
            }
        }

        private void rbBothValSelected(bool? bSelectFlg)
        {
            // Stores _BothValSelectedFlg the same way, without changing the grid.
            if (!bSelectFlg.HasValue) { return; }

            _BothValSelectedFlg = bSelectFlg.Value;


            C1FlexGrid filterGrid = this.FlexGridItem;
            if (filterGrid != null)
            {
                int iGridRowCount = filterGrid.Rows.Count;
            }
        }

        /// <summary>
        /// Switches among three offline column views: 0 shows every non-fixed column, 1 hides
        /// columns whose name contains Controller, and 2 hides columns whose name contains Axis. A
        /// non-null value is stored in _ValSelectedFlg, but visibility changes only when the grid
        /// has rows and the application is in Offline mode.
        /// </summary>
        private void rbValSelected(int? bSelectFlg)
        {
            if (!bSelectFlg.HasValue) { return; }

            _ValSelectedFlg = bSelectFlg.Value;


            C1FlexGrid filterGrid = this.FlexGridItem;
            if (filterGrid != null)
            {
                int iGridRowCount = filterGrid.Rows.Count;

                if (iGridRowCount > 0)
                {
                    if (_interprocComService.AppExecMode != AppExecMode.Offline)
                    {
                        return;
                    }

                    //オフライン
                    if(_CompareFlg == 0)
                    {//隣接軸表示中
                        // Columns below index _fixColBindNm.Length are treated as the fixed
                        // columns and are never touched, which relies on them coming first in the
                        // column order.
                        for (int iCol = _fixColBindNm.Length; iCol < filterGrid.Columns.Count; iCol++)
                        {
                            switch (bSelectFlg)
                            {
                                case 0:
                                    // _CtrlValSelectedFlg is false only in mode 1, where
                                    // controller columns are hidden. It is assigned per column, so
                                    // with no non-fixed columns it keeps its old value.
                                    _CtrlValSelectedFlg = true;
                                    filterGrid.Columns[iCol].Visible = true;
                                    break;
                                case 1:
                                    _CtrlValSelectedFlg = false;
                                    filterGrid.Columns[iCol].Visible = true;
                                    if (filterGrid.Columns[iCol].ColumnName.IndexOf("Controller") > -1)
                                    {
                                        filterGrid.Columns[iCol].Visible = false;
                                    }
                                    break;
                                case 2:
                                    _CtrlValSelectedFlg = true;
                                    filterGrid.Columns[iCol].Visible = true;
                                    if (filterGrid.Columns[iCol].ColumnName.IndexOf("Axis") > -1)
                                    {
                                        filterGrid.Columns[iCol].Visible = false;
                                    }
                                    break;
                            }
                        }

                    }
                    else
                    {//比較軸表示中

                        //参照軸Bind名を軸Compornentid単位で取得
                        List<UInt32> lstCompornentId = new List<UInt32>();
                        // In compare mode only columns of axes that are already visible are
                        // switched. Component ids come from visible non-fixed columns whose names
                        // GetAxisCompornentId can resolve, each added once.
                        foreach (C1.WPF.FlexGrid.Column uiforTgtCol in filterGrid.Columns.Where(x => x.Visible == true))
                        {
                            UInt32 uiTgtCompornent = 0;
                            if (Array.IndexOf(_fixColBindNm, uiforTgtCol.ColumnName) <= -1 
                                && _observableParameterModel.GetAxisCompornentId(uiforTgtCol.ColumnName, out uiTgtCompornent) == true)
                            {
                                if (lstCompornentId.Count == 0 || lstCompornentId.Exists(x => x == uiTgtCompornent) == false)
                                {//同一の参照軸Compornentを参照する軸の表示列が複数ある可能性があるので
                                    lstCompornentId.Add(uiTgtCompornent);
                                }
                            }
                        }

                        // With no resolvable visible axis column nothing changes, and the
                        // copy-checkbox update and cursor move below are skipped as well.
                        if(lstCompornentId.Count == 0) { return; }

                        for (int iCol = _fixColBindNm.Length; iCol < filterGrid.Columns.Count; iCol++)
                        {
                            UInt32 uiColCompId = 0;

                            // Columns whose header component cannot be resolved, or which belong
                            // to other components, keep their current visibility.
                            if (GetHeaderCompornentId(iCol, out uiColCompId) == true)
                                if (lstCompornentId.Exists(x => x == uiColCompId))
                                {
                                    switch (bSelectFlg)
                                    {
                                        case 0:
                                            _CtrlValSelectedFlg = true;
                                            filterGrid.Columns[iCol].Visible = true;
                                            break;
                                        case 1:
                                            _CtrlValSelectedFlg = false;
                                            filterGrid.Columns[iCol].Visible = true;
                                            if (filterGrid.Columns[iCol].ColumnName.IndexOf("Controller") > -1)
                                            {
                                                filterGrid.Columns[iCol].Visible = false;
                                            }
                                            break;
                                        case 2:
                                            _CtrlValSelectedFlg = true;
                                            filterGrid.Columns[iCol].Visible = true;
                                            if (filterGrid.Columns[iCol].ColumnName.IndexOf("Axis") > -1)
                                            {
                                                filterGrid.Columns[iCol].Visible = false;
                                            }
                                            break;
                                    }
                                }
                        }
                    }


                    // In compare mode, mode 2 hides the axis columns, and the copy checkboxes and
                    // the parameter copy menu are disabled; modes 0 and 1 enable both. This
                    // happens only when _gridCell exists.
                    if (_CompareFlg != 0)
                    {
                        if (_gridCell != null)
                        {
                            if (bSelectFlg == 2)
                            {
                                _gridCell.CopyCheckBoxDispFlg = false;
                                MenuEnabled.ParamCopy = false;
                            }
                            else
                            {
                                _gridCell.CopyCheckBoxDispFlg = true;
                                MenuEnabled.ParamCopy = true;
                            }
                        }
                    }

                    //iColの表示中１列目にカーソルを移動。位置がズレるので。
                    SelectVisibleFirstCell();
                }
            }
        }
        #region "非公開関数"


        /// <summary>
        /// コントローラ値比較
        /// </summary>
        /// <param name="compoId">軸コンポーネントＩＤ</param>
        /// <param name="paramId">パラメータＩＤ</param>
        private void CompareCtrlVal(UInt32 compoId, Int64? paramId = null)
        {
            // Marks each controller entry as equal or not to the axis entry with the same
            // ParameterId, ClassNo and ClassPos, comparing AxisVal with ==. Both the controller
            // column and the axis column for compoId must be in the grid with list Tags, otherwise
            // nothing is marked. When paramId is given, only entries of that parameter are
            // compared. Entries without an axis counterpart keep their previous
            // CtrlValCompEqualFlg.
            C1FlexGrid filterGrid = this.FlexGridItem;

            if (filterGrid == null || filterGrid.Columns.Count <= 0)
            {
                return;
            }

            List<ItemParameterEditValue> ctrlValData = null;
            List<ItemParameterEditValue> axisValData = null;
            string strCtrlBindingName = _observableParameterModel.GetControllerBindingName(compoId);
            string strAxisBindingName = _observableParameterModel.GetAxisBindingName(compoId);

            //当該実軸を表示していない場合
            if (!filterGrid.Columns.Contains(strCtrlBindingName)
                || !filterGrid.Columns.Contains(strAxisBindingName))
            {
                return;
            }

            ctrlValData = filterGrid.Columns[strCtrlBindingName].Tag as List<ItemParameterEditValue>;
            axisValData = filterGrid.Columns[strAxisBindingName].Tag as List<ItemParameterEditValue>;

            if (ctrlValData == null || axisValData == null)
            {
                return;
            }

            foreach (var ctrlVal in ctrlValData)
            {
                if (paramId != null)
                {
                    if (ctrlVal.ParameterId != paramId.Value)
                    {
                        continue;
                    }
                }

                ItemParameterEditValue axisVal = axisValData.FirstOrDefault(x => x.ParameterId == ctrlVal.ParameterId
                                                   && x.ClassNo == ctrlVal.ClassNo
                                                   && x.ClassPos == ctrlVal.ClassPos);
                if (axisVal != null)
                {
                    if (ctrlVal.AxisVal == axisVal.AxisVal)
                    {
                        ctrlVal.CtrlValCompEqualFlg = true;
                    }
                    else
                    {
                        ctrlVal.CtrlValCompEqualFlg = false;
                    }
                }
            }
        }





        #endregion
    }
}

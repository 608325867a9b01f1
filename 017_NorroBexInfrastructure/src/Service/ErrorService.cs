/*
 * Keeps an in-memory, append-ordered list of error records, each holding a code, display text and
 * the set of component IDs that raised it. SetError and its wrappers either merge a component ID
 * into the newest record when the code matches, or append a new record whose display text
 * GetErrorInfo reads from ErrorInfo.xml. SetErrorException builds the text from the exception
 * instead. GetLastError and the DeleteLatest/DeleteAll pairs read and prune the list newest-first,
 * with the root component ID acting as a wildcard that removes whole records. ShowError and
 * ShowCommStatusError pass a record's text and IDs to the message box service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using ComponentAccessId = NorroBex.Infrastructure.Interfaces.ComponentAccessId;

namespace NorroBex.Infrastructure.Service
{
    /// <summary>
    /// エラー管理
    /// </summary>
    public class ErrorService : IErrorService
    {
        /// <summary>
        /// エラー情報記録リスト
        /// </summary>
        private List<ErrorResult> _errorList;

        /// <summary>
        /// FunctionServoInterface
        /// </summary>
        private IFunctionServo _functionServo;

        /// <summary>
        /// リソースサービス
        /// </summary>
        private IResourceService _resourceService;

        /// <summary>
        /// コンポーネントサービス
        /// </summary>
        private IComponentService _componentService;

        /// <summary>
        /// メッセージボックスサービス
        /// </summary>
        private IMessageBoxService _messageBoxService;

        /// <summary>
        /// アプリ情報サービス
        /// </summary>
        private IApplicationInfoService _applicationInfoService;

        /// <summary>
        /// システム不安定エラー発生中フラグ
        /// </summary>
        public static bool SystemInstabilityErrorFlg;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ErrorService(Microsoft.Practices.Unity.IUnityContainer container)
        {
            // error list
            _errorList = new List<ErrorResult>();

            // サービスクラスの参照取得
            _functionServo = container.Resolve<IFunctionServo>();
            // Each service must already be registered in the container; Resolve is called once
            // here and the references are kept for the life of this instance.
            _resourceService = container.Resolve<IResourceService>();
            _componentService = container.Resolve<IComponentService>();
            _messageBoxService = container.Resolve<IMessageBoxService>();
            _applicationInfoService = container.Resolve<IApplicationInfoService>();

            // The flag is static, so it is shared by every ErrorService instance and by any code
            // that reads it through the class; creating a new instance clears it.
            SystemInstabilityErrorFlg = false;
        }

        /// <summary>
        /// 最終発生エラー情報取得
        /// </summary>
        public ErrorResult GetLastError()
        {
            ErrorResult result;

            // With an empty list a fresh ErrorResult tagged only with the root ID is returned
            // instead of null, so callers can read Code and Ids without a null check; that record
            // is not added to the list.
            if (_errorList.Count >= 1)
            {
                // The newest record is the last element, because every new record is appended.
                result = _errorList[_errorList.Count - 1];
            }
            else
            {
                result = new ErrorResult();
                result.Ids.Add(Convert.ToUInt32(ComponentAccessId.RootID));
            }

            return result;
        }

        /// <summary>
        /// 最終発生エラー情報取得
        /// </summary>
        public uint GetLastError(uint id)
        {
            ErrorResult detail;
            uint error = 0;

            // Walks from newest to oldest and stops at the first record naming this ID, so the
            // code returned is the most recent error this component took part in; 0 means no
            // record contains the ID.
            for (int i = _errorList.Count; i > 0; i--)
            {
                detail = _errorList[i - 1];
                if (detail.Ids.Contains(id) == true)
                {
                    error = detail.Code;
                    break;
                }
            }

            return error;
        }

        /// <summary>
        /// エラー情報登録
        /// </summary>
        public void SetError(uint code)
        {
            // Errors with no specific component are filed under the root ID.
            SetError(Convert.ToUInt32(ComponentAccessId.RootID), code);
        }

        /// <summary>
        /// Exception Error情報登録
        /// </summary>
        public void SetErrorException(Exception exception)
        {
            ErrorResult errorResult;
            // As in SetError, only the newest record is compared: a different code appends a new
            // record, and an equal code only adds the root ID to it.
            if (_errorList.Count >= 1)
            {
                errorResult = _errorList[_errorList.Count - 1];

                // Code is stored as uint while HResult is int; casting back to int lets negative
                // HResults match, e.g. 0x80004005 stored as uint equals HResult -2147467259.
                if ((int)errorResult.Code != exception.HResult)
                {
                    // Errorコードが違う場合
                    // errorResultの上書きを行う。
                    errorResult = new ErrorResult();
                    // The text comes from the exception message and a fixed resource description,
                    // not from ErrorInfo.xml, and Measure is not assigned here.
                    errorResult.Code = (uint)exception.HResult;
                    errorResult.ErrorInfo.Code = errorResult.Code;
                    errorResult.ErrorInfo.Description = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "SystemErrorDescription");
                    errorResult.ErrorInfo.Cause = exception.Message;
                    errorResult.ErrorInfo.Button = System.Windows.MessageBoxButton.OK;
                    errorResult.ErrorInfo.Image = System.Windows.MessageBoxImage.Exclamation;
                    errorResult.Ids.Add(Convert.ToUInt32(ComponentAccessId.RootID));
                    _errorList.Add(errorResult);
                }
                else if(!errorResult.Ids.Contains(Convert.ToUInt32(ComponentAccessId.RootID)) == true) {
                    errorResult.Ids.Add(Convert.ToUInt32(ComponentAccessId.RootID));
                }
            }
            else
            {
                errorResult = new ErrorResult();
                errorResult.Code = (uint)exception.HResult;
                errorResult.ErrorInfo.Code = errorResult.Code;
                errorResult.ErrorInfo.Description = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "SystemErrorDescription");
                errorResult.ErrorInfo.Cause = exception.Message;
                errorResult.ErrorInfo.Button = System.Windows.MessageBoxButton.OK;
                errorResult.ErrorInfo.Image = System.Windows.MessageBoxImage.Exclamation;
                errorResult.Ids.Add(Convert.ToUInt32(ComponentAccessId.RootID));
                _errorList.Add(errorResult);
            }
        }

        /// <summary>
        /// 通信状態エラー情報登録
        /// </summary>
        public void SetCommStatusError(uint id, ExcutiveStatus status)
        {
            uint error = 0;

            // The status value is added to a fixed base, e.g. a status with numeric value 3 yields
            // 0x31000003, which GetErrorInfo then looks up as "31000003".
            error = 0x31000000 + (uint)status;

            SetError(id, error);
        }

        /// <summary>
        /// エラー情報登録
        /// </summary>
        public void SetError(uint id, uint code)
        {
            ErrorResult errorResult;
            // Deduplication looks only at the newest record. Example: list [code 1 {5}];
            // SetError(7, 1) makes it {5, 7}; SetError(7, 2) appends [code 2 {7}]; a later
            // SetError(5, 1) appends another code 1 record because the newest is now code 2.
            if (_errorList.Count >= 1)
            {
                errorResult = _errorList[_errorList.Count - 1];

                if (errorResult.Code != code)
                {
                    // Errorコードが違う場合
                    // errorResultの上書きを行う。
                    errorResult = new ErrorResult();
                    errorResult.Code = code;
                    // GetErrorInfo reads the XML file for every new record; a repeat of the newest
                    // code skips that lookup.
                    errorResult.ErrorInfo = GetErrorInfo(code);
                    errorResult.Ids.Add(id);
                    _errorList.Add(errorResult);
                }
                else
                {
                    // Errorコードが同じ場合
                    // Errorに起因するCompoentAccessIdが登録されているかを確認。
                    if (errorResult.Ids.Contains(id) != true)
                    {
                        // The Contains check keeps each component at most once per record, so a
                        // single Remove in DeleteLatest or DeleteAll clears it.
                        errorResult.Ids.Add(id);
                    }
                }
            }
            else
            {
                errorResult = new ErrorResult();
                errorResult.Code = code;
                errorResult.ErrorInfo = GetErrorInfo(code);
                errorResult.Ids.Add(id);
                _errorList.Add(errorResult);
            }
        }

        /// <summary>
        /// ひとつ前のエラー解除
        /// </summary>
        public void DeleteLatest()
        {
            // With the root ID, the overload below drops the newest record outright, whatever IDs
            // it holds.
            DeleteLatest(Convert.ToUInt32(ComponentAccessId.RootID));
        }

        /// <summary>
        /// ひとつ前のエラー解除
        /// </summary>
        public void DeleteLatest(uint id)
        {
            ErrorResult detail;
            // Searches newest to oldest; on an empty list nothing happens.
            for (int i = _errorList.Count; i > 0; i--)
            {
                // The root ID removes the last record on the first pass and stops, even if other
                // components are still attached to it.
                if (id == Convert.ToUInt32(ComponentAccessId.RootID))
                {
                    _errorList.RemoveAt(i - 1);
                    break;
                }
                else
                {
                    detail = _errorList[i - 1];
                    if (detail.Ids.Contains(id) == true)
                    {
                        // Only this component's claim is withdrawn; the record stays while other
                        // IDs remain and is removed once its Ids become empty. Only the newest
                        // matching record is touched.
                        detail.Ids.Remove(id);
                        if (detail.Ids.Count == 0)
                        {
                            _errorList.RemoveAt(i - 1);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// エラー情報を全解除
        /// </summary>
        public void DeleteAll()
        {
            DeleteAll(Convert.ToUInt32(ComponentAccessId.RootID));
        }

        /// <summary>
        /// エラー情報を全解除
        /// </summary>
        public void DeleteAll(uint id)
        {
            ErrorResult detail;

            // Iterating backwards keeps the indexes still to visit valid while RemoveAt shifts
            // later elements.
            for (int i = _errorList.Count; i > 0; i--)
            {
                if (id == Convert.ToUInt32(ComponentAccessId.RootID))
                {
                    // CompoentAccessIdがrootの時は全件削除を行う。
                    _errorList.RemoveAt(i - 1);
                }
                else
                {
                    // For a specific ID every record is visited, the ID is removed from each that
                    // holds it, and records left with no IDs are dropped; other components'
                    // records survive.
                    detail = _errorList[i - 1];
                    if (detail.Ids.Contains(id) == true)
                    {
                        detail.Ids.Remove(id);
                        if (detail.Ids.Count == 0)
                        {
                            _errorList.RemoveAt(i - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// エラーコードからメッセージを作成
        /// </summary>
        public ErrorInfo GetErrorInfo(uint code)
        {
            ErrorInfo result = new ErrorInfo();
            XDocument xdoc;

            // The file is loaded again on each call, so edits to it take effect on the next
            // lookup; a missing or malformed file makes XDocument.Load throw.
            xdoc = XDocument.Load(_applicationInfoService.GetDataFolderPath() + "\\ErrorInfo\\ErrorInfo.xml");
            if (xdoc == null)
            {
                return result;
            }

            var info = from item in xdoc.Element("Root").Element("CodeInfo").Elements("Info")
                       select item;

            XElement xElement = null;
            // There is no break, so if several Info elements share a code the last one wins. Codes
            // are matched as eight upper-case hex digits, e.g. 255 becomes "000000FF", so the XML
            // must use that exact form.
            foreach (XElement element in info)
            {
                // xmlの内容を比べて一致するものを探す。
                if (element.Attribute("Code").Value == string.Format("{0:X8}", code))
                {
                    xElement = element;
                }
            }

            // An unknown code still yields a usable message: the generic resource description,
            // empty cause and measure, an OK button and an exclamation icon.
            if (xElement == null)
            {
                result.Code = code;
                result.Description = _resourceService.GetResourceString("NorroBex.Infrastructure.Properties.Resources", "SystemErrorDescription");
                result.Cause = "";
                result.Measure = "";
                result.Button = System.Windows.MessageBoxButton.OK;
                result.Image = System.Windows.MessageBoxImage.Exclamation;
            }
            else
            {
                result.Code = code;
                result.Description = xElement.Attribute("DescriptionString").Value;
                result.Cause = xElement.Attribute("CauseString").Value;
                result.Measure = xElement.Attribute("MeasureString").Value;
                // An empty Button attribute leaves Button at ErrorInfo's own value; Image has no
                // such guard and must hold a MessageBoxImage name, and every attribute read here
                // must exist or .Value throws.
                if (!string.IsNullOrEmpty(xElement.Attribute("Button").Value))
                {
                    result.Button = (MessageBoxButton)Enum.Parse(typeof(MessageBoxButton), xElement.Attribute("Button").Value);

                }
                result.Image = (MessageBoxImage)Enum.Parse(typeof(MessageBoxImage), xElement.Attribute("Image").Value);
            }

            return result;
        }

        /// <summary>
        /// エラー表示
        /// </summary>
        public void ShowError(ErrorResult result)
        {
            ErrorInfo info = result.ErrorInfo;
            // While a message box is already up the error is neither shown nor queued; it stays in
            // the list.
            if (_messageBoxService.Busy == false)
            {
                _messageBoxService.ShowErrorMsg(info, result.Ids);
            }
        }

        /// <summary>
        /// 通信状態エラー表示
        /// </summary>
        public void ShowCommStatusError(ExcutiveStatus status, ErrorResult result)
        {
            uint error = 0;

            // Unlike ShowError, this rebuilds the text from the status code instead of using
            // result.ErrorInfo and ignores Busy; result supplies only the component IDs.
            error = 0x31000000 + (uint)status;

            ErrorInfo info = GetErrorInfo(error);
            _messageBoxService.ShowErrorMsg(info, result.Ids);
        }

        /// <summary>
        /// エラー表示MessageBoxがメッセージ表示後にタイトルをはじめの表示に戻す。
        /// </summary>
        public void ReSetMessageBoxTitle()
        {
            _messageBoxService.ReSetTitle();
        }
    }
}

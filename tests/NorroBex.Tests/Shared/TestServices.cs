using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Tests
{
    /// <summary>The progress window's steps as the work reports them (the window itself is WPF).</summary>
    internal class Progress : IProgressWindowService
    {
        public int ParamMax;
        public readonly List<string> Names = new List<string>();
        public void CreateProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false) { }
        public void ChangeTypeProgressWindow(ProgressType type, string sProcessMessage = "", bool bAxisVisible = false, bool bParamVisible = false, bool bCancelVisible = false) { }
        public void ChangeProcessMessage(string sProcessMessage) { }
        public void SetMaxCount(int servoMaxCount, int axisMaxCount, int paramMaxCount = 1) { }
        public void SetAxisMaxCount(int axisMaxCount) { }
        /// <summary>
        /// Only the latest maximum is kept, because each call replaces the one before.
        /// </summary>
        public void SetParamMaxCount(int paramMaxCount) { ParamMax = paramMaxCount; }
        public void StartServoID(uint servoId) { }
        public void StartAxisID(uint compornentId) { }
        /// <summary>
        /// Names are appended in call order, duplicates included, so a test can check both which
        /// parameters were processed and in what order.
        /// </summary>
        public void StartParamName(string paramNm) { Names.Add(paramNm); }
        public void ServoCountUp() { }
        public void AxisCountUp() { }
        public void ParamCountUp() { }
        public void ParamCountUpValue(int upValue) { }
        public void ParamCountValue(int nowValue) { }
        public void ShowProgressWindow() { }
        public void CloseProgressWindow(int imode = 1) { }
        public EventHandler<CancelTypeArgs> CancelProgressHandler { get; set; }
        /// <summary>
        /// None stands for no answer at all.
        /// </summary>
        public DialogResult ShowMsg(string msg, string title, MessageBoxButtons btn, MessageBoxIcon icon, MessageBoxDefaultButton defaultBtn) { return DialogResult.None; }
    }

    /// <summary>The errors handed on, as (id, code); showing them is WPF.</summary>
    internal class Errors : List<KeyValuePair<uint, uint>>, IErrorService
    {
        public ErrorResult GetLastError() { return null; }
        /// <summary>
        /// FindLast yields the default pair when no entry has this id, so an id without errors
        /// reads as 0. With several entries for the id, the one added last wins.
        /// </summary>
        public uint GetLastError(uint id) { return FindLast(e => e.Key == id).Value; }
        /// <summary>
        /// An error without an id is filed under uint.MaxValue.
        /// </summary>
        public void SetError(uint code) { SetError(uint.MaxValue, code); }
        public void SetError(uint id, uint code) { Add(new KeyValuePair<uint, uint>(id, code)); }
        public void SetErrorException(Exception exception) { SetError((uint)exception.HResult); }
        public void SetCommStatusError(uint id, ExcutiveStatus status) { SetError(id, 0x31000000u + (uint)status); }
        /// <summary>
        /// The delete methods do nothing, so every error handed on stays in the list for the test
        /// to inspect.
        /// </summary>
        public void DeleteLatest() { }
        public void DeleteLatest(uint id) { }
        public void DeleteAll() { }
        public void DeleteAll(uint id) { }
        public ErrorInfo GetErrorInfo(uint code) { return null; }
        public void ShowError(ErrorResult result) { }
        public void ShowCommStatusError(ExcutiveStatus status, ErrorResult result) { }
        public void ReSetMessageBoxTitle() { }
    }

    /// <summary>The strings by their keys, or from the given part's resources (the localizing lookup is WPF).</summary>
    internal class Texts : IResourceService
    {
        private readonly ResourceManager _strings;

        public Texts(ResourceManager strings = null)
        {
            _strings = strings;
        }

        public List<CultureInfo> GetSupportCultureInfo() { return new List<CultureInfo>(); }
        /// <summary>
        /// The invariant culture keeps formatting the same on every machine the tests run on.
        /// </summary>
        public CultureInfo GetSelectCultureInfo() { return CultureInfo.InvariantCulture; }
        public void ChangeUICulture(string culture, bool autoReflection) { }
        /// <summary>
        /// Without a ResourceManager, each key is answered with itself. With one, resxName is
        /// ignored and the key is looked up in that manager alone, which returns null for a missing
        /// key.
        /// </summary>
        public string GetResourceString(string resxName, string key) { return _strings == null ? key : _strings.GetString(key); }
        public Icon GetResourceIcon(string resxName, string key) { return null; }
        public Bitmap GetResourceBitmap(string resxName, string key) { return null; }
        public string GetCultureFolderName() { return string.Empty; }
        public int GetSelectLanguage() { return 0; }
        public void SetSelectLanguage(int lcid) { }
    }
}

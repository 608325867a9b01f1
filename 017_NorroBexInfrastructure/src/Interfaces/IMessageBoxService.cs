/*
 * Declares the dialog contract: plain Windows Forms message boxes, warning boxes graded by
 * WarningType, error lists, safety and danger notices, and a list of updated parameters. Every
 * method whose name contains Show returns a DialogResult except ShowErrorMsg, which returns
 * nothing. WarningType resolves through the using static import of MessageBoxService.
 * HorizontalAlignment is written fully qualified because System.Windows and System.Windows.Forms,
 * both imported here, each define that name. The safety variants take a bool by ref, so the
 * implementation can write back into the caller's flag.
 */
using NorroBex.Infrastructure.ViewModels;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;
using static NorroBex.Infrastructure.Service.MessageBoxService;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace NorroBex.Infrastructure.Interfaces {
    /// <summary>
    /// ShowDangerMsg alone defaults defaultResult to OK and type to Danger; the warning and safety
    /// variants default to None and Caution.
    /// </summary>
    public interface IMessageBoxService
    {
        bool Busy { get; set; }
        /// <summary>
        /// The icon defaults to None and the default button to Button1, so only the text and the
        /// buttons are required.
        /// </summary>
        DialogResult ShowMsg(string msg, MessageBoxButtons btn, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1);
        /// <summary>
        /// Takes summary and msg as separate strings, unlike ShowMsg's single text, and by default
        /// shows OK only with no preset result.
        /// </summary>
        DialogResult ShowWarningMsg(string summary, string msg, WarningType type = WarningType.Caution, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None);
        /// <summary>
        /// Takes an ErrorInfo plus a list of uint codes and returns nothing, so callers cannot
        /// branch on the user's response.
        /// </summary>
        void ShowErrorMsg(ErrorInfo info,List<uint> list);
        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        void ReSetTitle();
        /// <summary>
        /// 安全通知専用表示
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="msg"></param>
        /// <param name="SafetyTarget"></param>
        /// <param name="btn"></param>
        /// <param name="defaultResult"></param>
        /// <returns></returns>
        DialogResult SafetyShowMsg(string summary, string msg, ref bool SafetyTarget, MessageBoxIcon type, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None);
        /// <summary>
        /// 安全通知注意時専用表示
        /// </summary>
        /// <param name="summary"></param>
        /// <param name="msg"></param>
        /// <param name="SafetyTarget"></param>
        /// <param name="type"></param>
        /// <param name="btn"></param>
        /// <param name="defaultResult"></param>
        /// <returns></returns>
        DialogResult SafetyShowWarningMsg(string summary, string msg, ref bool SafetyTarget, WarningType type = WarningType.Caution, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None);
        /// <summary>
        /// asmx安全通知専用表示
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        DialogResult AsmxSafetyShowMsg(string msg);
        /// <summary>
        /// 危険通知専用表示
        /// </summary>
        /// <param name="sDangerDesc"></param>
        /// <param name="bSafetyTitleDisp"></param>
        /// <param name="listSafety"></param>
        /// <param name="bAjustMentTitleDisp"></param>
        /// <param name="listAjustMent"></param>
        /// <param name="btn"></param>
        /// <param name="defaultResult"></param>
        /// <param name="buttonAlignment"></param>
        /// <param name="sDangerDescNote"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        DialogResult ShowDangerMsg(string sDangerDesc, bool bSafetyTitleDisp = false, List<SAFETY_NOTES> listSafety = null,
                                                       bool bAjustMentTitleDisp = false, List<ADJUSTMEN_NOTES> listAjustMent = null,
                                                       bool bOtherTitleDisp = false, List<OTHER_NOTES> listOther = null,
                                                       string sSampleNote = "",
                                                       MessageBoxButtons btn = MessageBoxButtons.OK,
                                                       DialogResult defaultResult = DialogResult.OK,
                                                       System.Windows.HorizontalAlignment buttonAlignment = System.Windows.HorizontalAlignment.Right,
                                                       string sDangerDescNote = "", WarningType type = WarningType.Danger);
        /// <summary>
        /// Adds an isError flag and a list of ParameterListItem to the summary/message pair; the
        /// button and result defaults are the same as ShowWarningMsg.
        /// </summary>
        DialogResult ShowUpdatedParameterMsg(string summary, string msg, bool isError, List<ParameterListItem> dataList, MessageBoxButtons btn = MessageBoxButtons.OK, DialogResult defaultResult = DialogResult.None);
    }
}

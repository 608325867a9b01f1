namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// Yes/No dialog asking whether to save the container file.
    /// </summary>
    internal interface IConfirmationSaveContainerFileViewModel
    {
        /// <summary>
        /// ダイアログの選択結果か
        /// true　　：　　Yesを押した
        /// false　　：　　Noを押した
        /// </summary>
        bool DialogResult { get; set; }
    }
}

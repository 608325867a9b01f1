namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// 編集ファイル情報表示画面 ビューモデル
    /// </summary>
    internal interface IContainerFileInfomationViewModel
    {
    }
}

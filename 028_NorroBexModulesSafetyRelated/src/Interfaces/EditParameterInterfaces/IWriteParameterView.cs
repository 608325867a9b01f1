namespace NorroBex.Modules.SafetyRelated.Interfaces.EditParameterInterfaces
{
    /// <summary>
    /// 書き込み者入力画面
    /// </summary>
    public interface IWriteParameterView
    {
    }
}

using System;

namespace NorroBex.Modules.SystemTuning.Interfaces
{
    /// <summary>
    /// 軸選択ダイアログの子画面
    /// </summary>
    public interface IAxisSelectionSubView : IDisposable
    {
    }
}

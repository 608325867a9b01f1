using System;

namespace NorroBex.Modules.CDOMonitor.Interface
{
    /// <summary>
    /// CDOMonitor画面のViewModelインターフェース
    /// ビューが保持し、閉じる際に破棄する
    /// </summary>
    public interface ICDOMonitorViewModel : IDisposable
    {
    }
}

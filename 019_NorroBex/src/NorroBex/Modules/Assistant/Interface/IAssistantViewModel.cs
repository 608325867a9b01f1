using System;

namespace NorroBex.Modules.Assistant.Interface
{
    /// <summary>
    /// アシスト画面のビューモデル
    /// </summary>
    public interface IAssistantViewModel : IDisposable
    {
    }

    /// <summary>
    /// マニュアル画面のビューモデル
    /// </summary>
    public interface IAssistantManualViewModel : IDisposable
    {
    }
}

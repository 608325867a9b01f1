using System;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.Parameter.Interface
{
    /// <summary>
    /// パラメータ画面（編集・ビューア）のビューモデル
    /// ビューが保持し、閉じる際に破棄する
    /// </summary>
    public interface IParameterViewModel : ICloseService, IDisposable
    {
    }

    /// <summary>
    /// パラメータファイルビューアのビューモデル
    /// </summary>
    public interface IParameterViewerViewModel
    {
    }
}

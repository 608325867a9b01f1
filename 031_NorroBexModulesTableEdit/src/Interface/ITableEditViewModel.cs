using System;
using NorroBex.Infrastructure.Interfaces;

namespace NorroBex.Modules.TableEdit.Interface
{
    /// <summary>
    /// テーブル編集画面（編集・ビューア）のビューモデル
    /// ビューが保持し、閉じる際に破棄する
    /// </summary>
    public interface ITableEditViewModel : ICloseService, IDisposable
    {
    }

    /// <summary>
    /// テーブルファイルビューアのビューモデル
    /// </summary>
    public interface ITableEditViewerViewModel
    {
    }
}

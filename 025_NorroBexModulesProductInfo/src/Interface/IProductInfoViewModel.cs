using System;

namespace NorroBex.Modules.ProductInfo.Interface
{
    /// <summary>
    /// 製品情報Viewモデルのインターフェイス
    /// </summary>
    public interface IProductInfoViewModel : IDisposable
    {
    }
}

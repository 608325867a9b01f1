namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// SigmaWinのView実装に必要なMethodを定義する
    /// </summary>
    public interface ISwView
    {
        /// <summary>
        /// Viewのタイトルバーに表示する名称
        /// </summary>
        string Title { get; }

        /// <summary>
        /// Viewの高さ
        /// </summary>
        double Height { get; }

        /// <summary>
        /// Viewの幅
        /// </summary>
        double Width { get; }

        /// <summary>
        /// Viewのドッキング位置
        /// </summary>
        string DockPosition { get; }

        /// <summary>
        /// Viewに表示するデータ
        /// </summary>
        object DataContext { get; set; }
    }
}

/*
 * Gives a progress control a get/set IProgressControlViewModel property and nothing else.
 */
namespace NorroBex.Infrastructure.Interfaces {
    using System.Windows.Controls.Primitives;
    using System.Windows.Forms;
    using System.Windows.Threading;
    using NorroBex.Infrastructure.Views;

    public interface IProgressControl {
        IProgressControlViewModel ViewModel { get; set; }
    }
}

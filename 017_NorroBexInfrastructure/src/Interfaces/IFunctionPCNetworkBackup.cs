using Microsoft.Practices.Unity;

namespace NorroBex.Infrastructure.Interfaces
{
    /// <summary>
    /// Restoring the PC's network settings backed up before an online search (implemented by
    /// NorroBex.Modules.Connect.FunctionPCNetworkBackup; asked when the program closes).
    /// </summary>
    public interface IFunctionPCNetworkBackup
    {
        /// <summary>
        /// Offers to restore the backed-up settings; false when the program must not close yet.
        /// </summary>
        bool PCNetworkBackup(IUnityContainer container);
    }
}

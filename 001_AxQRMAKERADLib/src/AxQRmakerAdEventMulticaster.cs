/*
 * Implements the control's COM event interface and keeps the AxQRmakerAd passed to its
 * constructor.
 */
namespace AxQRMAKERADLib
{
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// COM sees only the implemented event interface, with no generated class interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxQRmakerAdEventMulticaster : QRMAKERADLib._DQRmakerAdEvents
    {
        private AxQRmakerAd parent;
        
        public AxQRmakerAdEventMulticaster(AxQRmakerAd parent)
        {
            this.parent = parent;
        }
    }
}

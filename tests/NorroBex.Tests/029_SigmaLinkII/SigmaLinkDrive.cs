using NorroBex.Modules.SigmaLinkII.Models;

namespace NorroBex.Tests
{
    /// <summary>
    /// The services the SigmaLinkII data model resolves (as the program registers them), and a
    /// servo unit whose axis is connected to the drive stand-in (one master with its three nodes).
    /// </summary>
    internal class SigmaLinkDrive : FunctionDrive
    {
        public SigmaLinkDrive() : base(new Texts())
        {
        }

        /// <summary>The data model of the axis page with the drive's Sigma-Link II monitors taken up, as the page starts it.</summary>
        public SigmaLinkIIDataModel Model()
        {
            SigmaLinkIIDataModel model = new SigmaLinkIIDataModel(Container, Axis);
            Xunit.Assert.True(model.GetSigmaLinkIIDBData(Axis));
            return model;
        }
    }
}

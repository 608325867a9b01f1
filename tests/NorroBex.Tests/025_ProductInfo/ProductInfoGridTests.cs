using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Components.Manager;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// ProductInfo (025): the product information grid rows of an online servo, read from the simulated
    /// drive through ObservableProductInfoModel, ProductInfoDataModel and FunctionServo, and the QR
    /// code of the servo drawn by the QR control (026).
    /// </summary>
    [Collection("Drive")]
    public class ProductInfoGridTests
    {
        [Fact]
        public void GridRowsOfAnOnlineServoComeFromTheDrive()
        {
            ComponentManager components = new ComponentManager(new EventAggregator());
            SimAxis axis = SimDrive.MakeAxis(SimDrive.Models[0], "Q0001A", "Axis Q", 200u, 1, 0, false);
            ushort index = SimDrive.Attach(240, axis);
            uint servo = components.AddComponent(uint.MaxValue);
            uint motor = components.AddComponent(servo);
            components.SetComponentAxisIndex(servo, index);
            components.SetComponentAxisIndex(motor, index);
            components.SetComponentIsOnline(servo, true);
            ObservableProductInfoModel model = ProductInfoTests.Model(components);
            List<uint> servos = new List<uint> { servo };

            Assert.Equal(1u, model.ProductInfoBegin(servos));
            model.ProductInfoInit(servos, servo);

            List<ItemProductInfoDisp> rows = model.ProductInfoData.ToList();
            Assert.Equal(new long[] { 0x100, 0x10, 0x11, 0x20, 0x21, 0x22 }, rows.Select(r => r.DetailId));
            Assert.Equal("Servo " + servo, rows[0].ServoName);
            Assert.Equal("NBX-S01A\n(Single-axis servopack, rotary)", rows[2].ProductName);
            Assert.Equal(new[] { "Q0001A", "0021" }, new[] { rows[2].SerialNo, rows[2].SoftVersion });
            Assert.Equal("NBM-R200W", rows[4].ProductName);
            Assert.All(rows, r => Assert.True(r.ProductNameFlg && r.SerialNoFlg && r.DateFlg && r.SoftVersionFlg && r.RemarksFlg));

            // The QR code dialog (WPF) draws the payload with the QR control and saves it.
            long result;
            string payload = Assert.Single(model.GetQRCodeList(servo, out result)).QRCodeString;
            Assert.Equal("000001,027101,Q0001A", payload);
            Assert.Equal(payload, QRCodeControlTests.Save(payload, Path.Combine(Path.GetTempPath(), "nb_qrcode_grid.png")));
            Assert.Equal(1u, model.ProductInfoEnd(servos));
        }
    }
}

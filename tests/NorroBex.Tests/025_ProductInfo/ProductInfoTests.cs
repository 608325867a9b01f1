/*
 * Builds ObservableProductInfoModel on a hand-made container and fills its ProductInfoData rows
 * directly, then checks how the model turns those rows into QR code payloads and CSV lines. Model
 * wires a ComponentManager, a FunctionServo over it, the module's resources and recording
 * services; ProductInfoGridTests also uses it on a registry with a live axis. AddServo reproduces
 * the row layout that the QR and export code walk: one header row per servo, followed by that
 * servo's detail rows.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Asmx;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.ProductInfo.DataItem;
using NorroBex.Modules.ProductInfo.Models;
using NorroBex.Modules.ProductInfo.Properties;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// ProductInfo (025): the QR code payloads and the CSV export of the product information rows
    /// (ObservableProductInfoModel).
    /// </summary>
    public class ProductInfoTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class per test, so each test gets its own model and
        /// registry.
        /// </summary>
        private readonly ObservableProductInfoModel _model = Model(new ComponentManager(new EventAggregator()));

        /// <summary>The model as the module resolves it, on the given registry and the drive functions over it; each servo is named "Servo id".</summary>
        internal static ObservableProductInfoModel Model(ComponentManager components)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IComponentService>(components);
            container.RegisterInstance<IFunctionServo>(new FunctionServo(components));
            container.RegisterInstance<IResourceService>(new Texts(Resources.ResourceManager));
            // Only GetDispServoName is answered: it writes "Servo " plus the servo id into args[1]
            // and returns true. Every other call on this service returns null.
            container.RegisterInstance(new RecordingService<IProductInfoService>((name, args) =>
            {
                if (name != "GetDispServoName")
                {
                    return null;
                }
                args[1] = "Servo " + args[0];
                return true;
            }).Object);
            container.RegisterInstance(new RecordingService<IFunctionService>().Object);
            container.RegisterInstance<IProgressWindowService>(new Progress());
            container.RegisterInstance<IAsmxComponentService>(new AsmxComponentManager());
            return new ObservableProductInfoModel(container);
        }

        /// <summary>Adds the rows of one servo as ProductInfoDataModel lays them out: its header row, then one row per detail.</summary>
        private void AddServo(uint servo, uint series, params ItemProductInfoDisp[] rows)
        {
            // The header row uses HEADER_ID_SERVONAME as both product id and detail id, and
            // carries the servo name that the CSV heading prints.
            _model.ProductInfoData.Add(new ItemProductInfoDisp(servo, servo, ItemProductInfoDisp.HEADER_ID_SERVONAME, ItemProductInfoDisp.HEADER_ID_SERVONAME)
            { HeaderFlg = true, SeriesId = series, ServoName = "Servo " + servo });
            foreach (ItemProductInfoDisp row in rows)
            {
                // Rows are built with component id 0 and tagged here, so each row belongs to the
                // servo whose header it follows.
                row.ServoComponentId = servo;
                row.SeriesId = series;
                _model.ProductInfoData.Add(row);
            }
        }

        private static ItemProductInfoDisp Row(long product, long detail, string name, string serial)
        {
            return new ItemProductInfoDisp(0, 0, product, detail) { ProductName = name, SerialNo = serial };
        }

        [Fact]
        public void QRCodesOfAServoCarryLayoutCodeAndSerialOfEachDevice()
        {
            AddServo(1, 1,
                Row(ItemProductInfoDisp.HEADER_ID_SERVO, ItemProductInfoDisp.ITEM_ID_SERVO, "NBX-S01A\n(Single-axis)", "D0001A"),
                Row(ItemProductInfoDisp.HEADER_ID_MOTOR, ItemProductInfoDisp.ITEM_ID_MOTOR, "NBM-R200W", "D0001AM"),
                Row(ItemProductInfoDisp.HEADER_ID_CONVERTER, ItemProductInfoDisp.ITEM_ID_CONVERTER, "NBC-1", "C01"),
                Row(ItemProductInfoDisp.HEADER_ID_MOTOR_SERVO, ItemProductInfoDisp.ITEM_ID_MOTOR_SERVO, "NBD-1", "U01"));
            AddServo(2, 1, Row(ItemProductInfoDisp.HEADER_ID_SERVO, ItemProductInfoDisp.ITEM_ID_SERVO, "NBX-N02A", "N0001A"));

            long result;
            List<ItemProductInfoQRCodeValue> codes = _model.GetQRCodeList(1, out result);

            Assert.Equal(0L, result);
            // Servo 1 yields three codes, not four: its motor row gives none, and servo 2's row is
            // not included. The integrated device has 027104 in the middle field where the others
            // have 027101, and each payload ends with its row's serial number.
            Assert.Equal(new[] { "000001,027101,D0001A", "000001,027101,C01", "000001,027104,U01" }, codes.Select(c => c.QRCodeString));
            Assert.Equal(new[] { ItemProductInfoQRCodeValue.DEVICE_SEVOPACK, ItemProductInfoQRCodeValue.DEVICE_CONVERTER, ItemProductInfoQRCodeValue.DEVICE_SERVOMOTOR }, codes.Select(c => c.Kind));
            // The display name is the product name cut at the line break.
            Assert.Equal("NBX-S01A", codes[0].DispName);
        }

        [Theory]
        [InlineData(6u, -2L)]
        [InlineData(1u, -3L)]
        public void QRCodesAreRefusedForOldSeriesAndMissingWithoutSerials(uint series, long expected)
        {
            // Series 6 has a serial and still fails with -2; series 1 has an empty serial and
            // fails with -3.
            AddServo(1, series, Row(ItemProductInfoDisp.HEADER_ID_SERVO, ItemProductInfoDisp.ITEM_ID_SERVO, series == 1 ? "NBX" : "OLD", series == 1 ? "" : "S1"));

            long result;
            Assert.Empty(_model.GetQRCodeList(1, out result));
            Assert.Equal(expected, result);
        }

        [Fact]
        public void CsvExportWritesOneQuotedLinePerRow()
        {
            AddServo(1, 1,
                new ItemProductInfoDisp(0, 0, ItemProductInfoDisp.HEADER_ID_SERVO, ItemProductInfoDisp.ITEM_ID_SERVO)
                { DispBaseName = Resources.BASE_TEXT_SERVO_INFO, ProductName = "NBX-S01A\n(Single-axis)", SerialNo = "D0001A", Date = " ", SoftVersion = "0021", Remarks = "[Y]：Standard\n[IF]：0001" },
                new ItemProductInfoDisp(0, 0, ItemProductInfoDisp.HEADER_ID_MOTOR, ItemProductInfoDisp.ITEM_ID_MOTOR)
                { NumberSpace = "2", DispBaseName = Resources.BASE_TEXT_MOTER_INFO, ProductName = "NBM", SerialNo = "M1", Date = "2024.03", SoftVersion = "", Remarks = "[R]：24\n[T]：A  " },
                new ItemProductInfoDisp(0, 0, ItemProductInfoDisp.HEADER_ID_MOTOR, ItemProductInfoDisp.ITEM_ID_MOTOR_ENC)
                { DispBaseName = Resources.BASE_TEXT_ENCODER_INFO, ProductName = "NBE", SerialNo = "E1", Date = "2024.03", SoftVersion = "0003", Remarks = "x" });

            // The expected lines show the export rules. The first line is the heading with the
            // servo name. Line breaks are removed from the product name and become commas in the
            // remarks. Trailing spaces are trimmed, and a date of one space comes out empty.
            // NumberSpace is not written, and the encoder row has no remarks field.
            Assert.Equal(new[]
            {
                "\"Product information\",\"Servo 1\"",
                "\"Servo information\",\"NBX-S01A(Single-axis)\",\"D0001A\",\"\",\"0021\",\"[Y]：Standard,[IF]：0001\"",
                "\"Motor information\",\"NBM\",\"M1\",\"2024.03\",\"\",\"[R]：24,[T]：A\"",
                "\"Encoder information\",\"NBE\",\"E1\",\"2024.03\",\"0003\"",
            }, _model.GetFileExportList());
        }
    }
}

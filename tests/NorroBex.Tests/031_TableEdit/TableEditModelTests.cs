using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.TableEdit.DataItem;
using NorroBex.Modules.TableEdit.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Table editor (031): ObservableTableEditModel as TableEditViewModel.AddComponent and the grid's
    /// menus (TableEditGridViewModel.SelectMenu) drive it, over FunctionServo and the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class TableEditModelTests : System.IDisposable
    {
        private readonly TableEditDrive _drive = new TableEditDrive();

        public void Dispose()
        {
            _drive.Dispose();
        }

        [Fact]
        public void OpeningBuildsTheTableOfTheLayout()
        {
            var model = _drive.Open();

            Assert.Equal("prm", model.FunctionInfo.Extension);
            Assert.Equal(4, model.ParameterData[0, 0].Count);
            Assert.Equal("Gain", model.GetTableEditModel()._root._frames._frameList[0]._tables._tableList[0]._label);
            Assert.Equal(400, _drive.Cell(0x100u).InitialValue);
        }

        [Fact]
        public void AModelWithoutItsOwnLayoutTakesTheProductDatabases()
        {
            TableEditDrive network = new TableEditDrive(2);
            var model = network.Open();
            network.Dispose();

            Assert.Equal(4, model.ParameterData[0, 0].Count);
        }

        [Fact]
        public void AFunctionWithoutALayoutOpensAnEmptyTable()
        {
            // no form_layout_003 ships for the stand-in model
            var model = _drive.Open(3u);

            Assert.Equal(0u, model.GetTableEditModel()._root._frames._num);
            Assert.Equal(0, model.ParameterData.Length);
        }

        [Fact]
        public void PiecesOfOneAddressJoinTheirInitialValuesOnce()
        {
            _drive.Open();
            // Pn100 holds the upper byte and Pn101 the lower byte of one stored word.
            ItemParameterEditValue high = _drive.Cell(0x100u), low = _drive.Cell(0x101u);
            low.NonvolatileAddress = high.NonvolatileAddress;
            high.NonvolatileAddressValidBit = low.NonvolatileAddressValidBit = 8;
            high.NonvolatileAddressOffsetBit = 8;
            low.NonvolatileAddressOffsetBit = 0;
            high.InitialValue = 0x12;
            low.InitialValue = 0x34;
            high.EditFlg = low.EditFlg = true;

            ItemParameterEditValue joined = _drive.Model.GetEditParameterList(0).Single(c => c.NonvolatileAddress == high.NonvolatileAddress);

            Assert.Equal(0x1234, joined.InitialValue);
        }

        [Fact]
        public void ReadingTakesTheDrivesValues()
        {
            _drive.Open();
            _drive.Drive.Prm(0x101u).Value = 1234;
            bool finished = false;

            Assert.Equal(1L, _drive.Model.ReadAllParameter(0, () => finished = true));

            Assert.True(finished);
            Assert.Equal(1234u, _drive.Cell(0x101u).AxisVal);
            Assert.Empty(_drive.HandedOn);

            // the cell menu's read: that cell alone
            _drive.Drive.Prm(0x101u).Value = 99;
            _drive.Drive.Prm(0x100u).Value = 99;
            Assert.Equal(1L, _drive.Model.ReadParameter(0, _drive.Cell(0x101u), null));
            Assert.Equal(99u, _drive.Cell(0x101u).AxisVal);
            Assert.NotEqual(99u, _drive.Cell(0x100u).AxisVal);
        }

        [Fact]
        public void WritingSendsTheEditedCellsAlone()
        {
            _drive.Open();
            _drive.Drive.Prm(0x100u).Value = 55;
            // as TableEditGridViewModel edits a cell: the new value, marked as edited
            foreach (uint id in new[] { 0x101u, 0x103u })
            {
                _drive.Cell(id).AxisVal = id + 1000u;
                _drive.Cell(id).EditFlg = true;
            }

            // The write's result callback (TableEditDataModel.WriteServoValue) names WPF's
            // Application, which Mono cannot load: what reaches the drive is checked.
            try
            {
                _drive.Model.WriteEditParameter(0, null);
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            Assert.Equal(0x101 + 1000, _drive.Drive.Prm(0x101u).Value);
            Assert.Equal(0x103 + 1000, _drive.Drive.Prm(0x103u).Value);
            Assert.Equal(55, _drive.Drive.Prm(0x100u).Value);
        }

        [Fact]
        public void InitialisingWritesTheLayoutsInitialValuesToTheDrive()
        {
            _drive.Open();
            _drive.Drive.Prm(0x100u).Value = 55;
            _drive.Drive.Prm(0x101u).Value = 66;

            // TableEditGridViewModel.Menu_Servo_Init on frame 0. The read-back after the drive's end
            // notice is queued on WPF's dispatcher (Application), which Mono cannot load: what
            // reaches the drive is checked.
            try
            {
                _drive.Model.InitServo(0, null);
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            Assert.Equal(400, _drive.Drive.Prm(0x100u).Value);
            Assert.Equal(2000, _drive.Drive.Prm(0x101u).Value);
        }

        [Fact]
        public void TheIOTableOfTheLinearServopackHoldsItsHexCells()
        {
            // series 13: the layout is found through the series code in the name of its database
            TableEditDrive linear = new TableEditDrive(1);
            var model = linear.Open(2u);
            linear.Dispose();

            // both signal selections (hex cells, kept with their select lists)
            Assert.Equal(2, model.ParameterData[0, 0].Count);
            Assert.Contains(0x1881u, linear.Cell(0x50Au).ClassDecContent.Keys);
        }

        [Fact]
        public void AnExportedFileImportsBackAndOpensInTheViewer()
        {
            _drive.Open();
            _drive.Cell(0x103u).AxisVal = 321u;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nb_tableedit_" + System.Guid.NewGuid().ToString("N") + ".prm");
            try
            {
                _drive.Model.TableEditFileExport(file, _drive.Unit, new List<string> { string.Empty }, 1, 0);
                _drive.Cell(0x103u).AxisVal = 0u;
                var changed = new List<uint>();

                Assert.Equal(0L, _drive.Model.UsrsImport(file, _drive.Unit, null, ref changed));
                Assert.Equal(321u, _drive.Cell(0x103u).AxisVal);
                Assert.Equal(new List<uint> { _drive.Axis }, changed);

                // Menu_File_Import_Usr: the file into the selected axis alone
                _drive.Cell(0x103u).AxisVal = 0u;
                Assert.Equal(0L, _drive.Model.UsrImport(file, _drive.Axis, string.Empty, ref changed));
                Assert.Equal(321u, _drive.Cell(0x103u).AxisVal);

                // The viewer (open mode 1) takes the function from the file's extension and the
                // values from the file.
                var viewer = new ObservableTableEditModel(_drive.Container) { OpenMode = 1 };
                var slots = new List<uint> { _drive.Axis };
                viewer.FunctionNo = 0u;
                viewer.Extension = "prm";
                viewer.TableEditBegin(slots);
                viewer.OpenFilePath = file;
                viewer.TableEditInit(slots);

                Assert.Equal(1L, viewer.BuildInitialParameterValue(viewer.DictAxisInfo[_drive.Axis], false));
                Assert.Equal(1u, viewer.FunctionNo);
                Assert.Equal(321u, Value(viewer, 0x103u));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void TheProjectKeepsTheTableAndOffersItWhenOpenedOffline()
        {
            _drive.Open();
            _drive.Cell(0x100u).AxisVal = 777u;

            // Menu_Project_Save: the backup of the servo (TableEdit\Backup.prm)
            Assert.Equal(1L, _drive.Model.ProjectSave(_drive.Unit, 1, 0));
            Assert.NotEqual(0, _drive.Container.Resolve<IFunctionProject>().GetSizeTmpFile((int)_drive.Unit, "TableEdit\\Backup.prm"));

            _drive.Components.GetComponent(_drive.Unit).SetIsOnline(false);
            _drive.Open();
            Assert.True(_drive.Model.CheckProjectSaveData(_drive.Unit));
            // SetGridInit offline, the user accepting the project data
            Assert.Equal(1L, _drive.Model.BuildInitialParameterValue(_drive.Model.DictAxisInfo[_drive.Axis], true));
            Assert.Equal(777u, _drive.Cell(0x100u).AxisVal);
        }

        private static uint Value(ObservableTableEditModel model, uint id)
        {
            object tag = null;
            model.SetBindColumn(model.DictAxisInfo.Keys.First(), 0, 0, 0, ref tag);
            return ((List<ItemParameterEditValue>)tag).Find(c => c.ParameterId == id).AxisVal;
        }
    }
}

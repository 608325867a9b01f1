/*
 * Runs the life assessment module inside a FunctionDrive's container, resolves its model, and
 * drives it the way the screens do. InitializeData reads every item once. UpdateData starts a poll
 * whose results arrive later, so tests wait with SpinWait for up to five seconds. Series rewrites
 * the axis information to choose the drive series, and tests write the drive's Life table to check
 * capping and invalid readings. Dispose releases the model and detaches the drive index.
 */
using System;
using System.Threading;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.LifeAssessment;
using NorroBex.Modules.LifeAssessment.Interface;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The life assessment monitor through the model LifeAssessmentModule registers, as the view
    /// models drive it (opening read, one-second polls), on an axis of the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class LifeAssessmentModelTests : IDisposable
    {
        private readonly FunctionDrive _drive = new FunctionDrive();
        private readonly IObservableLifeAssessmentModel _model;

        public LifeAssessmentModelTests()
        {
            // Initialize runs before the model is resolved, so the registration it makes is in the
            // container when Resolve is called.
            new LifeAssessmentModule(_drive.Container, null).Initialize();
            _model = _drive.Container.Resolve<IObservableLifeAssessmentModel>();
        }

        public void Dispose()
        {
            _model.Dispose();
            SimDrive.Detach(_drive.Index);
        }

        private void Series(uint series, uint servo = 0)
        {
            // This replaces the whole axis information, so every field other than series and servo
            // is left at its default.
            _drive.Components.SetComponentAxisInfo(_drive.Axis, new EvlavanServoAXIS_INFO { lSeriesID = series, servo = servo });
        }

        /// <summary>The shown value, null when the item reads as invalid.</summary>
        private object Shown(LifeMonitorItemType type)
        {
            return _model.GetData(type).IsValid ? _model.GetData(type).Value : null;
        }

        [Fact]
        public void OpeningReadsEveryItemAndPollsRefreshAllButTheLifeItems()
        {
            Assert.True(_model.InitializeData(_drive.Container, _drive.Axis));
            Assert.Equal(LifeMonExtensionMode.SigmaX, _model.ExtensionMode);
            Assert.Equal(17, _model.GetDataList().Count);
            Assert.Equal((ushort)10000, Shown(LifeMonitorItemType.FanLife));
            Assert.Equal((short)30, Shown(LifeMonitorItemType.MotorEnv));

            _drive.Drive.ServoOn = true;
            // This value changes only after opening; the FanLife assert below shows that the poll
            // does not pick it up.
            _drive.Drive.Life[2] = 5000;
            _model.UpdateData(false);

            // The poll applies its results asynchronously; with the servo on, the motor
            // environment value moves from 30 to 35.
            Assert.True(SpinWait.SpinUntil(() => 35 == (short)_model.GetData(LifeMonitorItemType.MotorEnv).Value, 5000));
            Assert.Equal((ushort)10000, Shown(LifeMonitorItemType.FanLife));
            Assert.False(_model.IsDisConnectFlag);
        }

        [Theory]
        [InlineData(6u, LifeMonExtensionMode.SigmaV, 6)]
        [InlineData(4u, LifeMonExtensionMode.Sigma7, 6)]
        [InlineData(13u, LifeMonExtensionMode.SigmaX, 17)]
        public void TheSeriesPicksTheDataModelAndItsItems(uint series, LifeMonExtensionMode mode, int items)
        {
            Series(series);

            Assert.True(_model.InitializeData(_drive.Container, _drive.Axis));
            Assert.Equal(mode, _model.ExtensionMode);
            Assert.Equal(items, _model.GetDataList().Count);
            // Every item must read valid on every series, and ServoMotor1Life exists only in the
            // SigmaV item list.
            Assert.All(_model.GetDataList(), d => Assert.True(d.IsValid));
            Assert.Equal(mode == LifeMonExtensionMode.SigmaV, _model.GetData(LifeMonitorItemType.ServoMotor1Life) != null);
        }

        [Theory]
        [InlineData((ushort)16, true, false, 4)]
        [InlineData((ushort)32, false, true, 6)]
        public void TheCatalogueTypeMarksASigma7ConverterOrIntegratedServomotor(ushort type, bool converter, bool integrated, int items)
        {
            // Models[0] is static and seen by every test, so the finally block sets its Type back
            // to 0 even when an assert fails.
            SimModel model = SimDrive.Models[0];
            model.Type = type;
            try
            {
                // Series 10 with that model's servo id lets the catalogue type decide IsCACP and
                // IsSGD72: type 16 gives 4 items and type 32 gives 6.
                Series(10u, model.ServoId);

                Assert.True(_model.InitializeData(_drive.Container, _drive.Axis));
                Assert.Equal(converter, _model.IsCACP);
                Assert.Equal(integrated, _model.IsSGD72);
                Assert.Equal(items, _model.GetDataList().Count);
            }
            finally
            {
                model.Type = 0;
            }
        }

        [Fact]
        public void LifeValuesAreCappedAt10000And65535ReadsAsInvalid()
        {
            // Life[2], [3] and [4] feed FanLife, CondenserLife and RelayLife. 12000 is shown
            // capped at 10000, 65535 reads as invalid, and 9500 passes unchanged.
            _drive.Drive.Life[2] = 12000;
            _drive.Drive.Life[3] = 65535;
            _drive.Drive.Life[4] = 9500;

            Assert.True(_model.InitializeData(_drive.Container, _drive.Axis));
            Assert.Equal((ushort)10000, Shown(LifeMonitorItemType.FanLife));
            Assert.Null(Shown(LifeMonitorItemType.CondenserLife));
            Assert.Equal((ushort)9500, Shown(LifeMonitorItemType.RelayLife));
            Assert.False(_model.IsDisConnectFlag);
        }

        [Fact]
        public void ALostDriveRaisesTheDisconnectFlagOnPollingAndOnOpening()
        {
            Assert.True(_model.InitializeData(_drive.Container, _drive.Axis));
            // Detaching after a good opening makes the next poll end with ERR_NOT_CONNECTED.
            SimDrive.Detach(_drive.Index);

            _model.UpdateData(false);
            Assert.True(SpinWait.SpinUntil(() => _model.IsDisConnectFlag, 5000));
            Assert.Equal(SimDrive.ERR_NOT_CONNECTED, _model.DisconnectErrorCode);

            IObservableLifeAssessmentModel reopened = _drive.Container.Resolve<IObservableLifeAssessmentModel>();
            // Opening on the detached drive fails at once, sets the flag, and leaves FanLife
            // invalid.
            Assert.False(reopened.InitializeData(_drive.Container, _drive.Axis));
            Assert.True(reopened.IsDisConnectFlag);
            Assert.False(reopened.GetData(LifeMonitorItemType.FanLife).IsValid);
            reopened.Dispose();
        }
    }
}

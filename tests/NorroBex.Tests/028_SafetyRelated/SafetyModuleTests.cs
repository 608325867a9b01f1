using NorroBex.Modules.SafetyRelated.Models;
using NorroBex.Modules.SafetyRelated.Models.EditParameterModels;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// Safety module and safety encoder (028 main menu jobs): the command-register sequences of
    /// the menu's models over FunctionServo and the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class SafetyModuleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every fact, so each test gets its own
        /// drive. No test sees registers written by another.
        /// </summary>
        private readonly SafetyDrive _drive = new SafetyDrive();

        [Fact]
        public void WithoutTheUserDatabaseTheAdministratorGateStaysShut()
        {
            // The model gets the fresh drive's container and axis unchanged. In that state
            // `IsLoggedInAdministrator` must return false.
            Assert.False(new SafetyRelatedMainMenuModel(_drive.Container, _drive.Axis).IsLoggedInAdministrator());
        }

        [Fact]
        public void ThePasswordEntryDependsOnTheModulesAlarmList()
        {
            var menu = new SafetyRelatedMainMenuModel(_drive.Container, _drive.Axis);
            Assert.False(menu.GetServoPackAlarm(0x0EC5));

            // The module lists two alarms; the password alarm is the second.
            _drive.Set(0x8001CAC0, 2);
            // Entries follow the count in 16-bit registers two addresses apart: 0x8001CAC2 is the
            // first and 0x8001CAC4 the second.
            _drive.Set(0x8001CAC2, 0x0EC1);
            _drive.Set(0x8001CAC4, 0x0EC5);

            // The match covers every listed entry, not just the last. Both written codes give
            // true.
            Assert.True(menu.GetServoPackAlarm(0x0EC5));
            Assert.True(menu.GetServoPackAlarm(0x0EC1));
            // 0x0EC2 is not in the list, so it gives false even though the list is not empty.
            Assert.False(menu.GetServoPackAlarm(0x0EC2));
        }

        [Fact]
        public void SettingThePasswordRunsTheAccessModeAndWaitsForCompletion()
        {
            // The start call returns true once the sequence has begun. Completion and success are
            // reported only by `GetServoPackPasswordSettingResult`.
            var model = new SetPasswordWindowModel(_drive.Container, _drive.Axis);

            Assert.True(model.SetServoPackPassword(4321));
            Assert.True(model.GetServoPackPasswordSettingResult());

            // After the sequence, the mode register at 0x80001000 holds 0x1040 and 0x80001100
            // holds the new password.
            Assert.Equal(0x1040, _drive.Get(0x80001000));
            Assert.Equal(4321, _drive.Get(0x80001100));

            // From now on the module takes the privilege code only when it is that password.
            var code = new InputPasswordWindowModel(_drive.Container, _drive.Axis);
            // The start call accepts a wrong code. The refusal shows up only in the result call
            // that follows.
            Assert.True(code.SetServoPackPassword(1234));
            Assert.False(code.GetServoPackPasswordSettingResult());
            Assert.True(code.SetServoPackPassword(4321));
            Assert.True(code.GetServoPackPasswordSettingResult());
        }

        [Fact]
        public void InitialisationAndPositionResetRunToCompletion()
        {
            // Initialisation follows the same start-then-result pattern as the password jobs.
            var reset = new ResetWindowModel(_drive.Container, _drive.Axis);
            Assert.True(reset.StartServoPackReset());
            Assert.True(reset.GetServoPackResetResult());

            var position = new ResetPositionWindowModel(_drive.Container, _drive.Axis);
            // This drive is fresh and its password was never changed, so 1234 is accepted here.
            // Compare the password test, where 1234 is refused after the password becomes 4321.
            Assert.True(position.SetServoPackPassword(1234));
            Assert.True(position.GetServoPackPasswordSettingResult());
            Assert.True(position.ExecuteServoPackResetPosition(1));
            Assert.True(position.GetPositionResetSettingResult());
            // The argument 1 passed to `ExecuteServoPackResetPosition` is what ends up in register
            // 0x80005114.
            Assert.Equal(1, _drive.Get(0x80005114));
            // The window ends by clearing the privilege with code 0 and reading that result.
            Assert.True(position.SetServoPackPassword(0));
            Assert.True(position.GetServoPackPasswordSettingResult());
        }

        [Fact]
        public void TheEncoderPasswordIsWrittenCommittedAndClearedByAReset()
        {
            var menu = new SafetyRelatedMainMenuModel(_drive.Container, _drive.Axis);
            uint address;
            byte safeMode;
            Assert.True(menu.GetEncoderSafeMode(out address, out safeMode));
            // Comparing two object arrays checks the address and the mode in a single assertion:
            // address 0x10, mode 1.
            Assert.Equal(new object[] { 0x10u, (byte)1 }, new object[] { address, safeMode });

            var password = new EncoderSetPasswordWindowModel(_drive.Container, _drive.Axis);
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK, password.WritePasswordRAM(0x1234, 0, address));
            Assert.Equal(0x1234u, password.readValue);
            // The CRC the model sent must match the CRC it read back from the encoder. Only then
            // is the RAM write complete.
            Assert.Equal(password._crcSetting.writeCrc, password._crcSetting.readCrc);
            // `WritePasswordNVS` commits the RAM password. This is what makes the encoder demand
            // it from now on.
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK, password.WritePasswordNVS(0));

            // From now on the encoder takes writes only with the new password.
            Assert.Equal(WriteParameterModel.WriteParameterResult.NG, password.WritePasswordRAM(0x1111, 0, address));
            // The address and mode are read again, so the reset below uses the address reported
            // after the commit.
            Assert.True(menu.GetEncoderSafeMode(out address, out safeMode));
            Assert.Equal(2, safeMode);

            // After `ResetEncoder`, a write under the old password succeeds again.
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK, new EncoderResetWindowModel(_drive.Container, _drive.Axis).ResetEncoder(address));
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK, password.WritePasswordRAM(0x1111, 0, address));
        }

        [Fact]
        public void EncoderParametersOverEightBytesAreReadBackWholeFromNvs()
        {
            // This model is built from the servo and axis index directly, not from the container.
            var encoder = new WriteParameterModelSafetyEncoder(_drive.Servo, _drive.Index);
            byte[] written = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
            WriteParameterModelSafetyEncoder.WriteRamData ram;
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK,
                encoder.WriteRAM(0x10, 0, WriteParameterModelSafetyEncoder.Category.CommunicationParameter, written, out ram));
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK, encoder.WriteNVS(0));

            byte[] read;
            Assert.Equal(WriteParameterModel.WriteParameterResult.OK,
                encoder.ReadNVS(0x10, WriteParameterModelSafetyEncoder.Category.CommunicationParameter, 16, out read));
            // All 16 bytes come back in order from NVS, not just the first eight.
            Assert.Equal(written, read);
        }

        [Fact]
        public void AnEmptyValueOrALoneSignInReferenceUnitsIsRefusedNotThrown()
        {
            var model = new ParameterDataModel(_drive.Container);
            foreach (int dispType in new[] { 1, 2 })
            {
                // The cell is set up for reference units (`RefUnitFlg`) and built for display
                // types 1 and 2 in turn.
                var info = new NorroBex.Modules.SafetyRelated.DataItem.ItemParameterEditValue
                {
                    EditType = dispType, DispType = dispType, Size = 2, RefUnitFlg = true, Formula = 10
                };
                foreach (string typed in new[] { "", "-", "+" })
                {
                    int iErr;
                    // `CheckEditData` must not throw for these inputs. Each of the three inputs,
                    // for each display type, must leave error code 3.
                    model.CheckEditData(typed, info, true, out iErr);
                    Assert.Equal(3, iErr);
                }
            }
        }
    }
}

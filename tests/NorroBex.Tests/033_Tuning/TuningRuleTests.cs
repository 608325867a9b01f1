using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The rules the tuning jobs rest on: MultiTuningDataModelFunc over the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class TuningRuleTests
    {
        [Fact]
        public void TuningModeIsWrittenToTheSwitchRegisterOfAConnectedAxisOnly()
        {
            var drive = new FunctionDrive();
            IMultiTuningDataModelFunc func = new MultiTuningDataModelFunc(drive.Container.Resolve<IFunctionService>(), drive.Servo, drive.HandedOn);
            // Seeded with 9, so the assertions fail if the register read leaves mode untouched.
            uint mode = 9;
            Assert.True(func.CanSetTuningMode(drive.Axis));
            Assert.True(func.SetMultiTuningSetting(drive.Axis, MultiTuningMode.Pattern2));
            Assert.Equal(1u, drive.Servo.YeGetRegisterDataFromFuncIDIF(drive.Axis, (uint)ServoRegisters.ConfigurationSwitchValue, ref mode));
            // Pattern2 must store 2 in the register, and Pattern3 must store 0.
            Assert.Equal(2u, mode);
            Assert.True(func.SetMultiTuningSetting(drive.Axis, MultiTuningMode.Pattern3));
            drive.Servo.YeGetRegisterDataFromFuncIDIF(drive.Axis, (uint)ServoRegisters.ConfigurationSwitchValue, ref mode);
            Assert.Equal(0u, mode);

            // This adds a second axis under the same unit. Its index 999 names no attached drive,
            // so a write through it fails with the not-connected error, handed on under this
            // component's id.
            uint offline = drive.Components.AddComponent(drive.Unit);
            drive.Components.SetComponentAxisIndex(offline, 999);
            Assert.False(func.SetMultiTuningSetting(offline, MultiTuningMode.Pattern1));
            Assert.Equal(SimDrive.ERR_NOT_CONNECTED, drive.HandedOn.GetLastError(offline));
        }

        [Fact]
        public void ReturningParametersWritesTheStartValuesOfTheListTheInitialSettingChose()
        {
            var drive = new FunctionDrive();
            var func = new MultiTuningDataModelFunc(drive.Container.Resolve<IFunctionService>(), drive.Servo, drive.HandedOn);
            var ic = new ItemCom
            {
                m_AutoAjustInitSetting = true,
                m_OldPrmIdList = new[] { 0x100u },
                m_OldprmNum = 1,
                m_OldSvPacPrmList = new[] { new ItemSvPackPrm { id = 0x100, old_data = 333 } },
                m_PrmIdList = new[] { 0x102u },
                m_prmNum = 1,
                m_SvPacPrmList = new[] { new ItemSvPackPrm { id = 0x102, old_data = 444 } },
            };
            // With m_AutoAjustInitSetting set, the old lists are written back. 0x100 gets 333,
            // while 0x102 stays at 400 and does not take the 444 of the current list.
            Assert.True(func.ReturnParamValue(drive.Axis, ic, true, TuningCommon.SIGMA_AATEX, MultiTuningMode.Pattern1, false));
            Assert.Equal(new[] { 333, 400 }, new[] { drive.Drive.Prm(0x100u).Value, drive.Drive.Prm(0x102u).Value });

            ic.m_AutoAjustInitSetting = false;
            // With the flag cleared, the current lists are used instead, so 0x102 now takes 444.
            Assert.True(func.ReturnParamValue(drive.Axis, ic, true, TuningCommon.SIGMA_AATEX, MultiTuningMode.Pattern1, false));
            Assert.Equal(444, drive.Drive.Prm(0x102u).Value);
        }

        [Fact]
        public void TwoChangesOfTheSameNibbleDigitAreTheSameChange()
        {
            var drive = new FunctionDrive();
            var first = new NorroBex.Modules.Tuning.Controls.ChangeParamInfo(drive.Container, drive.Axis);
            var second = new NorroBex.Modules.Tuning.Controls.ChangeParamInfo(drive.Container, drive.Axis);
            // Equality takes in the parameter id and the nibble digit. The same id with digit 2 on
            // both sides is equal, and moving one digit to 1 makes them differ.
            first.ParamInfo.id = second.ParamInfo.id = 368;
            first.NibbleInfo = new EvlavanServoNIBBLEPRM_INFO { digit = 2 };
            second.NibbleInfo = new EvlavanServoNIBBLEPRM_INFO { digit = 2 };
            Assert.True(first.Equals(second));
            second.NibbleInfo.digit = 1;
            Assert.False(first.Equals(second));
        }
    }
}

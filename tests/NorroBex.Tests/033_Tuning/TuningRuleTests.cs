using System.Linq;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Tuning;
using NorroBex.Modules.Tuning.DataItem;
using NorroBex.Modules.Tuning.DataItem.MultiTuning;
using NorroBex.Modules.Tuning.Interface.MultiTuning;
using NorroBex.Modules.Tuning.Models.MultiTuning;
using Xunit;
using Status = NorroBex.Modules.Tuning.DataItem.MultiTuning.MultiTuningCommon.MultiTuningStatus;

namespace NorroBex.Tests
{
    /// <summary>
    /// The rules the tuning jobs rest on: TuningCommon's edit types and value fields,
    /// MultiTuningCommon's status classes, and MultiTuningDataModelFunc over the drive stand-in.
    /// </summary>
    [Collection("Drive")]
    public class TuningRuleTests
    {
        [Fact]
        public void EditTypesAreClassedByFamilyIncludingTheCommonDigitTypes()
        {
            int commonUnsigned = TuningCommon.EDIT_TYPE_COMMON_2DIGIT + TuningCommon.EDIT_TYPE_UNSIGN;
            Assert.True(TuningCommon.CHECK_NumberType(commonUnsigned));
            Assert.Equal(3, TuningCommon.GET_Common_Digit(commonUnsigned));
            Assert.False(TuningCommon.CHECK_ReadOnlyType(commonUnsigned));
            Assert.True(TuningCommon.CHECK_ReadOnlyType(TuningCommon.EDIT_TYPE_NIBBLE_READONLY));
            Assert.False(TuningCommon.CHECK_ReadOnlyType(TuningCommon.EDIT_TYPE_NOVISIBLE));
            Assert.False(TuningCommon.CHECK_ByteType(TuningCommon.EDIT_TYPE_COMMON_0DIGIT + TuningCommon.EDIT_TYPE_BYTE));
        }

        [Fact]
        public void NibbleAndBitFieldsAreReadAndReplacedInPlace()
        {
            Assert.Equal(0x23u, TuningCommon.GET_nibbleValue(0x1234u, 2, 1));
            Assert.Equal(0x12A4u, TuningCommon.SET_nibbleValue(0x1234u, 1, 1, 0xAu));
            Assert.Equal(0x5u, TuningCommon.GET_bitValue(0x34u, 3, 2));
            Assert.Equal(0xBu, TuningCommon.SET_bitValue(0xBu, 2, 1, 1u));
            Assert.Equal(0x1234, TuningCommon.HIWORD(0x12345678u));
        }

        [Fact]
        public void ParameterTextIsParsedBySignAndSizeAndOnlyTheRoundingParseWrapsNegatives()
        {
            uint value;
            Assert.True(TuningCommon.TryParse_ParamVal("-1", TuningCommon.DISP_TYPE_SIGN, 2, out value));
            Assert.Equal(0xFFFFFFFFu, value);
            Assert.False(TuningCommon.TryParse_ParamVal("-1", TuningCommon.DISP_TYPE_UNSIGN, 2, out value));
            Assert.False(TuningCommon.TryParse_ParamVal("70000", TuningCommon.DISP_TYPE_UNSIGN, 2, out value));
            Assert.True(TuningCommon.TryParse_ParamVal_Round("-1", TuningCommon.DISP_TYPE_UNSIGN, 2, out value));
            Assert.Equal(0xFFFFu, value);
            Assert.False(TuningCommon.TryParse_ParamVal_Round("70000", TuningCommon.DISP_TYPE_UNSIGN, 2, out value));
        }

        [Fact]
        public void TuningStatusClassesDifferForAbortAndComplete()
        {
            Assert.True(MultiTuningCommon.IsErrTuningStatus(Status.Abort));
            Assert.False(MultiTuningCommon.IsAbortTuningStatus(Status.Abort));
            Assert.True(MultiTuningCommon.IsAbortTuningStatus(Status.ErrConnect));
            Assert.False(MultiTuningCommon.IsAbortTuningStatus(Status.ErrGain));
            Assert.False(MultiTuningCommon.IsResultBtnEnableStatus(Status.Complete));
            Assert.True(MultiTuningCommon.IsResultBtnEnableStatus(Status.AllComplete));
            Assert.True(MultiTuningCommon.IsProcTuningStatus(Status.Initialize));
        }

        [Fact]
        public void TuningModeIsWrittenToTheSwitchRegisterOfAConnectedAxisOnly()
        {
            var drive = new FunctionDrive();
            IMultiTuningDataModelFunc func = new MultiTuningDataModelFunc(drive.Container.Resolve<IFunctionService>(), drive.Servo, drive.HandedOn);
            uint mode = 9;
            Assert.True(func.CanSetTuningMode(drive.Axis));
            Assert.True(func.SetMultiTuningSetting(drive.Axis, MultiTuningMode.Pattern2));
            Assert.Equal(1u, drive.Servo.YeGetRegisterDataFromFuncIDIF(drive.Axis, (uint)ServoRegisters.ConfigurationSwitchValue, ref mode));
            Assert.Equal(2u, mode);
            Assert.True(func.SetMultiTuningSetting(drive.Axis, MultiTuningMode.Pattern3));
            drive.Servo.YeGetRegisterDataFromFuncIDIF(drive.Axis, (uint)ServoRegisters.ConfigurationSwitchValue, ref mode);
            Assert.Equal(0u, mode);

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
            Assert.True(func.ReturnParamValue(drive.Axis, ic, true, TuningCommon.SIGMA_AATEX, MultiTuningMode.Pattern1, false));
            Assert.Equal(new[] { 333, 400 }, new[] { drive.Drive.Prm(0x100u).Value, drive.Drive.Prm(0x102u).Value });

            ic.m_AutoAjustInitSetting = false;
            Assert.True(func.ReturnParamValue(drive.Axis, ic, true, TuningCommon.SIGMA_AATEX, MultiTuningMode.Pattern1, false));
            Assert.Equal(444, drive.Drive.Prm(0x102u).Value);
        }
    }
}

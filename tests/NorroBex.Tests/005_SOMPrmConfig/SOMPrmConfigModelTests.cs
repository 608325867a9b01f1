/*
 * Runs the safety-parameter dialog's model against a FunctionServo built over a ComponentManager
 * with one simulated axis. The constructor registers that servo in the static
 * StaticSOMPrmConfigClass.Container before the model is built. It then fills the fields the dialog
 * would set: the component id, the list counts, the parameter ids and the input values to write.
 * SOMPrmConfigBegin takes the job number, 1 for the write list and 2 for the alarm-clear list. It
 * fills SOMServoPrm and the read-error fields that the tests check.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Functions.Servo;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.SOMPrmConfig;
using NorroBex.Modules.SOMPrmConfig.DataItem;
using NorroBex.Modules.SOMPrmConfig.Models;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The safety-parameter dialog's model against FunctionServo and the simulated drive: the
    /// read before the write, the write, the wait for it and the read-back (job 1), and the
    /// alarm-clear list (job 2). The dialog's Write (SetServoValue) goes through FunctionServo's
    /// YeSafetyOptionSetPrmValueBatchIF, which builds the WPF view, so Mono cannot compile it; the
    /// write test starts the write through the call that method's compare-and-write pass makes.
    /// </summary>
    [Collection("Drive")]
    public class SOMPrmConfigModelTests
    {
        /// <summary>
        /// Shared by all instances so each test gets its own axis; the first builds serial "S500"
        /// and attaches at index 501, and Interlocked.Increment keeps two instances from taking the
        /// same index.
        /// </summary>
        private static int _nextIndex = 500;
        private readonly SimAxis _axis;
        private readonly ObservableSOMPrmConfigModel _model;

        public SOMPrmConfigModelTests()
        {
            ComponentManager components = new ComponentManager(new EventAggregator());
            uint id = components.AddComponent(uint.MaxValue);
            _axis = SimDrive.MakeAxis(SimDrive.Models[0], "S" + _nextIndex, "Axis", 200u, 1, 0, false);
            components.SetComponentAxisIndex(id, SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), _axis));
            // The two safety parameters the tests use: 7000 is hex, so its texts show four hex
            // digits and " H", while 7001 shows plain decimal.
            _axis.Parameters[7000u] = new SimParameter { Id = 7000u, Number = "Pn7000", Name = "Safety Function Select", Unit = "-", Size = 2, Max = 0xFFFF, Value = 0x0011, Hex = true };
            _axis.Parameters[7001u] = new SimParameter { Id = 7001u, Number = "Pn7001", Name = "Safe Speed Limit", Unit = "min-1", Size = 2, Max = 6000, Value = 3000 };

            StaticSOMPrmConfigClass.Container = new UnityContainer();
            StaticSOMPrmConfigClass.Container.RegisterInstance<IFunctionServo>(new FunctionServo(components));
            _model = new ObservableSOMPrmConfigModel(null);
            _model.m_CompId = id;
            // These counts match the two-element id and value arrays below.
            _model.m_nListNum = 2;
            _model.m_SafetyPrmNum = 2;
            _model.m_pIdList = new uint[] { 7000u, 7001u };
            // Both inputs are marked as valid (nSuccess 1), and they differ from the drive's
            // 0x0011 and 3000, so the list shows a different value on each side.
            _model.m_pDataList = new EvlavanServoPRMVALUEINFO[] {
                new EvlavanServoPRMVALUEINFO { nSuccess = 1, lValue = 0x0101 },
                new EvlavanServoPRMVALUEINFO { nSuccess = 1, lValue = 1500 } };
        }

        [Fact]
        public void SafetyWriteListsTheServoValuesAgainstTheInput()
        {
            _model.SOMPrmConfigBegin(1);
            Assert.Equal(0, _model.m_ReadErrorFg);
            Assert.Equal("Pn7000", _model.SOMServoPrm[0].strSOMPrmNo);
            Assert.Equal("0011 H", _model.SOMServoPrm[0].strSOMPrmSvRead);
            Assert.Equal("0101 H", _model.SOMServoPrm[0].strSOMPrmInput);
            Assert.Equal("3000", _model.SOMServoPrm[1].strSOMPrmSvRead);
            Assert.Equal("1500", _model.SOMServoPrm[1].strSOMPrmInput);
            Assert.Equal(new uint[2], _model.m_pSafetyInputErrorPrmIdx);
        }

        [Fact]
        public void WriteReachesTheDriveAndIsWaitedForAndReadBack()
        {
            _model.SOMPrmConfigBegin(1);
            // The arguments in the order of the private method's parameters: component id, a
            // ushort 0, count, ids, input values and two zero pointers.
            object[] args = { _model.m_CompId, (ushort)0, _model.m_SafetyPrmNum, _model.m_pIdList, _model.m_pDataList, IntPtr.Zero, IntPtr.Zero };
            // Called through reflection because the method is non-public; 1 is its success return.
            Assert.Equal(1u, typeof(FunctionServo).GetMethod("YeSafetyOptionSetPrmValue", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_model._functionServo, args));

            // The wait the model runs after a write must report success before the values are read
            // back.
            Assert.True(_model.GetServoWriteResult());
            EvlavanServoPRMVALUEINFO[] readBack = { new EvlavanServoPRMVALUEINFO(), new EvlavanServoPRMVALUEINFO() };
            // The read-back returns the written 0x0101 and 1500, not the drive's earlier 0x0011
            // and 3000.
            Assert.Equal(1, _model.GetServoValue(ref readBack));
            Assert.Equal(0x0101u, readBack[0].lValue);
            Assert.Equal(1500u, readBack[1].lValue);
        }

        [Fact]
        public void AParameterTheServoCannotReadIsAReadError()
        {
            // No parameter 7999 exists on the axis, so its read fails while 7000 still reads, and
            // one failure sets m_ReadErrorFg.
            _model.m_pIdList[1] = 7999u;
            _model.SOMPrmConfigBegin(1);
            Assert.Equal(1, _model.m_ReadErrorFg);
            Assert.Equal(1, _model.m_ServoValueInfo[0].nSuccess);
            Assert.Equal(0, _model.m_ServoValueInfo[1].nSuccess);
        }

        [Fact]
        public void AlarmClearListsTheServoValueAgainstTheSafetyModuleValue()
        {
            // 7000 has the same value on the servo and the safety module (0x11), so it shows "OK";
            // 7001 has 3000 against 2500, so it shows "NG".
            ItemSOMPrmConfigSafetyUnconformityInfo info = new ItemSOMPrmConfigSafetyUnconformityInfo { nCount = 2 };
            info.nParamNo[0] = 7000; info.nServoParamValue[0] = 0x11; info.nSafetyParamValue[0] = 0x11;
            info.nParamNo[1] = 7001; info.nServoParamValue[1] = 3000; info.nSafetyParamValue[1] = 2500;
            _model.m_pSafetyUnconformInfo = info;

            // Job 2 builds the rows from m_pSafetyUnconformInfo and takes each name from the
            // drive's parameter.
            _model.SOMPrmConfigBegin(2);
            Assert.Equal(2, _model.SOMServoPrm.Length);
            Assert.Equal("OK", _model.SOMServoPrm[0].strSOMPrmWriteCheck);
            Assert.Equal("Safe Speed Limit", _model.SOMServoPrm[1].strSOMPrmName);
            Assert.Equal("3000", _model.SOMServoPrm[1].strSOMPrmSvRead);
            Assert.Equal("2500", _model.SOMServoPrm[1].strSOMPrmSvWrite);
            Assert.Equal("NG", _model.SOMServoPrm[1].strSOMPrmWriteCheck);
        }
    }
}

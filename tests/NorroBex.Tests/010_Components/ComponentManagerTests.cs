/*
 * Exercises ComponentManager's two-level registry: top-level servos are added under uint.MaxValue,
 * and each servo is the parent of its axes. xUnit builds a new class instance for every test, so
 * each test starts from an empty manager.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Components.Manager;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>ComponentManager (010): the registry of servos and their axes.</summary>
    public class ComponentManagerTests
    {
        private readonly ComponentManager _mgr = new ComponentManager(new EventAggregator());

        [Fact]
        public void RegistryHoldsServosWithTheirAxes()
        {
            uint servo = _mgr.AddComponent(uint.MaxValue);
            uint axis1 = _mgr.AddComponent(servo);
            uint axis2 = _mgr.AddComponent(servo);
            uint other = _mgr.AddComponent(uint.MaxValue);

            Assert.Equal(new List<uint> { servo, other }, _mgr.GetComponentList(uint.MaxValue));
            Assert.Equal(new List<uint> { axis1, axis2 }, _mgr.GetComponentList(servo));
            Assert.Equal(servo, _mgr.GetComponentParentID(axis2));
            Assert.Equal(new List<uint> { axis1, axis2 }, _mgr.GetAxisComponentIDList());

            // Removing a servo takes its axes with it. After removal the axis lookup returns null,
            // and only the other servo is left at top level.
            Assert.True(_mgr.RemoveComponent(servo));
            Assert.Null(_mgr.GetComponent(axis1));
            Assert.Equal(new List<uint> { other }, _mgr.GetComponentList(uint.MaxValue));
        }

        [Fact]
        public void AxisInfoWithoutExtensionAddressAlsoGoesToTheServo()
        {
            uint servo = _mgr.AddComponent(uint.MaxValue);
            uint axis = _mgr.AddComponent(servo);
            EvlavanServoAXIS_INFO info = new EvlavanServoAXIS_INFO();

            // With a nonzero exaddr, the axis info stays on the axis and the servo keeps an empty
            // serial. With exaddr 0, the same info is also set on the parent servo.
            info.cSerialNo = "ext";
            info.exaddr = 1;
            _mgr.SetComponentAxisInfo(axis, info);
            Assert.Equal("", _mgr.GetComponentAxisInfo(servo).cSerialNo);

            info.cSerialNo = "main";
            info.exaddr = 0;
            _mgr.SetComponentAxisInfo(axis, info);
            Assert.Equal("main", _mgr.GetComponentAxisInfo(servo).cSerialNo);
        }
    }
}

/*
 * Tests FuncCallService against a Unity container from FunctionDrive.Register, with an in-memory
 * region manager and one unit whose single axis is a SimAxis attached to SimDrive. It checks two
 * things: how function ids map to views in named regions, and how locks taken through the unit or
 * the axis are counted on that axis. The constructor builds a fresh component tree and drive
 * attachment for each test instance, so no locks carry over between tests.
 */
using System.Collections.Generic;
using System.Threading;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using NorroBex.Components.Manager;
using NorroBex.Infrastructure.Interfaces;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>FuncCallService (017): its function table and its count of the functions running on an axis (drive stand-in).</summary>
    [Collection("Drive")]
    public class FuncCallServiceTests
    {
        /// <summary>
        /// Shared by every instance. Each constructor increments it with Interlocked before
        /// attaching, so the first test's axis gets drive index 401, the next 402, and so on.
        /// </summary>
        private static int _nextIndex = 400;
        /// <summary>
        /// Registered as the container's IRegionManager before the service is built. The view test
        /// adds regions to it afterwards.
        /// </summary>
        private readonly ShellRegions _regions = new ShellRegions();
        private readonly FuncCallService _service;
        private readonly uint _unit;
        private readonly uint _axis;
        /// <summary>
        /// The drive index the SimAxis was attached at. It is kept so a test can detach the axis
        /// and attach the same SimAxis again at the same index.
        /// </summary>
        private readonly ushort _axisIndex;
        private readonly SimAxis _simAxis;

        /// <summary>
        /// The shell's regions by name. Prism's RegionManager finds its regions through WPF, so the
        /// regions are held here.
        /// </summary>
        private class ShellRegions : List<IRegion>, IRegionManager, IRegionCollection
        {
            /// <summary>
            /// Regions returns the list itself, so one object serves as both the manager and its
            /// region collection.
            /// </summary>
            public IRegionCollection Regions { get { return this; } }
            /// <summary>
            /// List.Find yields null when no region has the name, which makes
            /// ContainsRegionWithName false.
            /// </summary>
            public IRegion this[string regionName] { get { return Find(r => r.Name == regionName); } }
            /// <summary>
            /// Removes every region with the name and is true only if at least one was removed.
            /// </summary>
            public bool Remove(string regionName) { return RemoveAll(r => r.Name == regionName) > 0; }
            public bool ContainsRegionWithName(string regionName) { return this[regionName] != null; }
            /// <summary>
            /// Returns a new, empty ShellRegions that shares nothing with this one.
            /// </summary>
            public IRegionManager CreateRegionManager() { return new ShellRegions(); }
            /// <summary>
            /// RegisterViewWithRegion and RequestNavigate do nothing, so views only appear in a
            /// region when a test adds them directly.
            /// </summary>
            public IRegionManager RegisterViewWithRegion(string regionName, System.Type viewType) { return this; }
            public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters) { }
        }

        /// <summary>A view in a region, known by its type name as the table names it.</summary>
        private class ShownView
        {
            private readonly string _typeName;
            /// <summary>
            /// Only ToString is overridden, so the type name string is all that tells one ShownView
            /// from another.
            /// </summary>
            public ShownView(string typeName) { _typeName = typeName; }
            public override string ToString() { return _typeName; }
        }

        /// <summary>
        /// Unity resolves the registered IRegionManager when asked, so the region manager only has
        /// to be registered before the service reads it. Here it is registered before
        /// FuncCallService is constructed.
        /// </summary>
        public FuncCallServiceTests()
        {
            IUnityContainer container = new UnityContainer();
            ComponentManager components = FunctionDrive.Register(container);
            container.RegisterInstance<IRegionManager>(_regions);
            _service = new FuncCallService(container);

            // The unit is added with parent uint.MaxValue, and the axis is then added with the
            // unit's id as its parent.
            _unit = components.AddComponent(uint.MaxValue);
            _axis = components.AddComponent(_unit);
            _simAxis = SimDrive.MakeAxis(SimDrive.Models[0], "F0001", "Axis F", 400u, 1, 0, false);
            _axisIndex = SimDrive.Attach((ushort)Interlocked.Increment(ref _nextIndex), _simAxis);
            // Links the axis component to the drive index. The tests that pass _unit depend on the
            // service finding the drive through this axis.
            components.SetComponentAxisIndex(_axis, _axisIndex);
        }

        [Fact]
        public void FunctionIdIsLookedUpAsItsModuleViewInItsRegion()
        {
            var docking = new Region { Name = "DockingRegion" };
            _regions.Regions.Add(docking);
            _regions.Regions.Add(new Region { Name = "DialogRegion" });
            // Both regions exist but hold no view, so the lookup is false.
            Assert.False(_service.IsViewExist(SigmaFuncExecuteID.Parameter));

            docking.Add(new ShownView("NorroBex.Modules.Parameter.Views.ParameterView"));
            Assert.True(_service.IsViewExist(SigmaFuncExecuteID.Parameter));
            // Only the Parameter view was added, so other module ids stay false.
            Assert.False(_service.IsViewExist(SigmaFuncExecuteID.Monitor));
            Assert.False(_service.IsViewExist(SigmaFuncExecuteID.Offline));
            // A function of the drive's own (legacy) range has no view.
            Assert.False(_service.IsViewExist(SigmaFuncExecuteID.USERCONST));
        }

        [Fact]
        public void ActiveFunctionsAreCountedOnTheAxisOfTheUnit()
        {
            Assert.Equal(0u, _service.GetActiveFuncCount(_unit));
            Assert.False(_service.IsFunctionOperationStatus());

            // A drive function locked as its window opens runs on the unit's axis.
            Assert.Equal(0u, _service.FunctionLock(SigmaFuncExecuteID.JOGOPERATION, _unit));
            // The lock was taken through the unit id, yet IsLaunchFunc reports it on the axis id.
            Assert.True(_service.IsLaunchFunc(SigmaFuncExecuteID.JOGOPERATION, _axis));
            Assert.Equal(1u, _service.GetActiveFuncCount(_unit));
            // While JOGOPERATION holds its lock, asking to run it again returns the still-running
            // code instead of 0.
            Assert.Equal((uint)SigmaReturnCode.IFFUNC_FUNC_RESULT_ERROR_STILL_RUNNING, _service.CanFuncExecute(SigmaFuncExecuteID.JOGOPERATION, _axis));

            // A lock taken by one of the service's own screens is left out of the count, but not
            // out of the count that includes them.
            Assert.Equal(0u, _service.FunctionLock(SigmaFuncExecuteID.SwAdvTune2, _unit));
            // The unit and the axis give the same count. The second lock raises only the count
            // that includes the service's own screens: 1 becomes 2.
            Assert.Equal(1u, _service.GetActiveFuncCount(_axis));
            Assert.Equal(2u, _service.GetActiveFuncCountIncludedSafety(_axis));
            Assert.True(_service.IsFunctionOperationStatus());

            // Unlocking both returns both counts to 0 and clears the operation status.
            Assert.Equal(0u, _service.FunctionUnlock(SigmaFuncExecuteID.JOGOPERATION, _axis));
            Assert.Equal(0u, _service.FunctionUnlock(SigmaFuncExecuteID.SwAdvTune2, _axis));
            Assert.Equal(0u, _service.GetActiveFuncCountIncludedSafety(_axis));
            Assert.False(_service.IsFunctionOperationStatus());
        }

        [Fact]
        public void AServiceScreenLockTheDriveRefusesIsNotCounted()
        {
            // With the axis detached the drive cannot accept the lock, so FunctionLock returns
            // nonzero. The same SimAxis is attached again at the same index before the rest of the
            // test.
            SimDrive.Detach(_axisIndex);
            Assert.NotEqual(0u, _service.FunctionLock(SigmaFuncExecuteID.SwAATEX, _axis));
            SimDrive.Attach(_axisIndex, _simAxis);

            Assert.Equal(0u, _service.FunctionLock(SigmaFuncExecuteID.JOGOPERATION, _axis));
            // The count is 1 rather than 2, which shows the refused SwAATEX lock left no entry
            // behind.
            Assert.Equal(1u, _service.GetActiveFuncCount(_axis));
            Assert.Equal(0u, _service.FunctionUnlock(SigmaFuncExecuteID.JOGOPERATION, _axis));
        }
    }
}

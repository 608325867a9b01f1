/*
 * Builds a Unity container with the FunctionDrive registrations and one shared FunctionConnect,
 * then checks three ConnectModuleCommon helpers: moving the PC onto the chosen network, deciding
 * whether a PC network setting is usable, and formatting an adapter's display text. Each test
 * starts and ends with the three settings XML files deleted from the working directory, so a
 * network set by one test cannot carry into the next. The "Drive" collection keeps xUnit from
 * running these tests in parallel with the other tests of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Practices.Unity;
using NorroBex.Functions.Connect;
using NorroBex.Infrastructure;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Modules.Connect;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>
    /// The connect screens (020) joined as ConnectModule registers them, over FunctionConnect (012)
    /// and the drive stand-in. Their view models hold WPF types, so the paths tested are the ones
    /// of the module's shared code that show no window.
    /// </summary>
    [Collection("Drive")]
    public class ConnectTests : IDisposable
    {
        /// <summary>
        /// The files the constructor and Dispose remove, named relative to the current working
        /// directory.
        /// </summary>
        private static readonly string[] SettingFiles = { "PCNetworkInfo.xml", "ConnectDetectInfo.xml", "ComSettingInfo.xml" };
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly IFunctionConnect _connect;

        public ConnectTests()
        {
            // Clearing first removes files an earlier run left behind; File.Delete does not throw
            // when a file is already missing.
            Dispose();
            FunctionDrive.Register(_container);
            // With ContainerControlledLifetimeManager, every later Resolve of IFunctionConnect
            // returns this one instance.
            _container.RegisterType<IFunctionConnect, FunctionConnect>(new ContainerControlledLifetimeManager());
            _connect = _container.Resolve<IFunctionConnect>();
        }

        public void Dispose()
        {
            foreach (string file in SettingFiles)
            {
                File.Delete(file);
            }
        }

        private CMAP_NetworkAdapterInfo Loopback()
        {
            List<CMAP_NetworkAdapterInfo> adapters = new List<CMAP_NetworkAdapterInfo>();
            Assert.Equal(MAPErrorCode.NONE, _connect.GetNetWorkAdapterList(ref adapters));
            // Find returns null when no adapter has the loopback address.
            return adapters.Find(a => a.IPInfo.IPAddress == "127.0.0.1");
        }

        [Fact]
        public void ControllerSearchAndPingFirstPutThePCOnTheChosenNetwork()
        {
            // As the PC network dialog leaves it: the loopback adapter, with its own address. A
            // refusal shows a message box, whose service holds WPF types.
            CMAP_NetworkAdapterInfo loopback = Loopback();
            _connect.SetPCNetwork(new PCNetworkInfoData { target = loopback, temporary = loopback.Clone(), autoip = false, backup = false });

            // The adapter handed back is the one the search result view is given.
            CMAP_NetworkAdapterInfo adapter = null;
            // The message box service argument is null, so the call has to take the success path
            // to pass.
            Assert.True(ConnectModuleCommon.ChangePCNetwork(_connect, null, _container.Resolve<IResourceService>(), ref adapter));
            Assert.Equal(loopback.AdapterName, adapter.AdapterName);
            Assert.Equal("127.0.0.1", adapter.IPInfo.IPAddress);
        }

        [Fact]
        public void PCNetworkIsUsableOnlyWithAnAdapterAnAddressAndAMask()
        {
            CMAP_NetworkAdapterInfo adapter = new CMAP_NetworkAdapterInfo { AdapterName = "eth0" };
            adapter.IPInfo.IPAddress = "127.0.0.1";
            adapter.IPInfo.SubnetMask = "255.0.0.0";
            Assert.True(ConnectModuleCommon.CheckPCNetwork(new PCNetworkInfoData { target = adapter, temporary = adapter }));

            // A null target fails even though the temporary adapter is complete.
            Assert.False(ConnectModuleCommon.CheckPCNetwork(new PCNetworkInfoData { target = null, temporary = adapter }));
            CMAP_NetworkAdapterInfo noMask = adapter.Clone();
            // A mask of a single space counts as missing, so blank text is rejected just like
            // empty text.
            noMask.IPInfo.SubnetMask = " ";
            Assert.False(ConnectModuleCommon.CheckPCNetwork(new PCNetworkInfoData { target = adapter, temporary = noMask }));
            CMAP_NetworkAdapterInfo noName = adapter.Clone();
            noName.AdapterName = "";
            // The adapter name is checked on the target, not on the temporary adapter.
            Assert.False(ConnectModuleCommon.CheckPCNetwork(new PCNetworkInfoData { target = noName, temporary = adapter }));
        }

        [Fact]
        public void AdapterTextMarksAnAdapterWithoutAValidAddress()
        {
            CMAP_NetworkAdapterInfo adapter = new CMAP_NetworkAdapterInfo { FriendlyName = "Ethernet", Description = "LAN" };
            adapter.IPInfo.IsValid = true;
            // Valid text is FriendlyName, a colon, then Description; passing false leaves out the
            // colon and the description.
            Assert.Equal("Ethernet:LAN", ConnectModuleCommon.GetNetWorkAdapterString(adapter));
            Assert.Equal("Ethernet", ConnectModuleCommon.GetNetWorkAdapterString(adapter, false));
            adapter.IPInfo.IsValid = false;
            // An invalid address only adds the " ? " prefix and leaves the rest of the text
            // unchanged.
            Assert.Equal(" ? Ethernet:LAN", ConnectModuleCommon.GetNetWorkAdapterString(adapter));
            adapter.IPInfo = null;
            // With no IP information the result is an empty string rather than an exception.
            Assert.Equal("", ConnectModuleCommon.GetNetWorkAdapterString(adapter));
        }
    }
}

/*
 * Checks the Home menu in two steps. HomeDataManegeModel reads the shipped HomeItems.xml from
 * Data\Home under the test output folder, and HomeMenuModel maps each menu id to a route. The
 * constructor builds a container with an EventAggregator and recording objects for the services
 * HomeMenuModel takes. The tests then see which events the menu publishes and which service calls
 * it makes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.Models;
using Xunit;
using static NorroBex.Infrastructure.Events.HomeModuleEvents;

namespace NorroBex.Tests
{
    /// <summary>008 Home: the shipped menu file (HomeDataManegeModel) and the routing of each menu entry (HomeMenuModel).</summary>
    public class HomeTests
    {
        /// <summary>
        /// The same aggregator goes into the container, so the test's subscriptions see what the
        /// menu publishes.
        /// </summary>
        private readonly IEventAggregator _events = new EventAggregator();
        private readonly RecordingService<IFunctionService> _funcCall = new RecordingService<IFunctionService>();
        private readonly RecordingService<ILaunchService> _launch = new RecordingService<ILaunchService>();
        private readonly HomeMenuModel _menu;

        public HomeTests()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance(_events);
            container.RegisterInstance(_funcCall.Object);
            container.RegisterInstance(_launch.Object);
            container.RegisterInstance(new RecordingService<IErrorService>().Object);
            container.RegisterInstance(new RecordingService<IApplicationInfoService>().Object);
            _menu = new HomeMenuModel(container);
        }

        [Fact]
        public void ShippedHomeItemsAreReadAndEveryMenuHasARoute()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Home", "HomeItems.xml");
            // Instance is a single shared model; the file is loaded into it before any query.
            HomeDataManegeModel.Instance.ReadFile_DataItem(XDocument.Load(file));

            var items = new List<HomeDataItem>();
            Assert.True(HomeDataManegeModel.Instance.GetDataItemList(ref items));
            Assert.Contains(items, i => i.itemId == "Help");
            var menus = new List<HomeDataMenu>();
            // The Help item's menus come back in the file's order: Help, then Version.
            Assert.True(HomeDataManegeModel.Instance.GetDataMenuListByItemId(ref menus, "Help"));
            Assert.Equal(new[] { "Help", "Version" }, menus.Select(m => m.menuId));
            // An item id that is not in the file returns false.
            Assert.False(HomeDataManegeModel.Instance.GetDataMenuListByItemId(ref menus, "NoSuchItem"));

            eMenuType type = eMenuType.Unknown;
            // Every menu of every item must map to a type; a failure reports its menu id.
            foreach (HomeDataMenu menu in items.SelectMany(i => i.dataMenuList))
            {
                Assert.True(_menu.GetMenuType(menu.menuId, ref type), menu.menuId);
            }
        }

        /// <summary>
        /// MenuStart itself names WPF's MessageBox (for an unknown id), which Mono cannot load, so
        /// the route it takes is followed here: GetMenuType, then the handler of that route.
        /// </summary>
        [Fact]
        public void MenuEntriesPublishTheirEventOrCallTheirService()
        {
            var started = new List<StartType>();
            var saved = new List<SaveType>();
            var added = new List<AddInType>();
            // The true keeps a strong reference to each subscriber, so the list Add delegates are
            // not dropped before the menus run.
            _events.GetEvent<StartEvents>().Subscribe(started.Add, true);
            _events.GetEvent<SaveEvents>().Subscribe(saved.Add, true);
            _events.GetEvent<AddInEvents>().Subscribe(added.Add, true);
            // SupportModel has a type of its own, but its route is the same FunctionService
            // handler.
            var routes = new Dictionary<eMenuType, Action<string>>
            {
                { eMenuType.HomeEventStartType, _menu.MenuStart_HomeEventStartType },
                { eMenuType.HomeEventSaveType, _menu.MenuStart_HomeEventSaveType },
                { eMenuType.HomeEventAddInType, _menu.MenuStart_HomeEventAddInType },
                { eMenuType.FunctionService, _menu.MenuStart_FunctionService },
                { eMenuType.HomeEventSupportModel, _menu.MenuStart_FunctionService },
                { eMenuType.LaunchService, _menu.MenuStart_LaunchService },
            };

            eMenuType type = eMenuType.Unknown;
            foreach (string id in new[] { "Online", "OpenProjectFile", "UserDataSetting", "SaveAs", "SWDAdd", "Version", "SupportModel", "Help" })
            {
                Assert.True(_menu.GetMenuType(id, ref type), id);
                // A menu id whose type is missing from this table would throw KeyNotFoundException
                // here.
                routes[type](id);
            }
            // ServoManual has no route in the Home menu.
            Assert.False(_menu.GetMenuType("ServoManual", ref type));

            Assert.Equal(new[] { StartType.Online, StartType.OpenProjectFile, StartType.UserDataSetting }, started.ToArray());
            Assert.Equal(new[] { SaveType.SaveAs }, saved.ToArray());
            Assert.Equal(new[] { AddInType.SWDAdd }, added.ToArray());
            // Each call is recorded as the method name with its arguments: FuncExecute gets the
            // menu id and a List of uint.
            Assert.Equal(new[] { "FuncExecute(Version,System.Collections.Generic.List`1[System.UInt32])", "FuncExecute(SupportModel,System.Collections.Generic.List`1[System.UInt32])" }, _funcCall.Calls);
            // Help goes to the launch service as HelpExecute with two empty arguments.
            Assert.Equal(new[] { "HelpExecute(,)" }, _launch.Calls);
        }
    }
}

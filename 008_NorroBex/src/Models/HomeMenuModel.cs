/*
 * Turns a menu ID chosen on the home screen into an action. A fixed table maps each known ID to a
 * category, and MenuStart dispatches on that category to one handler. The handler either parses
 * the ID into an event enum and publishes it through the event aggregator, parses it into a
 * function ID and runs it through the function service, or starts help through the launch service.
 * Services are resolved once from the container in the constructor, and a parse failure is passed
 * to the error service instead of being thrown.
 */
using System.Windows;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using NorroBex.Infrastructure.Events;
using System;
using NorroBex.Infrastructure.Interfaces;
using System.Collections.Generic;
using NorroBex.Infrastructure;

namespace NorroBex.Models
{
    class HomeMenuModel
    {
        #region -- 定数

        #endregion

        #region -- メンバ変数                                
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFunctionService _funcCallService;
        private readonly ILaunchService _launchService;
        private readonly IErrorService _errorService;
        private readonly IApplicationInfoService _appInfoService;

        #region - 現状
        private bool _disposed;
        #endregion
        #endregion

        #region -- プロパティ変数       
        #endregion

        #region -- private
        /// <summary>
        /// Keys are case-sensitive. Each key must also be a member name of the enum its handler
        /// parses, e.g. "SaveAs" must exist in SaveType and "Version" in SigmaFuncExecuteID. An ID
        /// missing from this table never reaches a handler.
        /// </summary>
        private Dictionary<string, eMenuType> MenuType = new Dictionary<string, eMenuType>()
        {
            { "Offline", eMenuType.HomeEventStartType },
            { "Online", eMenuType.HomeEventStartType },
            { "OpenProjectFile", eMenuType.HomeEventStartType },
            { "OpenDataFile", eMenuType.HomeEventStartType },
            { "UserLogin", eMenuType.HomeEventStartType },
            { "UserDataSetting", eMenuType.HomeEventStartType },
            { "SaveOverWrite", eMenuType.HomeEventSaveType },
            { "SaveAs", eMenuType.HomeEventSaveType },
            { "LangSetting", eMenuType.FunctionService },
            { "SWDAdd", eMenuType.HomeEventAddInType },
            { "SupportModel", eMenuType.HomeEventSupportModel },
            { "Help", eMenuType.LaunchService },
            { "Version", eMenuType.FunctionService }
        };

        #endregion

        #region -- public

        #region - 向け
        /// <summary>
        /// Each Resolve fails if the container has no registration for that interface, so all five
        /// services must be registered before this model is built.
        /// </summary>
        public HomeMenuModel(IUnityContainer container)
        {
            _container = container;
            _eventAggregator = container.Resolve<IEventAggregator>();
            _funcCallService = container.Resolve<IFunctionService>();
            _launchService = container.Resolve<ILaunchService>();
            _errorService = container.Resolve<IErrorService>();
            _appInfoService = container.Resolve<IApplicationInfoService>();
        }
        #endregion

        #region - IDisposable
        /// <summary>Resources release process</summary>
        /// <param name="disposing">True: dispose managed resources</param>
        /// <remarks>
        ///   If the derived class release by the overriding does not require,
        ///  it is not necessary to call this method.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated calls into no-ops. Only an explicit Dispose clears the
            // table; after that MenuType is null and GetMenuType throws, so no menu calls may
            // follow disposal.
            if (_disposed) return;
            _disposed = true;
            if (disposing)
            {
                MenuType.Clear();
                MenuType = null;
            }
        }

        /// <summary>Destructor</summary>
        ~HomeMenuModel()
        {
            Dispose(false);
        }

        /// <summary>Resources release process</summary>
        /// <remarks>
        ///   It's not necessary to should compel override
        ///   this method in the derived class.
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is skipped because its Dispose(false) would only set the flag.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region - メニュー呼出し
        /// <summary>
        /// menuType is written only on a hit; on a miss it keeps the caller's value and the method
        /// returns false.
        /// </summary>
        public bool GetMenuType( string menuId, ref eMenuType menuType)
        {
            eMenuType mType = eMenuType.Unknown;
            if(MenuType.TryGetValue(menuId, out mType))
            {
                menuType = mType;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void MenuStart(string menuId)
        {
            eMenuType menuType = eMenuType.Unknown;
            // On a miss the notice is shown and menuType stays Unknown, so the switch below falls
            // to default and nothing runs.
            if(!GetMenuType(menuId, ref menuType))
            {
                MessageBox.Show("本メニューは未実装です。");
            }

            switch (menuType)
            {
                case eMenuType.HomeEventStartType:
                    {
                        MenuStart_HomeEventStartType(menuId);
                        return;
                    }
                case eMenuType.HomeEventSaveType:
                    {
                        MenuStart_HomeEventSaveType(menuId);
                        return;
                    }
                case eMenuType.HomeEventAddInType:
                    {
                        MenuStart_HomeEventAddInType(menuId);
                        return;

                    }
                case eMenuType.FunctionService:
                    {
                        MenuStart_FunctionService(menuId);
                        return;

                    }
                case eMenuType.LaunchService:
                    {
                        MenuStart_LaunchService(menuId);
                        return;
                    }
                // Support-model IDs go through the function service path, so "SupportModel" is
                // parsed as a SigmaFuncExecuteID member.
                case eMenuType.HomeEventSupportModel:
                    {
                        MenuStart_FunctionService(menuId);
                        return;
                    }
                default:
                    {
                        return;
                    }
            }
        }
        public void MenuStart_HomeEventStartType(string menuId)
        {
            HomeModuleEvents.StartType startType;
            try
            {
                // Enum.Parse is case-sensitive and throws ArgumentException when the name is not a
                // member; that case is reported and nothing is published. The save, add-in and
                // function handlers below follow the same pattern with their own enums.
                startType = (HomeModuleEvents.StartType)Enum.Parse(typeof(HomeModuleEvents.StartType), menuId);
            }
            catch (ArgumentException ex)
            {
                _errorService.SetErrorException(ex);
                return;
            }

            // Subscribers of StartEvents receive the parsed value, e.g. when "Offline" parses,
            // they get StartType.Offline.
            _eventAggregator.GetEvent<HomeModuleEvents.StartEvents>().Publish(startType);
        }

        public void MenuStart_HomeEventSaveType(string menuId)
        {
            HomeModuleEvents.SaveType saveType;
            try
            {
                saveType = (HomeModuleEvents.SaveType)Enum.Parse(typeof(HomeModuleEvents.SaveType), menuId);
            }
            catch (ArgumentException ex)
            {
                _errorService.SetErrorException(ex);
                return;
            }

            // Same flow as the start handler, but published on SaveEvents with a SaveType value.
            _eventAggregator.GetEvent<HomeModuleEvents.SaveEvents>().Publish(saveType);
        }

        public void MenuStart_HomeEventAddInType(string menuId)
        {
            HomeModuleEvents.AddInType addInType;
            try
            {
                addInType = (HomeModuleEvents.AddInType)Enum.Parse(typeof(HomeModuleEvents.AddInType), menuId);
            }
            catch (ArgumentException ex)
            {
                _errorService.SetErrorException(ex);
                return;
            }

            // Same flow, published on AddInEvents; "SWDAdd" is the only table ID routed here.
            _eventAggregator.GetEvent<HomeModuleEvents.AddInEvents>().Publish(addInType);
        }


        public void MenuStart_FunctionService(string menuId)
        {
            SigmaFuncExecuteID funcType;
            try
            {
                funcType = (SigmaFuncExecuteID)Enum.Parse(typeof(SigmaFuncExecuteID), menuId);
            }
            catch (ArgumentException ex)
            {
                _errorService.SetErrorException(ex);
                return;
            }

            // The function is started with an empty parameter list.
            List<uint> initPara = new List<uint>();

            _funcCallService.FuncExecute(funcType, initPara);
        }

        public void MenuStart_LaunchService(string menuId)
        {
            // Help is started with two empty strings whatever the ID; "Help" is the only table ID
            // routed here.
            _launchService.HelpExecute("","");
        }

        #endregion

        #endregion

    }
}

/*
 * Holds the assistant menu's tab visibility on a Prism BindableBase, so bound views refresh when
 * it changes. The constructor resolves the interprocess communication and resource services from
 * the Unity container and keeps them in read-only fields.
 */
using System.Windows;
using NorroBex.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Unity;

namespace NorroBex.Modules.Assistant.DataItem
{
    public class AssistantItemMenuEnabled : BindableBase
    {
        private readonly IInterprocessComService _interprocComService;
        private readonly IResourceService _resourceService;
        private Visibility _tabServoItemVisibility;
        
        public AssistantItemMenuEnabled(IUnityContainer container)
        {
            _interprocComService = container.Resolve<IInterprocessComService>();
            _resourceService = container.Resolve<IResourceService>();
        }
        
        /// <summary>
        /// サーボ補助機能用タブの表示
        /// </summary>
        public Visibility TabServoItemVisibility
        {
            get => _tabServoItemVisibility;
            set
            {
                // The setter notifies on every assignment, even when the value is unchanged. Until
                // first set, the field holds Visibility.Visible, the enum's default.
                _tabServoItemVisibility = value;
                OnPropertyChanged(() => TabServoItemVisibility);
            }
        }
    }      
}

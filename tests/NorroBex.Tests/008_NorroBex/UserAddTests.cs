using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using NorroBex.Infrastructure.Interfaces;
using NorroBex.ViewModels;
using Xunit;

namespace NorroBex.Tests
{
    /// <summary>008 users: the ID/password rules of UserAddViewModel (4 to 16 printable ASCII characters, no space).</summary>
    public class UserAddTests
    {
        /// <summary>
        /// The message the OK button shows, known by its resource key. No message-box double loads
        /// under Mono: IMessageBoxService.ShowDangerMsg names WPF's HorizontalAlignment, so a class
        /// implementing it fails to load and a proxy of it crashes the runtime. The box is null:
        /// the OK handler stops where it would show it.
        /// </summary>
        private static string AddUser(string userId, string password)
        {
            var resources = new RecordingService<IResourceService>((name, args) => args[1]);
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(resources.Object);
            container.RegisterInstance<IMessageBoxService>(null);
            var viewModel = new UserAddViewModel(container) { UserId = userId, Password = password };
            Assert.Throws<NullReferenceException>(() => ((DelegateCommand)viewModel.OkClickCommand).Execute());
            return Assert.Single(resources.Calls);
        }

        [Theory]
        [InlineData("abc", "password")]
        [InlineData("user", "0123456789abcdefg")]
        [InlineData("us er", "password")]
        [InlineData("user", "pässword")]
        public void AnIdOrPasswordBreakingTheRulesIsRefused(string userId, string password)
        {
            Assert.Equal("GetResourceString(NorroBex.Properties.Resources,UserAddUserIdOrPasswordCharacterLimitUsed)", AddUser(userId, password));
        }

        [Fact]
        public void AValidIdAndPasswordGoOnToTheUserDatabase()
        {
            // No userinfo.mdb here: the add stops at the database check that follows the rules.
            Assert.Equal("GetResourceString(NorroBex.Properties.Resources,UserSettingAddDeleteFailure)", AddUser("user", "0123456789abcdef"));
        }
    }
}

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
        private const string RuleMessage = "UserAddUserIdOrPasswordCharacterLimitUsed";

        /// <summary>The message the OK button shows: the message box gets the resource key as its text.</summary>
        private static string AddUser(string userId, string password)
        {
            var messages = new List<string>();
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new RecordingService<IResourceService>((name, args) => args[1]).Object);
            container.RegisterInstance(new RecordingService<IMessageBoxService>((name, args) => { messages.Add((string)args[0]); return null; }).Object);
            var viewModel = new UserAddViewModel(container) { UserId = userId, Password = password };
            ((DelegateCommand)viewModel.OkClickCommand).Execute();
            return Assert.Single(messages);
        }

        [Theory]
        [InlineData("abc", "password")]
        [InlineData("user", "0123456789abcdefg")]
        [InlineData("us er", "password")]
        [InlineData("user", "pässword")]
        public void AnIdOrPasswordBreakingTheRulesIsRefused(string userId, string password)
        {
            Assert.Equal(RuleMessage, AddUser(userId, password));
        }

        [Fact]
        public void AValidIdAndPasswordGoOnToTheUserDatabase()
        {
            // No userinfo.mdb here: the add stops at the database check that follows the rules.
            Assert.Equal("UserSettingAddDeleteFailure", AddUser("user", "0123456789abcdef"));
        }
    }
}

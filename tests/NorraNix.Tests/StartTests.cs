/*
 * xUnit checks of app start-up through the AppTest harness: a fresh start shows registration above
 * the main activity, and logging in shows MasterCell as the user name.
 */
using Xunit;

namespace NorraNix.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void J1_FreshInstallOpensRegistrationOverTheLoginScreen()
        {
            Assert.IsType<ActRegistration>(Dev.Top);
            // Going back leaves the registration screen, exposing the main activity beneath it.
            Dev.Back();
            Assert.IsType<ActMainActivity>(Dev.Top);
            AssertNoErrors();
        }

        [Fact]
        public void J3_LogInWithTrunkPrefixOpensPerformanceResults()
        {
            LogIn("0821234567");
            // The number is entered with a leading zero, yet the displayed user name must equal
            // MasterCell.
            Assert.Equal(MasterCell, Text("txtUserName"));
            AssertNoErrors();
        }
    }
}

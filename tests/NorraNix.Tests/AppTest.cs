using System;
using System.Linq;
using Android.App;
using Android.Host;
using NorraNix.ExternalData;
using Xunit;

// The app keeps static state (Common, the back-end store), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorraNix.Tests
{
    /// <summary>
    /// Each test: a freshly loaded back end and a fresh install of the app on a new device.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        public const string MasterCell = "27821234567";
        public const string MasterPassword = "Pass1234";

        protected readonly Device Dev;

        protected AppTest()
        {
            BackEnd.Reset();
            Common.SessionKey = "";
            Common.Username = "";
            Common.VersionNumber = "";
            Dev = Device.Start(typeof(ActMainActivity).Assembly);
        }

        public void Dispose()
        {
            Dev.Stop();
        }

        /// <summary>Waits until the condition holds, failing with the screen when it does not.</summary>
        protected void Wait(Func<bool> condition)
        {
            Assert.True(Dev.WaitUntil(condition), "Timed out on this screen:\n" + Dev.Screen());
        }

        protected void WaitFor<T>() where T : Activity
        {
            Wait(() => Dev.Top is T && !(Dev.OpenDialog is ProgressDialog));
        }

        protected void WaitForToast(string text)
        {
            Wait(() => Dev.Toasts.Any(t => t.Contains(text)));
        }

        /// <summary>From the start: leaves Registration and logs in on the login screen.</summary>
        protected void LogIn(string cell = MasterCell, string password = MasterPassword)
        {
            if (Dev.Top is ActRegistration) Dev.Back();
            WaitFor<ActMainActivity>();
            Dev.Type("txtUsername", cell);
            Dev.Type("txtPassword", password);
            Dev.Click("btnLogin");
            WaitFor<ActPerformanceResults>();
        }

        protected string Text(string idName)
        {
            return ((Android.Widget.TextView)Dev.Find(idName)).Text;
        }

        /// <summary>No error reached the back end's error log and nothing crashed on the UI thread.</summary>
        protected void AssertNoErrors()
        {
            Assert.Empty(BackEnd.ErrorLogs);
            Assert.Empty(Dev.Crashes);
        }
    }
}

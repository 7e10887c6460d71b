using System;
using System.IO;
using DralaRo.Licensing;
using DralaRo.Properties;
using Xunit;

// These tests move the application-data folder that the Send To and licence code write to: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DralaRo.Tests
{
    /// <summary>
    /// The licence file lives in the user's application data; under Mono that folder follows XDG_DATA_HOME, so
    /// each test gets a new, empty one.
    /// </summary>
    public class LicenseVerificationTests : IDisposable
    {
        const string WellFormedKey = "3MIAI-SPBTZ-G4AJF-EC3ZH-007AL";

        readonly string dataHome = Path.Combine(Path.GetTempPath(), "DralaRo.Tests.Licence." + Guid.NewGuid().ToString("N"));
        readonly string previousDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public LicenseVerificationTests()
        {
            Directory.CreateDirectory(dataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", previousDataHome);
            Directory.Delete(dataHome, true);
        }

        [Fact]
        public void NewInstallIsInTrial()
        {
            var licence = new LicenseVerification();

            Assert.True(licence.IsTrial);
            Assert.False(licence.IsTrialExpired());
            Assert.Equal("", licence.RegisteredToForAboutDialog);
        }

        [Fact]
        public void RefusedActivationKeepsTheTrialAndRecordsTheRefusal()
        {
            Settings.Default.ActivationServerUrl = StubWeb.Server.BaseUrl + "activation.vendor.example/activate";
            var licence = new LicenseVerification();

            Assert.True(licence.IsValidLicenseKey(WellFormedKey, "buyer@example.com"));
            Assert.False(licence.IsValidLicenseInformation(WellFormedKey, "buyer@example.com"));
            Assert.Equal(LicenseVerification.ActivationResults.Unknown, licence.ActivationResult);
            Assert.True(licence.IsTrial);
            Assert.True(new LicenseVerification().IsTrial);

            // An activation written into the licence file by hand is asked of the server again at start.
            File.WriteAllLines(A.H.LocalUserAppDataPath() + "License.dat", new[] { "3", "buyer@example.com", WellFormedKey });
            var restarted = new LicenseVerification();
            Assert.True(restarted.IsTrial);
            Assert.Equal(3, restarted.TrialAmountSaved);
        }

        [Fact]
        public void TrialExpiresWhenTheSavedCountReachesTheLimitAndStaysExpired()
        {
            var licence = new LicenseVerification();
            licence.TrialAmountSaved = 24;
            Assert.False(licence.IsTrialExpired());

            licence.TrialAmountSaved++;

            Assert.True(licence.IsTrialExpired());
            var restarted = new LicenseVerification();
            Assert.Equal(25, restarted.TrialAmountSaved);
            Assert.True(restarted.IsTrialExpired());
        }

        [Fact]
        public void MalformedKeyIsRejectedBeforeAnyRequest()
        {
            // A port nobody listens on: a request would end in NoInternet.
            Settings.Default.ActivationServerUrl = "http://127.0.0.1:" + WebServices.Server.FreePort() + "/";
            var licence = new LicenseVerification();

            // Two of the five groups, as while the key is typed.
            Assert.False(licence.IsValidLicenseKey("3MIAI-SPBTZ", "buyer@example.com"));
            Assert.False(licence.IsValidLicenseInformation("3MIAI-SPBTZ", "buyer@example.com"));
            Assert.Equal(LicenseVerification.ActivationResults.Unknown, licence.ActivationResult);
            Assert.True(licence.IsTrial);
        }
    }
}

using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using A;
using CommandLine.OptParse;
using DralaRo.Properties;
using WebServices;
using Xunit;

namespace DralaRo.Tests
{
    /// <summary>The program's shell: update check, error report by e-mail, command line, file types.</summary>
    public class ShellTests
    {
        // The checks below run as the start-up check (true), which opens no box but for an update.
        const string Feed = "https://updates.example/muvundercover/update.xml";

        [Fact]
        public void UpdateCheckerReportsANewerReleaseWithItsUrlAndFileName()
        {
            StubWeb.Route("updates.example");
            string setup = "DralaRoSetup-" + UpdateFeed.Latest + ".exe";
            var checker = new UpdateChecker();

            Assert.True(checker.GetUpdateInformation(Feed, true));
            Assert.True(checker.UpdateAvailable);
            Assert.Equal("https://updates.example/muvundercover/" + setup, checker.UpdateURL);
            Assert.Equal(Path.Combine(Path.GetTempPath(), setup), checker.UpdateFilename);
        }

        [Fact]
        public void UpdateCheckerFindsNoUpdateWhenTheFeedHasThisVersion()
        {
            StubWeb.Route("updates.example");
            Version latest = UpdateFeed.Latest;
            UpdateFeed.Latest = typeof(UpdateChecker).Assembly.GetName().Version;
            try
            {
                var checker = new UpdateChecker();
                Assert.True(checker.GetUpdateInformation(Feed, true));
                Assert.False(checker.UpdateAvailable);
            }
            finally
            {
                UpdateFeed.Latest = latest;
            }
        }

        [Fact]
        public void UpdateCheckerReturnsFalseWhenTheFeedCannotBeRead()
        {
            StubWeb.Route("updates.example");
            var checker = new UpdateChecker();

            Assert.False(checker.GetUpdateInformation("https://updates.example/muvundercover/missing.xml", true));
            Assert.False(checker.UpdateAvailable);
        }

        [Fact]
        public void SendMailDeliversTheReportToTheSmtpServerOfTheSettings()
        {
            using (var receiver = new SmtpReceiver())
            {
                int port = Settings.Default.SmtpPort;
                Settings.Default.SmtpPort = receiver.Port;
                try
                {
                    new SendMail().SendMailMessage("user@example.org", "Exception Details: boom");
                }
                finally
                {
                    Settings.Default.SmtpPort = port;
                }

                SmtpReceiver.Mail mail = receiver.Received.Single();
                Assert.Equal("user@example.org", mail.From);
                Assert.Equal(new[] { Settings.Default.ErrorReportAddress }, mail.To);
                Assert.Contains("Exception Details: boom", mail.Data);
            }
        }

        [Fact]
        public void CommandLineListGoesToFilesAndAnUnknownOptionIsLeftOver()
        {
            // As App.AppStartup parses the command line.
            var arguments = new Arguments();
            Parser parser = ParserFactory.BuildParser(arguments);
            parser.CaseSensitive = false;
            parser.DupOptHandleType = DupOptHandleType.Allow;
            parser.UnknownOptHandleType = UnknownOptHandleType.NoAction;

            string[] rest = parser.Parse(new[] { "-f", "C:\\Temp\\list.mpl", "--unknown" });

            Assert.Equal(new[] { "C:\\Temp\\list.mpl" }, arguments.Files);
            Assert.Equal(new[] { "--unknown" }, rest);
        }

        [Fact]
        public void ImageExtensionsAreKnownByTheirHash()
        {
            Assert.True(H.IsImageExtension(".JPG"));
            Assert.False(H.IsImageExtension(".mp3"));
            Assert.Equal(ImageFormat.Gif, H.GetFormatFromExtn(".gif"));
            Assert.Equal(ImageFormat.Tiff, H.GetFormatFromExtn(".tiff"));
        }
    }
}

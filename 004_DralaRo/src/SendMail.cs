using System;
using System.Net.Mail;
using DralaRo.Properties;

namespace DralaRo
{
    /// <summary>
    /// Sends the error report by e-mail to ErrorReportAddress through the SMTP server that the
    /// SmtpServer and SmtpPort settings name (this machine unless changed).
    /// </summary>
    public class SendMail
    {
        /// <param name="fromAddress">The user's address for a reply, or "" for none.</param>
        /// <param name="body">The report.</param>
        public void SendMailMessage(string fromAddress, string body)
        {
            Settings settings = Settings.Default;
            try
            {
                using (MailMessage message = new MailMessage(string.IsNullOrEmpty(fromAddress) ? settings.ErrorReportAddress : fromAddress,
                    settings.ErrorReportAddress, Resources.errorReportSubject, body))
                using (SmtpClient client = new SmtpClient(settings.SmtpServer, settings.SmtpPort))
                {
                    client.Send(message);
                }
            }
            catch (Exception ex)
            {
                A.H.LogError("While sending the error report: ", ex);
            }
        }
    }
}

/*
 * Builds plain-text mail with MimeKit and sends it through one MailKit SMTP client kept for the
 * object's lifetime. Host and port are fixed at construction; the first send connects, later sends
 * reuse that connection, and Dispose disconnects and releases the client.
 */
using System;
using System.Text;

using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

namespace QUAVIVIA
{
    /// <summary>
    /// Sends mail through an SMTP server: the one given, else the one that the settings QUAVIVIA_SMTP_HOST and QUAVIVIA_SMTP_PORT name
    /// (default localhost, port 25).
    /// </summary>
    public class WebAccessSMTP : IDisposable
    {
        private readonly bool verbose;
        private readonly string smtpHost;
        private readonly int smtpPort;
        private readonly SmtpClient smtpClient = new SmtpClient();

        public WebAccessSMTP(bool verbose, string smtpHostP = "")
        {
            this.verbose = verbose;
            // The ?: binds looser than ??, so an empty argument falls back to QUAVIVIA_SMTP_HOST
            // and only then to localhost.
            smtpHost = smtpHostP != "" ? smtpHostP : Environment.GetEnvironmentVariable("QUAVIVIA_SMTP_HOST") ?? "localhost";
            // The port is always read from QUAVIVIA_SMTP_PORT, even when a host is passed; a
            // missing or non-numeric value gives 25.
            if (!int.TryParse(Environment.GetEnvironmentVariable("QUAVIVIA_SMTP_PORT"), out smtpPort)) smtpPort = 25;
        }

        public void Dispose()
        {
            // Disconnect(true) sends QUIT first; it is skipped when no send ever connected.
            if (smtpClient.IsConnected) smtpClient.Disconnect(true);
            smtpClient.Dispose();
        }

        /// <summary>
        /// sends a plain text message; an empty cc or bcc address is left out; encoding is the charset of the body (e.g. "utf-8")
        /// </summary>
        public void sendTextMessage(string senderEmailAddress, string recipientEmailAddress, string ccEmailAddress, string bccEmailAddress,
                                    string subject, string messageBody, string encoding)
        {
            // Lets Encoding.GetEncoding resolve code-page charsets such as windows-1252, which
            // .NET Core does not provide by default.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            MimeMessage message = new MimeMessage();
            message.From.Add(MailboxAddress.Parse(senderEmailAddress));
            message.To.Add(MailboxAddress.Parse(recipientEmailAddress));
            // MailboxAddress.Parse throws on a malformed address, so a bad address fails before
            // any connection is made.
            if (ccEmailAddress != "") message.Cc.Add(MailboxAddress.Parse(ccEmailAddress));
            if (bccEmailAddress != "") message.Bcc.Add(MailboxAddress.Parse(bccEmailAddress));
            message.Subject = subject;
            TextPart body = new TextPart("plain");
            body.SetText(Encoding.GetEncoding(encoding), messageBody);
            message.Body = body;

            // Auto lets MailKit choose SSL or STARTTLS from the port and what the server offers;
            // no login is sent.
            if (!smtpClient.IsConnected) smtpClient.Connect(smtpHost, smtpPort, SecureSocketOptions.Auto);
            smtpClient.Send(message);
            if (verbose) DebugTrace.Trace("WebAccessSMTP - message <" + subject + "> sent to <" + recipientEmailAddress + "> via " + smtpHost + ":" + smtpPort);
        }

        public static class DevelopmentHistoryAndDependencies
        {
            public static string name = "QUAVIVIA WebAccessSMTP";
            public static string[] historyLines = new string[]
            {
                "Version: 1.0 -- 2024-02-01",
                "  * text messages sent with MailKit",
                ""
            };
        }
    }
}

/*
 * Sends one HTML email over SMTP and records it in the email log. The constructor copies the
 * recipients, subject, body and attachment paths, and looks up the location's mail settings in
 * AppState. SendAsync builds a System.Net.Mail message, converts it to a MimeKit message and sends
 * it with MailKit. It chooses between the dispatch server settings and the general ones. A missing
 * location throws, while other failures come back as a false result with the error text. A log
 * entry is written only when the server's reply contains "ok", and errors in logging are
 * swallowed.
 */
using Common.DTOs.EmailLog;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using MailKit.Net.Smtp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dispatch.Static;
using MimeKit;

namespace Dispatch.Classes
{
    public class Email
    {
        private readonly List<string> _attachments;
        private readonly string _body;
        private readonly DefaultValueModel _defaultValues;
        private readonly EmailLogRepository _emailLogRepository;
        private readonly string _subject;
        private readonly List<string> _toAddresses;

        public Email(int locationId, EmailMessage emailMessage, EmailLogRepository emailLogRepository)
        {
            _toAddresses = emailMessage.ToAddresses;
            _subject = emailMessage.Subject;
            _body = emailMessage.Body;
            _attachments = emailMessage.Attachments;
            // Yields null when no settings match the location; that is checked in SendAsync, so
            // construction itself does not fail.
            _defaultValues = AppState.DefaultValues.FirstOrDefault(v => v.LocationId == locationId);
            _emailLogRepository = emailLogRepository;
        }

        /// <summary>
        /// The flag picks both the sender address and which server, port, SSL and login settings
        /// are used.
        /// </summary>
        public async Task<(bool success, string message)> SendAsync(bool useDispatchServer = true)
        {
            if (_defaultValues is null)
                throw new AppException("Invalid locationId in Email constructor.");

            if (_toAddresses.Count is 0)
                return (false, "Email does not have any 'To Addresses'");

            // From here on, any failure, such as a bad address, a missing attachment file, or a
            // failed connect, login or send, is returned as (false, message).
            try
            {
                using System.Net.Mail.MailMessage mailMessage = new();

                string dispatch = "dispatch@company.example";
                string noReply = "dispatch.noreply@company.example";

                mailMessage.From = new System.Net.Mail.MailAddress(useDispatchServer ? dispatch : noReply);
                mailMessage.Subject = _subject;
                mailMessage.IsBodyHtml = true;
                mailMessage.Body = _body;

                foreach (string address in _toAddresses)
                    mailMessage.To.Add(new System.Net.Mail.MailAddress(address));

                if (_attachments is not null)
                    foreach (string attachment in _attachments)
                        mailMessage.Attachments.Add(new System.Net.Mail.Attachment(attachment));

                // MimeKit provides an explicit conversion from a System.Net.Mail message. This
                // lets the message be built with the framework types and sent with MailKit's
                // client.
                MimeMessage message = (MimeMessage)mailMessage;
                using SmtpClient client = new();
                if (useDispatchServer)
                {
                    // A port left unset falls back to 25; for example, with a null DispEmailPort
                    // and DispEmailSsl false, the client connects to DispEmailServer on port 25
                    // without SSL.
                    client.Connect(_defaultValues.DispEmailServer, _defaultValues.DispEmailPort ?? 25, _defaultValues.DispEmailSsl);
                    client.Authenticate(_defaultValues.DispEmailUsername, _defaultValues.DispEmailPassword);
                }
                else
                {
                    client.Connect(_defaultValues.EmailServer, _defaultValues.EmailPort ?? 25, _defaultValues.EmailSsl);
                    client.Authenticate(_defaultValues.EmailUserName, _defaultValues.EmailPassword);
                }
                // Set after Connect and Authenticate, this 10-second timeout covers the send and
                // disconnect that follow.
                client.Timeout = 10000;
                string response = await client.SendAsync(message);
                await client.DisconnectAsync(true);

                // The match ignores case. A reply such as "2.0.0 Ok: queued" is logged, but a
                // reply without "ok" still returns true below, with no log entry.
                if (response.ToLower().Contains("ok"))
                    await CreateEmailLogEntry(mailMessage);

                return (true, response);
            }
            catch (Exception e)
            {
                return (false, e.Message);
            }
        }

        private async Task CreateEmailLogEntry(System.Net.Mail.MailMessage mailMessage)
        {
            string attachmentNames = string.Empty;
            // Keeps the text after the last backslash of each path, each followed by a semicolon.
            // For example, "C:\docs\a.pdf" and "b.txt" give "a.pdf;b.txt;".
            if (_attachments is not null)
                foreach (string attachment in _attachments)
                    attachmentNames += $"{attachment.Split("\\").Last()};";

            EmailLogDto emailLogEntry = new()
            {
                Attachments = attachmentNames,
                Body = _body,
                DateSent = DateTime.Now,
                Dispatcher = AppState.CurrentUser.FullNameAndIccNumber,
                EmailAddresses = string.Join(";", _toAddresses),
                Subject = _subject
            };

            // Errors are swallowed so that a failed log write cannot turn an email that was
            // already sent into a failed result.
            try
            {
                await _emailLogRepository.Create(emailLogEntry);
            }
            catch (Exception)
            {
                // Ignore these errors.
            }
        }
    }
}

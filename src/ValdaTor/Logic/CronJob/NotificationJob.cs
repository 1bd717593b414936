/*
 * Delivers queued messages. Program schedules SendPendingAsync every minute. Each run loads every
 * unsent QueueBucket row, sends SMS items by HTTP POST and all other items by SMTP, and saves
 * every outcome in one SaveChanges at the end. A failure on one item only raises its Attempts
 * count and leaves it unsent, so the next run tries it again.
 */
namespace ValdaTor.Logic.CronJob
{
    using System.IO;
    using System.Net.Http;
    using System.Net.Http.Json;
    using System.Net.Mail;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.Extensions.Options;
    using ValdaTor.Logic.Helpers.SupportModel;

    public class NotificationJob
    {
        private readonly ValdaTorContext _context;
        private readonly AppSettings _appSettings;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IWebHostEnvironment _environment;

        public NotificationJob(ValdaTorContext context, IOptions<AppSettings> appSettings, IHttpClientFactory httpClientFactory, IWebHostEnvironment environment)
        {
            _context = context;
            _appSettings = appSettings.Value;
            _httpClientFactory = httpClientFactory;
            _environment = environment;
        }

        public async Task SendPendingAsync()
        {
            // The rows are loaded into a list first, so the loop can change the tracked entities
            // while it iterates.
            foreach (var item in await _context.Set<QueueBucket>().Where(q => !q.Sent).ToListAsync())
            {
                try
                {
                    if (item.QueueType == QueueType.SMSNotification)
                    {
                        var response = await _httpClientFactory.CreateClient().PostAsJsonAsync(_appSettings.SmsUrl, new { to = item.Recipient, message = item.Message });
                        // A non-success status throws, and the catch below counts that as a failed
                        // attempt.
                        response.EnsureSuccessStatusCode();
                    }
                    else
                    {
                        SendMail(item);
                    }
                    item.Sent = true;
                }
                catch (Exception)
                {
                    item.Attempts++;
                }
            }
            await _context.SaveChangesAsync();
        }

        private void SendMail(QueueBucket item)
        {
            using var client = new SmtpClient(_appSettings.SmtpHost, _appSettings.SmtpPort);
            // When a pickup directory is configured, each message is written as a file into a
            // folder under the content root, which is created if absent, instead of being sent
            // over SMTP.
            if (!string.IsNullOrEmpty(_appSettings.MailPickupDirectory))
            {
                client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                client.PickupDirectoryLocation = Directory.CreateDirectory(Path.Combine(_environment.ContentRootPath, _appSettings.MailPickupDirectory)).FullName;
            }
            client.Send(new MailMessage(_appSettings.MailFrom, item.Recipient, "Notification", item.Message));
        }
    }
}

/*
 * Notification channel chosen when AccountService queues an email or SMS message.
 */
namespace ValdaTor.Logic.DTO
{
    public enum QueueType
    {
        EmailNotification,
        SMSNotification
    }
}

/*
 * Outbound message that NotificationJob reads. Sent becomes true after delivery, and Attempts
 * counts failed tries.
 */
namespace ValdaTor.Data.Models
{
    public class QueueBucket : Entity
    {
        public QueueType QueueType { get; set; }
        public string Recipient { get; set; }
        public Guid ReferenceId { get; set; }
        public string Message { get; set; }
        public bool Sent { get; set; }
        public int Attempts { get; set; }
        public DateTime DateCreated { get; set; }
    }
}

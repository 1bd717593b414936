/*
 * Saves a message to the queue at once, and NotificationJob sends it later.
 */
namespace ValdaTor.Logic.CronJob
{
    using ValdaTor.Logic.CronJob.Interface;

    public class QueueBucketService : IQueueBucketService
    {
        private readonly ValdaTorContext _context;

        public QueueBucketService(ValdaTorContext context)
        {
            _context = context;
        }

        public async Task CommitToQueueAsync(QueueType queueType, string recipient, Guid referenceId, string message)
        {
            // Sent starts false, so the next job run picks this row up. SaveChanges also commits
            // any other changes tracked by this context.
            _context.Add(new QueueBucket { QueueType = queueType, Recipient = recipient, ReferenceId = referenceId, Message = message, DateCreated = DateTime.Now });
            await _context.SaveChangesAsync();
        }
    }
}

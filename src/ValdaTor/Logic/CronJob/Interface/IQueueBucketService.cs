/*
 * Contract for storing an outbound message so it can be delivered later.
 */
namespace ValdaTor.Logic.CronJob.Interface
{
    public interface IQueueBucketService
    {
        Task CommitToQueueAsync(QueueType queueType, string recipient, Guid referenceId, string message);
    }
}

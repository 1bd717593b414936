namespace ValdaTor.Logic.CronJob.Interface
{
    using System;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IQueueBucketService
    {
        Task CommitToQueueAsync(QueueType queueType, string recipient, Guid referenceId, string message);
    }
}

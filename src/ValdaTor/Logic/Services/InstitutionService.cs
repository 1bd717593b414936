/*
 * Issues a new API key and access token for an institution and emails the key through the queue,
 * but only when the institution has at least one approved person.
 */
namespace ValdaTor.Logic.Services
{
    using ValdaTor.Logic.CronJob.Interface;
    using ValdaTor.Logic.Helpers;

    public class InstitutionService : CrudService<ApiAccess, ApiAccess>, IInstitutionService
    {
        private readonly IQueueBucketService _queue;

        public InstitutionService(ValdaTorContext context, IQueueBucketService queue) : base(context)
        {
            _queue = queue;
        }

        public async Task<bool> RequestInstitutionApiKey(Guid institutionId, List<string> emails)
        {
            if (!await _context.Set<Person>().AnyAsync(p => p.InstitutionId == institutionId && p.OnboardingStatus == OnboardingStatus.Approved))
            {
                return false;
            }

            // Every earlier key of the institution is deactivated first, by a direct UPDATE that
            // is committed before the new row is added.
            await _context.Set<ApiAccess>().Where(a => a.InstitutionId == institutionId).ExecuteUpdateAsync(s => s.SetProperty(a => a.Active, false));
            var access = await Add(new ApiAccess { InstitutionId = institutionId, ApiKey = SecurityHelper.NewKey(16), AccessToken = SecurityHelper.NewKey(32), DateCreated = DateTime.Now });
            foreach (var email in emails)
            {
                // One queued email per address carries only the API key, not the access token. An
                // empty list still rotates the key and returns true.
                await _queue.CommitToQueueAsync(QueueType.EmailNotification, email, institutionId, $"Your API key is {access.ApiKey}.");
            }

            return true;
        }
    }
}

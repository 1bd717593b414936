/*
 * Verification states for a person; Pending is the default zero value.
 */
namespace ValdaTor.Logic.DTO
{
    public enum OnboardingStatus
    {
        Pending,
        AwaitingVerification,
        Approved,
        Rejected
    }
}

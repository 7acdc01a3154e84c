/*
 * Two states; CanChange is 0, so the default value permits a change.
 */
namespace Contracts.DTO.StudyPlan
{
    public enum StudyYearChangeStatus
    {
        CanChange = 0,
        CantChange = 1
    }
}

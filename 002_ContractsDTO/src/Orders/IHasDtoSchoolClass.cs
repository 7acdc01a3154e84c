/*
 * Read-only access to one class, unlike the two-class interface, which has setters.
 */
namespace Contracts.DTO.Orders
{
    public interface IHasDtoSchoolClass
    {
        DtoSchoolClass SchoolClass { get; }
    }
}

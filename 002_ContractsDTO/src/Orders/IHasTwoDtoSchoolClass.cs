/*
 * Holds an old class and a new class, both readable and writable.
 */
namespace Contracts.DTO.Orders
{
    public interface IHasTwoDtoSchoolClass
    {
        DtoSchoolClass OldSchoolClass { get; set; }
        DtoSchoolClass NewSchoolClass { get; set; }
    }
}

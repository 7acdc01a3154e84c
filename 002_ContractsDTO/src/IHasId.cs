/*
 * Exposes a read-only long Id for types that carry an identifier.
 */
namespace Contracts.DTO
{
    public interface IHasId
    {
        long Id { get; }
    }
}

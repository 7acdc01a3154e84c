/*
 * Exposes a read-only long Version for types that carry a version.
 */
namespace Contracts.DTO
{
    public interface IHasVersion
    {
        long Version { get; }
    }
}

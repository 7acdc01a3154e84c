/*
 * Adds a read-only Text property to whatever IHasId requires.
 */
namespace Contracts.DTO.Orders
{
    public interface IOrderObject : IHasId
    {
        string Text { get; }
    }
}

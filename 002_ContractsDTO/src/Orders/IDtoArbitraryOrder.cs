/*
 * Four read-write string properties that an arbitrary order must expose.
 */
namespace Contracts.DTO.Orders
{
    public interface IDtoArbitraryOrder
    {
        string Prefix { get; set; }
        string Title { get; set; }
        string RtfText { get; set; }
        string Text { get; set; }
    }
}

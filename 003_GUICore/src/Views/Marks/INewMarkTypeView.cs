/*
 * Gives read-only access to the description and short text entered for a new mark type.
 */
namespace GUI.Core.Views.Marks
{
    public interface INewMarkTypeView
    {
        string Description { get; }

        string ShortText { get; }
    }

}

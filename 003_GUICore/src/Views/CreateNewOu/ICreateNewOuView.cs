/*
 * Dialog view exposing the entered Ou name and short name, both read-only.
 */
namespace GUI.Core.Views.CreateNewOu
{
    public interface ICreateNewOuView
    {
        string OuName { get; }
        string OuShortName { get; }
    }
}

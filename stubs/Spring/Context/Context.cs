// Stand-in for Spring.NET (not served by any registry): the application context interfaces this
// program calls.
using System.Globalization;
using Spring.Objects.Factory;

namespace Spring.Context
{
    /// <summary>Resolves message ids to texts.</summary>
    public interface IMessageSource
    {
        /// <summary>The text of <paramref name="name"/> formatted with the arguments; the name itself when there is none.</summary>
        string GetMessage(string name, params object[] arguments);

        /// <summary>The text of <paramref name="name"/>, or <paramref name="defaultMessage"/> when there is none.</summary>
        string GetMessage(string name, string defaultMessage, CultureInfo culture, params object[] arguments);
    }

    public interface IApplicationContext : IListableObjectFactory, IMessageSource
    {
        string Name { get; }
        IApplicationContext ParentContext { get; }
    }

    /// <summary>Objects that implement it get their context before they are initialized.</summary>
    public interface IApplicationContextAware
    {
        IApplicationContext ApplicationContext { set; }
    }
}

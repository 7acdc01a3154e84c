namespace Spring.WinForms.Interfaces
{
    /// <summary>
    /// An object whose use can be switched off, such as a command the user may not run.
    /// </summary>
    public interface ICanBeDisabled
    {
        bool Enabled { get; set; }
    }

    /// <summary>
    /// An object that can be made read-only, such as a document the user may only view.
    /// </summary>
    public interface ICanBeReadOnly
    {
        bool IsReadOnly { set; }
    }
}

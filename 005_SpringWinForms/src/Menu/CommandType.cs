namespace Spring.WinForms.Menu
{
    /// <summary>
    /// Kind of a command tree entry: the config's type attribute names one of these.
    /// </summary>
    public enum CommandType
    {
        Item,
        Separator,
        Combobox
    }
}

namespace Spring.WinForms.Workspaces.Weifenluo
{
    /// <summary>
    /// A pad that is told the id it was opened under (the pad service sets it).
    /// </summary>
    public interface IPersistentPad
    {
        string PersistPadId { get; set; }
    }
}

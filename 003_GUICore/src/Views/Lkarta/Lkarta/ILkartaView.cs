namespace GUI.Core.Views.Lkarta.Lkarta
{
    /// <summary>
    /// The pupil card: its tabs are added through ITabbedView while the layout is suspended.
    /// </summary>
    public interface ILkartaView
    {
        void SuspendLayout();
        void ResumeLayout();
        void ShowMessage(string message);
    }
}

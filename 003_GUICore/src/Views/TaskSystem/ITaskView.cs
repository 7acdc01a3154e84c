using Contracts.DTO;

namespace GUI.Core.Views.TaskSystem
{
    /// <summary>
    /// The grid of tasks running on the server.
    /// </summary>
    public interface ITaskView : IBaseGridView<DtoTask>
    {
    }
}

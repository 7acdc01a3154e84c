/*
 * Client-side task service that forwards each call unchanged to the server task service injected
 * by Spring.
 */
using System.Collections.Generic;
using Contracts.DTO;
using Contracts.Services;
using Spring.Objects.Factory.Attributes;

namespace Client.Services
{
    public class ClientTaskService : IClientTaskService
    {
        /// <summary>
        /// Marked Required so Spring's checking can reject a configuration that leaves it unset.
        /// </summary>
        [Required]
        public ITaskService ServerTaskService { private get; set; }

        public IList<DtoTask> GetStartedTasks()
        {
            return ServerTaskService.GetStartedTasks();
        }

        public void Stop(long taskId)
        {
            ServerTaskService.Stop(taskId); 
        }

        public DtoTask GetTask(long taskId)
        {
            return ServerTaskService.GetTask(taskId);
        }
    }
}

// Stand-in for the application server: publishes one well-known singleton per service class
// under the name of its service interface, the URL the client builds (tcp://host:port/ILogonService).
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Contracts.Services;
using Server.Services;

namespace Server
{
    public static class ServerHost
    {
        private static readonly Type[][] services =
        {
            new[] {typeof(ILogonService), typeof(LogonService)},
            new[] {typeof(IPingService), typeof(PingService)},
            new[] {typeof(IContextService), typeof(ContextService)},
            new[] {typeof(IOuService), typeof(OuService)},
            new[] {typeof(IMuoService), typeof(MuoService)},
            new[] {typeof(IStudyYearService), typeof(StudyYearService)},
            new[] {typeof(IDictionaryService), typeof(DictionaryService)},
            new[] {typeof(IStudentService), typeof(StudentService)},
            new[] {typeof(IWorkerService), typeof(WorkerService)},
            new[] {typeof(ISchoolClassService), typeof(SchoolClassService)},
            new[] {typeof(ILessonService), typeof(LessonService)},
            new[] {typeof(IStudyPlanService), typeof(StudyPlanService)},
            new[] {typeof(IMarkService), typeof(MarkService)},
            new[] {typeof(ITestService), typeof(TestService)},
            new[] {typeof(IOrderService), typeof(OrderService)},
            new[] {typeof(IReportService), typeof(ReportService)},
            new[] {typeof(ICalculatedReportService), typeof(CalculatedReportService)},
            new[] {typeof(IIntegrationService), typeof(IntegrationService)},
            new[] {typeof(IExtractService), typeof(ExtractService)},
            new[] {typeof(IReplicationService), typeof(ReplicationService)},
            new[] {typeof(IPortalService), typeof(PortalService)},
            new[] {typeof(IKladrService), typeof(KladrService)},
            new[] {typeof(IRoleManagerService), typeof(RoleManagerService)},
            new[] {typeof(IAuditService), typeof(AuditService)},
            new[] {typeof(ITaskService), typeof(TaskService)},
            new[] {typeof(IStudentGroupService), typeof(StudentGroupService)},
            new[] {typeof(IMigrationMessageService), typeof(MigrationMessageService)},
            new[] {typeof(IQueryDesignerService), typeof(QueryDesignerService)},
        };

        /// <summary>
        /// Loads the data file and opens the channel on 127.0.0.1:port.
        /// </summary>
        public static void Start(int port)
        {
            var data = ServerData.Instance;
            IDictionary props = new Hashtable();
            props["name"] = "ServerTcp" + port;
            props["port"] = port;
            props["bindTo"] = "127.0.0.1";
            // DTOs the client saves come back as parameters, so full deserialization is allowed.
            var formatter = new BinaryServerFormatterSinkProvider {TypeFilterLevel = TypeFilterLevel.Full};
            ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), formatter), false);
            foreach (var service in services)
                RemotingConfiguration.RegisterWellKnownServiceType(service[1], service[0].Name, WellKnownObjectMode.Singleton);
        }
    }
}

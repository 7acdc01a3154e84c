using System;
using System.Xml;
using Client;
using Client.ServiceLocator;
using Contracts.Services;
using Spring.Context.Support;
using Xunit;

namespace Tests.Client
{
    /// <summary>
    /// Signing in to the application server stand-in (stubs/Server) with the user of its data file.
    /// </summary>
    [Collection("Spring context")] // the embedded test registers a context, as other tests there do
    public class SignInTests
    {
        private const string UserName = "Администратор";
        private const string Password = "admin";

        private static int port;

        /// <summary>
        /// The service from the running stand-in; the host is set on each call, as other tests
        /// may sign in elsewhere.
        /// </summary>
        private static object Remote(RemoteServer server, Type serviceInterface)
        {
            RemoteHostInfo.Instance.Host = "localhost";
            RemoteHostInfo.Instance.Port = port;
            var factory = new RemotingFactory {RemoteServer = server, ServiceInterface = serviceInterface};
            factory.AfterPropertiesSet();
            return factory.GetObject();
        }

        private static readonly Lazy<RemoteServer> Server = new Lazy<RemoteServer>(() =>
        {
            port = TestServer.Port;
            return new RemoteServer();
        });

        private static global::Client.Services.ContextService ClientContext()
        {
            return new global::Client.Services.ContextService
                {ServerContextService = (IContextService)Remote(Server.Value, typeof(IContextService))};
        }

        [Fact]
        public void SignsInOverTcpAndRefusesWrongPassword()
        {
            var logon = (ILogonService)Remote(Server.Value, typeof(ILogonService));

            Assert.Null(logon.Login(UserName, "wrong"));
            Assert.Equal(UserName, logon.Login(UserName, Password).Name);
            Assert.True(Server.Value.Ping());
            Assert.Equal(UserName, ClientContext().CurrentUser.Name);
        }

        /// <summary>
        /// Changing the time (TimeCommand) shifts the server's clock, and with it the study year,
        /// until it is reset.
        /// </summary>
        [Fact]
        public void ChangedTimeMovesStudyYearUntilReset()
        {
            var context = ClientContext();
            var date = new DateTime(2025, 3, 1);
            context.Now = date;

            Assert.InRange(context.Now, date, date.AddSeconds(5));
            Assert.Equal(2024, context.StudyYear.Number);
            context.ResetNow();
            Assert.InRange(context.Now, DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
            Assert.Equal(TimeSpan.Zero, ((IContextService)Remote(Server.Value, typeof(IContextService))).TimeDiff);
        }

        private static XmlElement Objects(string xml)
        {
            var document = new XmlDocument();
            document.LoadXml("<objects xmlns='http://www.springframework.net'>" + xml + "</objects>");
            return document.DocumentElement;
        }

        private static string InProc(string id, string serviceInterface)
        {
            return "<object id='" + id + "Factory' type='Client.ServiceLocator.InProcFactory, Client'>" +
                   "<property name='ServiceInterface' value='Contracts.Services." + serviceInterface + ", Contracts'/></object>" +
                   "<object id='" + id + "' factory-object='" + id + "Factory' factory-method='GetObject'/>";
        }

        /// <summary>
        /// The embedded sign-in ("(без сервера)"): the client's objects come from the context
        /// "ServerContext" in the same process, as the client's App.config declares them.
        /// </summary>
        [Fact]
        public void SignsInEmbeddedThroughInProcFactory()
        {
            var client = new XmlApplicationContext("ClientContext", null, Objects(
                InProc("LogonService", "ILogonService") + InProc("ServerContextService", "IContextService") +
                "<object id='ContextService' type='Client.Services.ContextService, Client'>" +
                "<property name='ServerContextService' ref='ServerContextService'/></object>"));
            // Nested in the client's context so that it does not become the registry's root context.
            ContextRegistry.RegisterContext(new XmlApplicationContext("ServerContext", client, Objects(
                "<object id='LogonService' type='Server.Services.LogonService, Server'/>" +
                "<object id='ContextService' type='Server.Services.ContextService, Server'/>")));
            var logon = (ILogonService)client["LogonService"];

            Assert.Null(logon.Login(UserName, "wrong"));
            Assert.Equal(UserName, logon.Login(UserName, Password).Name);
            Assert.Equal(UserName, ((IContextService)client["ContextService"]).CurrentUser.Name);
        }
    }
}

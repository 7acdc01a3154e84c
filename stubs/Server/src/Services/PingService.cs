// Stand-in for the application server: answers the client's ping.
using Contracts.Services;

namespace Server.Services
{
    public class PingService : ServiceBase, IPingService
    {
        public void Ping()
        {
        }
    }
}

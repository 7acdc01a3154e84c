/*
 * Declares login returning a DtoUser, logout, and a bool web login.
 */
namespace Contracts.Services
{
    public interface ILogonService
    {
        DtoUser Login(string username, string password);

        void Logout();

        bool WebLogin(string username, string password);
    }
}

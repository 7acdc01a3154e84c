/*
 * Gives services a start hook; IMuoService and IOuService extend it.
 */
namespace Contracts.Services
{
    public interface IServerService
    {
        void OnStart();
    }
}

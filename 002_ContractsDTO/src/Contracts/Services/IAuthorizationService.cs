namespace Contracts.Services
{
    /// <summary>
    /// Проверка прав доступа
    /// </summary>
    public interface IAuthorizationService
    {
        /// <summary>
        /// HasPrivilege returns a bool; AssertPrivilege is the form for callers that must not go on
        /// without the privilege.
        /// </summary>
        bool HasPrivilege(Privilege toCheck);
        void AssertPrivilege(Privilege toCheck);

        /// <summary>
        /// Проверить множество привилегий (пользователю должны быть доступны все)
        /// </summary>
        /// <param name="toCheck"></param>
        void AssertPrivilege(Privilege[] toCheck);

        DtoPrivilegeDescription GetPrivilegeDescription(Privilege privilege);

        /// <summary>
        /// Возвращает сведения о привилегиях
        /// </summary>
        DtoPrivilegeDescription[] GetAllPrivilegeDescriptions();

        /// <summary>
        /// Narrower than GetAllPrivilegeDescriptions, limited to the current level.
        /// </summary>
        DtoPrivilegeDescription[] GetPrivilegeDescriptionsForCurrentLevel();
    }
}

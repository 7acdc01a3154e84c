/*
 * A flags enum whose members combine; for example, Ou | Center is 5, and None is 0.
 */
using System;

namespace Contracts.DTO.Dictionaries
{
    [Flags]
    public enum RoleVisibility
    {
        None,
        Ou = 1,
        Muo = 2,
        Center = 4
    }
}

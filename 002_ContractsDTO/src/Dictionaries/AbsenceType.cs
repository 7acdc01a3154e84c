/*
 * Lists absence kinds; Ill is 0 and therefore the default value.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    public enum AbsenceType
    {
        Ill,

        Uvazhuha,

        Neuvazhuha,
    }
}

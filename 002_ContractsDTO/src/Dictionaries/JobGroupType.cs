/*
 * Job group kinds as bytes 0–4, with Director as 0 and therefore the default.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип должности")]
    public enum JobGroupType : byte
    {
        Director = 0,
        Manager,
        Pedagog,
        Support,
        Maintenance,
    }
}

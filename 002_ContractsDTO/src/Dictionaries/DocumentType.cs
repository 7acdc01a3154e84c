/*
 * Document kinds with explicit byte values 0–4; PassportRF, being 0, is the default.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип документа")]
    public enum DocumentType : byte
    {
        PassportRF = 0,
        BirthCertificate = 1,
        RegistrationCertificate = 2,
        TempIdentityCard = 3,
        Other = 4,
    }
}

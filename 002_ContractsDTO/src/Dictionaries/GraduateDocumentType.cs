/*
 * Graduation document kinds as bytes, counted from FullAttestat = 0 to CorrectionAttestatVIII = 8,
 * with each new member taking the previous value plus one.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Документ об окончании школы", "словарный тип - какой документ можно получить по окончании школы")]
    public enum GraduateDocumentType : byte
    {
        FullAttestat = 0,
        FullAttestatGold,
        FullAttestatSilver,
        BasicMedalAttestat,
        BasicAttestat,
        FullSpravka,
        BasicSpravka,
        CorrectionAttestat,
        CorrectionAttestatVIII,
    }
}

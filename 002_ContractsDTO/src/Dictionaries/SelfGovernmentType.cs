/*
 * Serializable byte codes 0 to 5; OuControl, being 0, is the default value.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    [RussianNames("Тип класса - самоуправления", "")]
    public enum SelfGovernmentType : byte
    {
        OuControl = 0,
        PedControl = 1,
        StudentControl = 2,
        ParentControl = 3,
        ServControl = 4,
        WorkerControl = 5
    }
}

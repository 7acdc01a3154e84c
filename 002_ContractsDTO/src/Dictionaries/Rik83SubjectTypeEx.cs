/*
 * Serializable dictionary item keyed by the Rik83SubjectType enum, with only a parameterless
 * constructor.
 */
using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [Serializable]
    public class Rik83SubjectTypeEx : BaseDtoEnumDictionaryItem<Rik83SubjectType>
    {
        public Rik83SubjectTypeEx()
        {
        }
    }
}

/*
 * Individual is 0 although it is declared last, so default(StudyType) is Individual.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип обучения")]
    public enum StudyType : byte
    {        
        Normal = 1,

        Family = 2,

        Extern = 3,

        Individual = 0,
    }
}

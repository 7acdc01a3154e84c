/*
 * NotGraduate is 0 and so the default; the two graduate kinds follow as 1 and 2.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("тип выпуска", "")]
    public enum GraduateType : byte
    {
        NotGraduate = 0,
        BasicSchoolGraduate,
        FullSchoolGraduate,
    }
}

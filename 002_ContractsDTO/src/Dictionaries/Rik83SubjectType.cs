/*
 * Subject codes run from 9 to 28 without gaps. No member is zero, so default(Rik83SubjectType) has
 * no name.
 */
namespace Contracts.DTO.Dictionaries
{
    public enum Rik83SubjectType
    {
        Classes0_4 = 9,
        RusLit = 10,
        NerusList = 11,
        HistoryAndOthers = 12,
        Math = 13,
        Info = 14,
        Phys = 15,
        Chem = 16,
        Geog = 17,
        Bio = 18,
        En = 19,
        De = 20,
        Fr = 21,
        OtherForeign = 22,
        Mus = 23,
        Izo = 24,
        Obzh = 25,
        FizVos = 26,
        Trud = 27,
        OtherSubjects = 28
    }
}

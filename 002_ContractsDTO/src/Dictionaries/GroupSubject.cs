/*
 * Subject groups as bytes counted from Russian = 0. Each _N placeholder equals N and holds its
 * slot so that named members keep their values, e.g. Geog 10, Bio 13, LanguageRF 33; removing one
 * would shift every later member down.
 */
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Группа предметов")]
    public enum GroupSubject : byte
    {
        Russian = 0,
        Lit,
        ForeignLanguage,
        Math,
        Alg,
        Geom,
        Info,
        Hist,
        Obshestvo,
        _9,
        Geog,
        _11,
        _12,
        Bio,
        _14,
        Phys,
        Chem,
        Art,
        _18,
        FizVos,
        Obzh,
        Tech,
        _22,
        _23,
        Pravo,
        _25,
        Trud,
        Chertchenie,
        Econom,
        _29,
        Music,
        Izo,
        _32,
        LanguageRF,
    }
}

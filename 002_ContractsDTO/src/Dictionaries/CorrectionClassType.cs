using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Тип коррекционного класса", "тип коррекционного класса")]
    public enum CorrectionClassType : byte
    {
        /// <summary>
        /// Values are implicit from 0, so TypeI = 0 and TypeVIII = 7. TypeXX is 8, not the numeral
        /// in its name.
        /// </summary>
        TypeI = 0,	//	I тип
        TypeII,	//	II тип
        TypeIII,//	III тип
        TypeIV,//	IV тип
        TypeV,//	V тип
        TypeVI,//	VI тип
        TypeVII,//	VII тип
        TypeVIII,//	VIII тип
        TypeXX,//	XX тип / ЗШС
    }
}

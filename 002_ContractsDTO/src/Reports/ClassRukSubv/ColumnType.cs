namespace Contracts.DTO.Reports.ClassRukSubv
{
    public enum ColumnType
    {
        /// <summary>
        /// Unknown is zero, so a default column type is unknown.
        /// </summary>
        Unknown = 0, //неизвестен тип колонки
        Common = 1, //колонка для общеобраз. учреждений
        Evening = 2, //колонка для вечерних школ
        Internat = 3, //колонка для интернатов 
        CorrectClasses6 = 4, //классы 6 вида
        CorrectClasses12 = 5, //классы 12 вида
        CorrectCenter = 6 //центр коррекции
    }   
}

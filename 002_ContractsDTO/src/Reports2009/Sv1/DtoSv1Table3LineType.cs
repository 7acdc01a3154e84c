namespace Contracts.DTO.Reports2009.Sv1
{    
    public enum DtoSv1Table3LineType
    {
        /// <summary>
        /// Класс 10
        /// </summary>
        Class10,
        /// <summary>
        /// Класс 13
        /// </summary>
        Class13,
        /// <summary>
        /// Обучающийся
        /// </summary>
        Ordinary,
        /// <summary>
        /// Очное отделение
        /// </summary>
        Internal,
    }
}

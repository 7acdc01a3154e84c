using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("вид работы", "")]
    public enum JobType : byte
    {
        /// <summary>
        /// Основное место работы
        /// </summary>
        Primary = 0,
        /// <summary>
        /// Работа по совместительству
        /// </summary>
        Secondary = 1,
        /// <summary>
        /// Совместительство внутри ОУ
        /// </summary>
        InnerSecondary,
    }
}

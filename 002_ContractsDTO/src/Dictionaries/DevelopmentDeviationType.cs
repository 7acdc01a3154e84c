using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    [RussianNames("Отклонения в развитии", "")]
    public enum DevelopmentDeviationType : byte
    {
        /// <summary>
        /// Implicit values: Mentally = 0, Physical = 1, Psychical = 2.
        /// </summary>
        Mentally = 0, // Задержка психического развития
        Physical,// Нарушения в физическом развитии
        Psychical,//Нарушения поведения и общения
    } 
}

using System;
using Contracts.Attributes;

namespace Contracts.DTO.Dictionaries
{
    /// <summary>
    /// Словарь типов трудоустройства
    /// </summary>
    public static class JobTypeExtensions
    {
        /// <summary>
        /// Префикс, записываемый перед названием учреждения, в котором работает сотрудник.
        /// </summary>
        /// <param name="jobType">Тип работы сотрудника.</param>
        /// <returns>Строка, или пустая строка.</returns>
        /// <exception cref="NotImplementedException"><see cref="JobType"/> не поддерживается.</exception>
        public static string JobTypePrefix(this JobType jobType)
        {
            // Any JobType not listed here throws, so a new value needs its own case.
            switch(jobType)
            {
                case JobType.Primary:
                    return "(О)";

                case JobType.Secondary:
                    return "(С)";

                case JobType.InnerSecondary:
                    return "(В)";

                default:
                    throw  new NotImplementedException(jobType +" not supported");
            }
        }
    }

    /// <summary>
    /// вид работы
    /// </summary>
    [Serializable]
    [RussianNames("вид работы")]
    public class JobTypeEx : BaseDtoEnumDictionaryItem<JobType>
    {
        /// <summary>
        /// Dictionary item keyed by the JobType enum value.
        /// </summary>
        public JobTypeEx() { }
    }
}

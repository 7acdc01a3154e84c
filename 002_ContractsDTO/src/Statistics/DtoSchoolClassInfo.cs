/*
 * A class's number and letter as text, with its student count and the class master's Fio.
 */
namespace Contracts.DTO.Statistics
{
    using System;

    using Contracts.DTO.Components;

    [Serializable]
    public class DtoSchoolClassInfo
    {
       public string Number { get; set; }

       public string Letter { get; set; }

       public long StudentCount { get; set; }

       public Fio ClassMasterFio { get; set; }
    }
}

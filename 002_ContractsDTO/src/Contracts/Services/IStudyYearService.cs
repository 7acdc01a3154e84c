/*
 * Declares study year lookup, either all years or one by its year number.
 */
using System.Collections.Generic;
using Contracts.DTO;

namespace Contracts.Services
{
    public interface IStudyYearService
    {
        IList<DtoStudyYear> GetAll();
        DtoStudyYear GetYearForNumber(int yearNumber);
    }
}

/*
 * Part-time studying record. Course, EnteringYear and EducationBefore are nullable, so an unset
 * value stays distinct from zero or a default.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
  [Serializable]
  public class DtoPartTimeStudying : DtoIdentified
  {
    public PostGraduateEducationType StudyingIn { get; set; }
    public string CollegeName { get; set; }
    public string Speciality { get; set; }
    public int? Course { get; set; }
    public int? EnteringYear { get; set; }
    public EducationType? EducationBefore { get; set; }
  }
}

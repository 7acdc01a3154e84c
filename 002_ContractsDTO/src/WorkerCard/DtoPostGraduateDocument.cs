/*
 * Post-graduate education document record in which every member is a plain property except
 * Specialization.
 */
using System;
using Contracts.DTO.Dictionaries;

namespace Contracts.DTO.WorkerCard
{
  [Serializable]
  public class DtoPostGraduateDocument : DtoIdentified
  {
    private Contracts.DTO.Dictionaries.Specialization specialization;

    public PostGraduateEducationType PostGraduateType { get; set; }
    public string OKIN { get; set; }
    public string Institution { get; set; }
    public int? GraduateYear { get; set;}
    /// <summary>
    /// Exposed as a string but held in the Specialization type. Get and set both go through that
    /// type's explicit conversions, so their rules apply on every access.
    /// </summary>
    public string Specialization
    {
      get { return (string)specialization; }
      set { specialization = (Contracts.DTO.Dictionaries.Specialization)value; }
    }
    public string DocumentNumber { get; set; }
    public DateTime? DocumentDate { get; set; }
    public string DocumentTitle { get; set; }
    public string DocumentSeria { get; set; }
    public EducationDocumentType EducationDocumentType { get; set; }
    }
}

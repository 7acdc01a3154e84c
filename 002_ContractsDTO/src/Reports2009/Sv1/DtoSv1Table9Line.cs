/*
 * One row of table 9 with a name, a row number, a count of schools, and TotalClassrooms and
 * TotalSquare as doubles.
 */
using System;

namespace Contracts.DTO.Reports2009.Sv1
{
    [Serializable]
    public class DtoSv1Table9Line
  {
    public string Name { get; set; }

    public string LineNumber { get; set; }

    public long OuCount {get;set;}

    public double TotalClassrooms { get; set; }

    public double TotalSquare { get; set; }

    public DtoSv1Table9Line()
    {
    }

    public DtoSv1Table9Line(string lineNumber, string name)
    {
        Name = name;
        LineNumber = lineNumber;
    }

      /// <summary>
      /// The long overload pads to two digits, so 7 becomes "07", while the string overload stores
      /// its argument unchanged.
      /// </summary>
      public DtoSv1Table9Line(long lineNumber, string name)
    {
      LineNumber = lineNumber.ToString("00");
      Name = name;
    }
  }
}

/*
 * Holds one numbered, named line of the D4 report, with a count for each of eleven school types,
 * and exposes their sum as Total. Two lines with the same number and name can be added column by
 * column into a new line. Instances are filled either through the full constructor or through the
 * parameterless one with property setters, which the + operator itself uses.
 */
using System;

namespace Contracts.DTO.Reports2009.D4
{
    [Serializable]
    public class DtoD4Line
    {
        /// <summary>
        /// Assigns each argument to the property in the same position. The argument order must
        /// match the report columns: all eleven counts are doubles, so the compiler will not catch
        /// a swap.
        /// </summary>
        public DtoD4Line(string lineNumber, string name, double kinderSchool, double commonSchool, double internatSchool, double cadetSchool, double internatSummerSchool, double correctionSchool, double deviationSchool, double orphanSchool, double sanatrnoLongDesieseSchool, double socialHelpSchool, double eveningSchool)
        {
            LineNumber = lineNumber;
            Name = name;
            KinderSchool = kinderSchool;
            CommonSchool = commonSchool;
            InternatSchool = internatSchool;
            CadetSchool = cadetSchool;
            InternatSummerSchool = internatSummerSchool;
            CorrectionSchool = correctionSchool;
            DeviationSchool = deviationSchool;
            OrphanSchool = orphanSchool;
            SanatrnoLongDesieseSchool = sanatrnoLongDesieseSchool;
            SocialHelpSchool = socialHelpSchool;
            EveningSchool = eveningSchool;

        }

        /// <summary>
        /// The object initializer in the + operator needs this constructor.
        /// </summary>
        public DtoD4Line()
        {
        }

        public string LineNumber { get; set; }
        public string Name { get; set; }
        public double KinderSchool { get; set; }
        public double CommonSchool { get; set; }
        public double InternatSchool { get; set; }
        public double CadetSchool { get; set; }
        public double InternatSummerSchool { get; set; }
        public double CorrectionSchool { get; set; }
        public double DeviationSchool { get; set; }
        public double OrphanSchool { get; set; }
        public double SanatrnoLongDesieseSchool { get; set; }
        public double SocialHelpSchool { get; set; }
        public double EveningSchool { get; set; }

        /// <summary>
        /// Recomputed on each read from all eleven counts, so it never goes stale after a setter or
        /// an addition. It is not a settable column.
        /// </summary>
        public double Total
        {
            get
            {
                return
                    KinderSchool + CommonSchool + InternatSchool + CadetSchool + InternatSummerSchool +
                    CorrectionSchool + DeviationSchool + OrphanSchool + SanatrnoLongDesieseSchool + SocialHelpSchool + EveningSchool;
            }
        }

        public static DtoD4Line operator +(DtoD4Line first, DtoD4Line second)
        {
            if (first == null)
                throw new ArgumentNullException("first");
            if (second == null)
                throw new ArgumentNullException("second");

            // Lines are matched on both Name and LineNumber using ordinal string equality. Two
            // lines with the same number but different names are rejected with ArgumentException.
            if (first.Name != second.Name || first.LineNumber != second.LineNumber)
                throw new ArgumentException("Сложение разных DtoD4Line");

            // The result is a new line, and neither operand is changed; Total follows from the
            // summed counts. For example, KinderSchool values of 1.5 and 2 give 3.5.
            return new DtoD4Line
                       {
                           LineNumber = first.LineNumber,
                           Name = first.Name,
                           KinderSchool = first.KinderSchool + second.KinderSchool,
                           CommonSchool = first.CommonSchool + second.CommonSchool,
                           InternatSchool = first.InternatSchool + second.InternatSchool,
                           CadetSchool = first.CadetSchool + second.CadetSchool,
                           InternatSummerSchool = first.InternatSummerSchool + second.InternatSummerSchool,
                           CorrectionSchool = first.CorrectionSchool + second.CorrectionSchool,
                           DeviationSchool = first.DeviationSchool + second.DeviationSchool,
                           OrphanSchool = first.OrphanSchool + second.OrphanSchool,
                           SanatrnoLongDesieseSchool = first.SanatrnoLongDesieseSchool + second.SanatrnoLongDesieseSchool,
                           SocialHelpSchool = first.SocialHelpSchool + second.SocialHelpSchool,
                           EveningSchool = first.EveningSchool + second.EveningSchool
                       };
        }
    }
}

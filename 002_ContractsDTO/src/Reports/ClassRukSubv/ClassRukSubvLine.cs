/*
 * Groups six ClassRukSubvCell columns into one report row, one column per kind of school. The
 * constructor gives every column its own new cell, so a new line never has a null column and each
 * cell holds a single space until it is set.
 */
using System;

namespace Contracts.DTO.Reports.ClassRukSubv
{
    [Serializable]
    public class ClassRukSubvLine
    {
        public ClassRukSubvCell CommonOu { get; set; }

        public ClassRukSubvCell EveningOu { get; set; }

        public ClassRukSubvCell InternatOu { get; set; }

        public ClassRukSubvCell SpecialOu12 { get; set; }

        public ClassRukSubvCell SpecialOu6 { get; set; }

        public ClassRukSubvCell CorrectCenter { get; set; }

        public ClassRukSubvLine()
        {
            CommonOu = new ClassRukSubvCell();
            EveningOu = new ClassRukSubvCell();
            InternatOu = new ClassRukSubvCell();
            SpecialOu12 = new ClassRukSubvCell();
            SpecialOu6 = new ClassRukSubvCell();
            CorrectCenter = new ClassRukSubvCell();
        }
    }
}

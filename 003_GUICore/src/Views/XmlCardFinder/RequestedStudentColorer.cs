/*
 * Grid colorer for DtoRequestedStudent rows, the same for every property. The background is always
 * the window color. Text uses the control color when IsLeftOu is true, and gray otherwise or when
 * the row is null.
 */
using System.Drawing;
using Contracts.DTO.Portal;
using VelneLin;

namespace GUI.Core.Views.XmlCardFinder
{
    public class RequestedStudentColorer: IBOColorer
    {
        public BOBrushes GetBrushes(object obj, string property)
        {
            // A non-null object of another type makes this cast throw InvalidCastException. A null
            // object passes the cast and leads to gray text.
            var s = (DtoRequestedStudent)obj;
            return new BOBrushes
                {
                    BackBrush = new SolidBrush(SystemColors.Window), 
                    ForeBrush = new SolidBrush(s != null && s.IsLeftOu ? SystemColors.ControlText : SystemColors.GrayText)
                };
        }
    }
}

/*
 * Picks per-row grid brushes for student items. Items flagged grey get grey text, items flagged
 * yellow get a pale golden background, and all others get black on white-smoke.
 */
using GUI.Core.Documents;
using System.Windows.Forms;
using VelneLin;
using Contracts.DTO.StudersPad;
using System.Drawing;
namespace GUI.Core.Views.StudersPad
{
    public class StudentColorer : IBOColorer
    {
        /// <summary>
        /// These static brushes are shared by every instance; the three BOBrushes pairs only
        /// reference them.
        /// </summary>
        static SolidBrush backBrush = new SolidBrush(Color.WhiteSmoke);
        static SolidBrush backYellowBrush = new SolidBrush(Color.PaleGoldenrod);
        static SolidBrush foreBrushNormal = new SolidBrush(Color.Black);
        static SolidBrush foreBrushGray = new SolidBrush(Color.Gray);

        BOBrushes normalBrushes;
        BOBrushes grayBrushes;
        BOBrushes yellowBrushes;

        public StudentColorer()
        {
            normalBrushes = new BOBrushes() { BackBrush = backBrush, ForeBrush = foreBrushNormal };
            grayBrushes = new BOBrushes() { BackBrush = backBrush, ForeBrush = foreBrushGray };
            yellowBrushes = new BOBrushes() { BackBrush = backYellowBrush, ForeBrush = foreBrushNormal };
        }

        public BOBrushes GetBrushes(object obj, string property)
        {
            // obj must be a DtoStudentBaseGridItem or the cast throws. The property name is
            // ignored, so every column of a row gets the same colours.
            DtoStudentBaseGridItem item = (DtoStudentBaseGridItem)obj;


            // Grey is checked first, so an item that is both grey and yellow is drawn grey.
            if (item.IsGrey)
            {
                return grayBrushes;
            }

            if (item.IsYellow)
            {
                return yellowBrushes;
            }
            
            return normalBrushes;
        }
    }
}

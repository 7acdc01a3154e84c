/*
 * Checks that per-column style strings, written as a field name, a colon, then semicolon-separated
 * Key=Value parameters, set each field's display options. It also checks that a copy of a class
 * style reads the same, and which parameters are refused.
 */
using VelneLin;
using Xunit;

namespace Tests.VelneLin
{
    public class DisplayStyleTests
    {
        [Fact]
        public void StyleStringsSetEachColumnAndACopyOfTheStyleReadsTheSame()
        {
            // Name sets a caption, width 120, R=false and a maximum input length of 50. Percent
            // sets a progress cell with maximum 200 shown as percent. Active sets two custom bool
            // texts. BirthDate sets a date-time format. Kind sets a dictionary cell.
            ClassDisplayStyle style = new ClassDisplayStyle(
                "Name:Caption=Имя;W=120;R=false;L=50",
                "Percent:P=value(200)#%",
                "Active:Bool=да,нет",
                "BirthDate:DateTime",
                "Kind:Dictionary=Text");

            FieldDisplayStyle name = style["Name"];
            Assert.Equal("Имя", name.Caption);
            Assert.Equal(120, name.Width);
            Assert.False(name.ReadOnly);
            Assert.Equal(50, name.MaxInputLength);
            // Percent has no R parameter yet reads as read-only, so a progress column is expected
            // to be read-only on its own.
            Assert.True(style["Percent"].ReadOnly);
            Assert.Equal(CellStyle.Progress, style["Percent"].CellStyle);
            Assert.Equal(ProgressCellStyle.Percent, style["Percent"].ProgressCellStyle);
            // value(200) is a constant, so the maximum is 200 even with a null row.
            Assert.Equal(200, style["Percent"].GetProgressMaxValue(null));
            Assert.True(style["Active"].IsCustomBool);
            Assert.Equal("нет", style["Active"].FalseValue);
            Assert.Equal(DateTimeFormat.DateTime, style["BirthDate"].DateFormat);
            Assert.True(style["BirthDate"].IsDateTime);
            Assert.Equal(CellStyle.Dictionary, style["Kind"].CellStyle);

            // Copy constructor, checked both through the whole StyleString and through single
            // fields read back.
            ClassDisplayStyle copy = new ClassDisplayStyle(style);
            Assert.Equal(style.StyleString, copy.StyleString);
            Assert.Equal("Имя", copy["Name"].Caption);
            Assert.False(copy["Name"].ReadOnly);
        }

        [Fact]
        public void UnknownOrMalformedStyleParametersAreRefused()
        {
            Assert.Throws<BOException>(() => new FieldDisplayStyle("Name", "Colour=red"));
            // Bool takes exactly a true text and a false text, so three values are refused.
            Assert.Throws<BOException>(() => new FieldDisplayStyle("Active", "Bool=да,нет,может"));
            // A Color value naming a type that cannot be found also throws.
            Assert.Throws<BOException>(() => new FieldDisplayStyle("Grade", "Color=No.Such.Colorer"));
            // A bare word that is no flag is passed over.
            Assert.Equal("Grade", new FieldDisplayStyle("Grade", "Класс").Caption);
        }
    }
}

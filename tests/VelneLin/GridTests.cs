using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VelneLin;
using VelneLin.BODataGridView;
using VelneLin.Generic;
using Xunit;

namespace Tests.VelneLin
{
    /// <summary>
    /// Holds the nested value that the style reads through the dotted path "Home.City".
    /// </summary>
    public class Address
    {
        public string City { get; set; }
    }

    /// <summary>
    /// Each property has a different type (nullable date, int, double, bool, nested object), so the
    /// tests can check how each kind is shown and sorted.
    /// </summary>
    public class Pupil
    {
        public string Name { get; set; }
        public DateTime? BirthDate { get; set; }
        public int Grade { get; set; }
        public double Height { get; set; }
        public bool Active { get; set; }
        public Address Home { get; set; }

        /// <summary>
        /// Builds a new list on every call, because the sort tests reorder the list in place. The
        /// values make value order and text order differ: grades 10, 9, 2 sort as text to "10",
        /// "2", "9", and heights 150.5, 98, 132 sort as text to "132", "150.5", "98".
        /// </summary>
        public static List<Pupil> Three()
        {
            return new List<Pupil>
            {
                new Pupil { Name = "Борис", BirthDate = new DateTime(2010, 3, 5), Grade = 10, Height = 150.5, Active = true, Home = new Address { City = "Томск" } },
                new Pupil { Name = "Анна", BirthDate = null, Grade = 9, Height = 98, Active = false, Home = new Address { City = "Омск" } },
                new Pupil { Name = "Вера", BirthDate = new DateTime(2009, 12, 21), Grade = 2, Height = 132, Active = true, Home = new Address { City = "Бийск" } },
            };
        }
    }

    /// <summary>
    /// Paints pupils of grade 10 and above red on yellow.
    /// </summary>
    public class SeniorColorer : IBOColorer
    {
        /// <summary>
        /// The property argument is not used, so every column that names this colorer gets the same
        /// brushes for a given row. The object must be a Pupil, or the cast throws.
        /// </summary>
        public BOBrushes GetBrushes(object obj, string property)
        {
            // The bound is inclusive: Борис at grade 10 gets red on yellow, while Анна at grade 9
            // gets black on white.
            bool senior = ((Pupil) obj).Grade >= 10;
            return new BOBrushes
            {
                BackBrush = new SolidBrush(senior ? Color.Yellow : Color.White),
                ForeBrush = new SolidBrush(senior ? Color.Red : Color.Black)
            };
        }
    }

    /// <summary>
    /// The shared xUnit collection keeps these WinForms tests from running in parallel with each
    /// other.
    /// </summary>
    [Collection("VelneLin WinForms")]
    public class GridTests
    {
        /// <summary>
        /// Shows the grid on a form, as a view does, and runs the test against it.
        /// </summary>
        private static void OnForm(BODataGridView grid, Action test)
        {
            // Disposing the form at the end of the using block also disposes the grid it holds, so
            // a grid must not be reused after this call.
            using (Form form = new Form())
            {
                grid.Dock = DockStyle.Fill;
                form.Controls.Add(grid);
                form.Show();
                // Processes pending window messages so the shown grid is set up before the test
                // reads its columns and rows.
                Application.DoEvents();
                test();
            }
        }

        [Fact]
        public void GridShowsTheFieldsOfBusinessObjectsAsTheDisplayStyleSays()
        {
            // Each string names a property, then its options. The columns follow this order, so
            // the grade column is index 4. The Color option names the colorer type by its full
            // name and assembly.
            ClassDisplayStyle style = new ClassDisplayStyle(
                "Name:Caption=Имя;W=150;R=false",
                "BirthDate:Caption=Дата рождения;Date",
                "Home.City:Caption=Город",
                "Active:Caption=Учится;Bool=да,нет",
                "Grade:Caption=Класс;Color=Tests.VelneLin.SeniorColorer, Tests");
            List<Pupil> pupils = Pupil.Three();
            BODataGridView grid = new BODataGridView { VirtualMode = true };
            List<Color> gradeColors = new List<Color>();
            grid.CellFormatting += (s, e) =>
            {
                // Index 4 is the "Grade" column. Its fore colour is recorded each time one of its
                // cells is formatted.
                if (e.ColumnIndex == 4)
                    gradeColors.Add(e.CellStyle.ForeColor);
            };

            OnForm(grid, () =>
            {
                grid.DataSource = new BODataSource<Pupil>(pupils, style);

                Assert.Equal(new[] { "Имя", "Дата рождения", "Город", "Учится", "Класс" },
                    grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(150, grid.Columns["Name"].Width);
                // Only "Name" is writable, because it alone carries R=false. The columns without R
                // come out read-only.
                Assert.Equal(new[] { false, true, true, true, true },
                    grid.Columns.Cast<DataGridViewColumn>().Select(c => c.ReadOnly));
                Assert.Equal(3, grid.Rows.Count);
                DataGridViewCellCollection first = grid.Rows[0].Cells;
                Assert.Equal("Борис", first[0].FormattedValue);
                Assert.Equal(new DateTime(2010, 3, 5).ToShortDateString(), first[1].FormattedValue);
                Assert.Equal("Томск", first[2].FormattedValue);
                Assert.Equal("да", first[3].FormattedValue);
                Assert.Equal("нет", grid.Rows[1].Cells[3].FormattedValue);
                // A null BirthDate formats as an empty string rather than a default date.
                Assert.Equal("", grid.Rows[1].Cells[1].FormattedValue);
                Assert.Equal("10", first[4].FormattedValue);
                // The value is read only so that formatting runs for Анна's grade cell, which
                // gives gradeColors its second entry.
                object unused = grid.Rows[1].Cells[4].FormattedValue;
                // Take(2) ignores later formatting passes. Colours are compared by ToArgb because
                // Color equality also compares names, and a named colour would not equal the same
                // colour built from ARGB values.
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Black.ToArgb() }, gradeColors.Take(2).Select(c => c.ToArgb()));

                // A later object added to the source shows as a new row.
                grid.DataSource.Add(new Pupil { Name = "Глеб", Home = new Address() });
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal("Глеб", grid.Rows[3].Cells[0].FormattedValue);
            });
        }

        [Fact]
        public void SortingByPropertyOrdersNumbersAndDatesByValueAndKeepsCheckMarksWithTheirObjects()
        {
            List<Pupil> pupils = Pupil.Three();
            // CheckBoxes adds the check column that the asserts below find as
            // "BODataGridViewCheck".
            BODataGridView grid = new BODataGridView { CheckBoxes = true };
            List<ButtonStateEventArgs> changes = new List<ButtonStateEventArgs>();
            grid.CheckStateChanged += (s, e) => changes.Add(e);
            bool sorted = false;
            grid.Sorted += delegate { sorted = true; };

            OnForm(grid, () =>
            {
                grid.DataSource = new BODataSource<Pupil>(pupils,
                    new ClassDisplayStyle("Name:Caption=Имя", "Grade:Caption=Класс", "BirthDate:Caption=Дата;Date", "Home.City:Caption=Город", "Height:Caption=Рост"));
                grid.SetCheckState(new[] { pupils[2] }, ButtonState.Checked);
                // Exactly one event was raised, and it carries Вера's object.
                Assert.Equal(pupils[2], changes.Single().Obj);
                Assert.Equal(ButtonState.Checked, changes.Single().ButtonState);

                // Numbers as numbers: 2, 9, 10, not the text order 10, 2, 9.
                grid.Sort(grid.Columns["Grade"], ListSortDirection.Ascending);
                Assert.True(sorted);
                // Sorting reorders the caller's own list, not only the rows on screen.
                Assert.Equal(new[] { 2, 9, 10 }, pupils.Select(p => p.Grade));
                Assert.Equal(new[] { "2", "9", "10" }, Enumerable.Range(0, 3).Select(r => grid.Rows[r].Cells["Grade"].FormattedValue));
                // Вера, now first by grade 2, keeps her tick, and Борис, now last, stays unticked.
                Assert.Equal(true, grid.Rows[0].Cells["BODataGridViewCheck"].Value);
                Assert.Equal(false, grid.Rows[2].Cells["BODataGridViewCheck"].Value);

                // Dates in time order, an empty date first, whatever their text.
                grid.Sort(grid.Columns["BirthDate"], ListSortDirection.Ascending);
                // Анна's null date sorts before every date when ascending and after them when
                // descending.
                Assert.Equal(new[] { "Анна", "Вера", "Борис" }, pupils.Select(p => p.Name));
                grid.Sort(grid.Columns["BirthDate"], ListSortDirection.Descending);
                Assert.Equal(new[] { "Борис", "Вера", "Анна" }, pupils.Select(p => p.Name));

                // Other numbers by value too: 98, 132, 150.5.
                grid.Sort(grid.Columns["Height"], ListSortDirection.Ascending);
                Assert.Equal(new[] { "Анна", "Вера", "Борис" }, pupils.Select(p => p.Name));

                // Text through a dotted property path.
                grid.Sort(grid.Columns["Home.City"], ListSortDirection.Ascending);
                Assert.Equal(new[] { "Бийск", "Омск", "Томск" }, pupils.Select(p => p.Home.City));

                Assert.Equal(new[] { "Вера" }, grid.GetCheckedObjects<Pupil>().Select(p => p.Name));
                // Unchecked objects come back in the current grid order after the city sort: Анна
                // (Омск), then Борис (Томск).
                Assert.Equal(new[] { "Анна", "Борис" }, grid.GetUncheckedObjects<Pupil>().Select(p => p.Name));

                // Ticking a row's box checks its object.
                grid.CurrentCell = grid.Rows[1].Cells["BODataGridViewCheck"];
                grid.BeginEdit(false);
                ((IDataGridViewEditingCell) grid.CurrentCell).EditingCellFormattedValue = true;
                grid.EndEdit();
                // Checked objects follow grid order (Вера in row 0, Анна in row 1), not the order
                // in which they were ticked.
                Assert.Equal(new[] { "Вера", "Анна" }, grid.GetCheckedObjects<Pupil>().Select(p => p.Name));
                Assert.Equal("Анна", ((Pupil) changes.Last().Obj).Name);
            });
        }

        /// <summary>
        /// Over a BindingList (the new pupils' list), a change through the source or straight to the
        /// list is told once, and a sort once, as a reset.
        /// </summary>
        [Fact]
        public void ChangesOfABindingListAreToldOnce()
        {
            var pupils = new BindingList<Pupil>(Pupil.Three());
            var source = new BODataSource<Pupil>(pupils, new ClassDisplayStyle("Name:Caption=Имя"));
            var told = new List<ListChangedType>();
            source.ListChanged += (s, e) => told.Add(e.ListChangedType);

            // This add goes through the source, while the removal below goes straight to the
            // BindingList. Each must still be reported exactly once.
            source.Add(new Pupil { Name = "Глеб" });
            pupils.RemoveAt(0);
            source.ApplySort(TypeDescriptor.GetProperties(typeof(Pupil))["Name"], ListSortDirection.Ascending);

            Assert.Equal(new[] { ListChangedType.ItemAdded, ListChangedType.ItemDeleted, ListChangedType.Reset }, told.ToArray());
            // The sort reorders the BindingList itself. With Борис removed and Глеб added, the
            // names sort to Анна, Вера, Глеб.
            Assert.Equal(new[] { "Анна", "Вера", "Глеб" }, pupils.Select(p => p.Name));
        }

        [Fact]
        public void SelectedItemsAreTheObjectsOfTheSelectedRowsInGridOrder()
        {
            List<Pupil> pupils = Pupil.Three();
            // CellSelect lets single cells be selected, so one row can have more than one selected
            // cell.
            BODataGridView grid = new BODataGridView { SelectionMode = DataGridViewSelectionMode.CellSelect };
            OnForm(grid, () =>
            {
                // With no data source bound, there are no selected items.
                Assert.Empty(grid.SelectedItems());
                grid.DataSource = new BODataSource<Pupil>(pupils, new ClassDisplayStyle("Name", "Grade"));
                // Clears whatever selection binding left, so the null check starts from an empty
                // selection.
                grid.ClearSelection();
                Assert.Null(grid.SelectedItem<Pupil>());
                // Cells are selected out of row order, and row 0 gets two cells. The result below
                // still lists each row's object once, in grid order.
                grid.Rows[2].Cells[1].Selected = true;
                grid.Rows[0].Cells[0].Selected = true;
                grid.Rows[0].Cells[1].Selected = true;
                Assert.Equal(new[] { pupils[0], pupils[2] }, grid.SelectedItems<Pupil>());
                // Here the single selected item is the object of the topmost selected row.
                Assert.Equal(pupils[0], grid.SelectedItem<Pupil>());
            });
        }
    }
}

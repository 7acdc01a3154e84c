/*
 * Shows a row of letter buttons above a student grid. Each click raises LetterPressed with the
 * letter bound to that button, and the presenter answers by setting StudentList, which the grid
 * shows using the column style built once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Client;
using Contracts;
using Contracts.DTO;
using GUI.Core.Documents;
using Spring.WinForms.Events;
using VelneLin;
using VelneLin.Generic;

namespace GUI.Core.Views.AlphabetBook
{
    public partial class AlphabetBookView : DocumentViewBase, IAlphabetBook
    {
        /// <summary>
        /// Column captions and date formats, reused for every new data source.
        /// </summary>
        private ClassDisplayStyle style;
        /// <summary>
        /// Maps each generated button back to its letter for the click handler.
        /// </summary>
        private IDictionary<Button, char> buttonToChar;

        public AlphabetBookView()
        {
            InitializeComponent();
            Presenter = new AlphabetBookViewPresenter(this);
            style = new ClassDisplayStyle(new object[] { "LkNumber:Caption=Номер ЛК", "Fio:Caption=ФИО",
                "CurrentClass:Caption=Класс", new FieldDefinition("BirthDate", "Дата рождения", false, CellStyle.Ordinal, DateTimeFormat.Date), "Sex:Caption=Пол", "NativeLanguage:Caption=Родной язык",
                new FieldDefinition("InDate", "Дата прибытия", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "InClass:Caption=Класс прибытия", "InFrom:Caption=Откуда прибыл", "Address:Caption=Адрес",
                new FieldDefinition("OutDate", "Дата выбытия", false, CellStyle.Ordinal, DateTimeFormat.Date),
                "OutClass:Caption=Класс выбытия", "OutOrderName:Caption=Приказ о выбытии", "OutPlace:Caption=Куда выбыл", "OutReason:Caption=Причина выбытия"});

            buttonToChar = new Dictionary<Button, char>();
            int x = 0;
            // xx is the button's side length in pixels; x is the next left edge, moving by xx + 1
            // to leave a 1-pixel gap: 0, 23, 46, and so on up to 736 for the 33rd letter.
            int xx = 22;
            const string alphabet = "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯ";

            foreach (var symbol in alphabet)
            {
                Button button = new Button();
                buttonToChar.Add(button, symbol);
                button.Click += new EventHandler(OnLetterClick);
                button.Size = new Size(xx, xx);
                button.Text = symbol.ToString();
                button.Location = new Point(x, 0);
                x += xx + 1;
                buttonPanel.Controls.Add(button);
            }
        }

        private void OnLetterClick(object sender, EventArgs e)
        {
            // Every generated button shares this handler, and its letter is looked up in
            // buttonToChar.
            LetterPressed(this, new EventArgs<char>(buttonToChar[(Button)sender]));
        }

        private void dataGrid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        #region Implementation of IAlphabetBook

        public event EventHandler<EventArgs<char>> LetterPressed;

        public IList<DtoAlphabetBook> StudentList
        {
            set
            {
                // Each assignment replaces the grid's data source with a new one that uses the
                // shared style.
                dataGrid.DataSource = new BODataSource<DtoAlphabetBook>(value, style);
            }
        }

        #endregion
    }
}

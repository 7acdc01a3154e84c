/*
 * Loads an IDtoArbitraryOrder into the view, tracks whether its prefix, title or plain text were
 * edited, and writes the view's values back into the same dto on save. It also owns the two grid
 * styles that the other order views return from ListDisplayStyle.
 */
using Contracts.DTO.Orders;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.Orders.Other.ArbitraryOrder
{
    /// <summary>
    /// Presenter of the arbitrary order's data: prefix, title and rich text; it also holds the grid
    /// styles of the order screens' pupils and workers.
    /// </summary>
    public class ArbitraryOrderViewPresenter : EditableDocument
    {
        /// <summary>
        /// Pupils' grid has two entries, Fio and SchoolClass; the workers' style below has one.
        /// </summary>
        public static readonly ClassDisplayStyle StudentsListDisplayStyle =
            new ClassDisplayStyle("Fio:Caption=ФИО;r", "SchoolClass:Caption=Класс;r");

        public static readonly ClassDisplayStyle WorkersListDisplayStyle =
            new ClassDisplayStyle("Fio.LongFio:Caption=ФИО;r");

        private readonly IArbitraryOrderView view;
        private IDtoArbitraryOrder dto;

        public ArbitraryOrderViewPresenter(IArbitraryOrderView view)
            : base(view)
        {
            this.view = view;
            view.PrefixChanged += OnPrefixChanged;
        }

        private void OnPrefixChanged(object sender, EventArgs<string> e)
        {
            Validate(false);
        }

        public override string Title
        {
            get { return "Произвольный приказ"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            dto = (IDtoArbitraryOrder)obj;
            // The cast above throws InvalidCastException for any other object; worker orders get
            // the workers' grid style.
            view.ListDisplayStyle = obj is DtoWorkerOrder ? WorkersListDisplayStyle : StudentsListDisplayStyle;
            view.Prefix = dto.Prefix;
            view.Title = dto.Title;
            view.RtfText = dto.RtfText;
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // Only prefix, title and plain text count: loaded title "A", typed "AB" makes the
            // document dirty, typed back to "A" clean again. A formatting change that keeps the
            // plain text leaves IsDirty false, and no errors are added here.
            IsDirty = view.Prefix != dto.Prefix || view.Title != dto.Title || view.Text != dto.Text;
            return errors.IsEmpty;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // Writes into the loaded dto object itself and returns it, storing both the RTF and
            // the plain text.
            dto.Prefix = view.Prefix;
            dto.Title = view.Title;
            dto.RtfText = view.RtfText;
            dto.Text = view.Text;
            return dto;
        }
    }
}

/*
 * Shows a list of DtoCode items in a grid with a read-only Name column and an editable Value
 * column, and checks each value with its own code's IsValid. Loading unwraps a DtoCodes into a
 * list, and saving builds a new DtoCodes from the grid's list after validating. Rows are checked
 * when the view raises NeedItemValidation and again when the whole document is validated, and
 * either path sends that row's errors to the grid. The static map of message keys is filled on the
 * first load and shared by every instance.
 */
using System.Collections.Generic;
using Contracts.DTO.OuPassport;
using GUI.Core.Documents;
using Spring.Validation;
using Spring.WinForms.Events;
using VelneLin;

namespace GUI.Core.Views.OuPassport.Codes
{
    public class CodesViewPresenter : BaseGridViewPresenter<DtoCode>
    {
        public CodesViewPresenter()
        {
            Style =
                new ClassDisplayStyle(
                    new[] { "Name:caption=Код;r=true", "Value:caption=Значение; r=false;Width = 150" });
        }

        /// <summary>
        /// Maps each code kind to the message key shown when its value fails IsValid. Any kind that
        /// can fail needs an entry here, because the indexer in ValidateItem throws
        /// KeyNotFoundException for a missing key.
        /// </summary>
        private static IDictionary<OuPassportCode, string> errorCodeId;
        public override string Title => "Коды";

        public override IBaseGridView<DtoCode> View
        {
            set
            {
                base.View = value;
                view.ToolbarVisible = false;
                view.NeedItemValidation += OnNeedItemValidation;
            }
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            // A null DataList, as before any load, adds no errors, so the document counts as
            // valid.
            if (view.DataList != null)
                foreach (var c in view.DataList)
                    errors.MergeErrors(ValidateItem(c));
            return errors.IsEmpty;
        }

        private void OnNeedItemValidation(object sender, EventArgs<DtoCode> e)
        {
            // The returned errors are dropped here because ValidateItem has already put them on
            // the grid. Any edit marks the document dirty, whether or not the new value is valid.
            ValidateItem(e.Data);
            IsDirty = true;
        }

        private ValidationErrors ValidateItem(DtoCode code)
        {
            var validateErrors = new ValidationErrors();
            if (!code.Code.IsValid(code.Value))
                validateErrors.AddError("Value", new ErrorMessage(errorCodeId[code.Code]));

            // This is called even when no error was found, so the grid always receives the row's
            // current error state.
            view.SetGridErrors(code, validateErrors);
            return validateErrors;
        }

        protected override void ReallyLoadDocument(object obj)
        {
            // The map is filled before DataList is set, so it is ready before any row can be
            // validated.
            if (errorCodeId == null)
                FillErrorCodes();
            var wrap = obj as DtoCodes;
            // Anything that is not a DtoCodes, including null, loads as an empty list.
            var codes = wrap != null ? wrap.Codes() : new List<DtoCode>();
            view.DataList = codes;
        }

        private static void FillErrorCodes()
        {
            errorCodeId = new Dictionary<OuPassportCode, string>
            {
                {OuPassportCode.Inn, "WrongInnNumber10"},
                {OuPassportCode.Kpp, "WrongKppNumber"},
                {OuPassportCode.Ogrn, "WrongOgrnNumber"},
                {OuPassportCode.Okato, "WrongOkatoNumber"},
                {OuPassportCode.Okfs, "WrongOkfsNumber"},
                {OuPassportCode.Okogu, "WrongOkoguNumber"},
                {OuPassportCode.Okopf, "WrongOkopfNumber"},
                {OuPassportCode.Okpo, "WrongOkpoNumber"},
                {OuPassportCode.Oktmo, "WrongOktmoNumber"},
                {OuPassportCode.Okved, "WrongOkvedNumber"}
            };
        }


        public override object ReallySaveDocument()
        {
            // Validation runs first so that errors appear on the grid before the list is wrapped
            // and returned.
            Validate(true);
            IsDirty = false;
            var wrap = new DtoCodes();
            wrap.UpdateFromCodes(view.DataList);
            return wrap;
        }
    }
}

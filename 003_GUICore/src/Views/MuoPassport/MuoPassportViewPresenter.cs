using System;
using Contracts.DTO.Muo;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.MuoPassport
{
    /// <summary>
    /// The passport of the MUO it is loaded with (the MUO's id): the main page and the properties
    /// load and save together, and the passport is dirty while either part is.
    /// </summary>
    public class MuoPassportViewPresenter : EditableDocument
    {
        private readonly IMuoPassportView view;
        private DtoMuoPassport passport;

        public IMuoService MuoService { private get; set; }

        public MuoPassportViewPresenter(IMuoPassportView view)
        {
            this.view = view;
            EventHandler<EventArgs> partChanged = (sender, e) => IsDirty = view.MainView.IsDirty || view.PropertiesView.IsDirty;
            view.MainView.IsDirtyChanged += partChanged;
            view.PropertiesView.IsDirtyChanged += partChanged;
        }

        public override string Title
        {
            get { return "Паспорт МУО"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            passport = MuoService.GetPassport((long) obj);
            view.MainView.LoadDocument(passport.Main ?? new DtoMuoMainPassport());
            view.PropertiesView.LoadDocument(passport.MuoPassportId);
            IsDirty = false;
        }

        /// <summary>
        /// A part that fails its validation keeps the passport unsaved and says so.
        /// </summary>
        public override object ReallySaveDocument()
        {
            try
            {
                passport.Main = (DtoMuoMainPassport) view.MainView.SaveDocument();
                view.PropertiesView.SaveDocument();
            }
            catch (IxmenexValidationException)
            {
                view.ShowCannotSaveMessage("Паспорт МУО не сохранён: исправьте отмеченные поля");
                throw;
            }
            MuoService.SavePassport(passport);
            ReloadDocument();
            return passport;
        }
    }
}

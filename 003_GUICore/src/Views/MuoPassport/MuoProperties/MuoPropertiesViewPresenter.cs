using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.MuoPassport.MuoProperties
{
    /// <summary>
    /// The properties of the MUO passport it is loaded with (its id), in the current study year,
    /// folder by folder. What is edited in a folder stays while another is shown; save sends every
    /// changed property.
    /// </summary>
    public class MuoPropertiesViewPresenter : EditableDocument
    {
        private readonly IMuoPropertiesView view;
        private long muoPassportId;
        private readonly Dictionary<MuoPropertyFolder, ICollection<DtoMuoProperty>> loaded =
            new Dictionary<MuoPropertyFolder, ICollection<DtoMuoProperty>>();

        public IMuoService MuoService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public IContextService ContextService { private get; set; }

        public MuoPropertiesViewPresenter(IMuoPropertiesView view) : base(view)
        {
            this.view = view;
            view.PropertyFolderChanged += (sender, e) => ShowFolder(e.Data);
        }

        public override string Title
        {
            get { return "Характеристики"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            muoPassportId = (long) obj;
            loaded.Clear();
            view.PropertyTypes = DictionaryService.GetEnum<MuoPropertyType, MuoPropertyTypeEx>();
            view.DataTypes = DictionaryService.GetEnum<MuoPropertyTypeDataType, MuoPropertyTypeDataTypeEx>();
            view.PropertyFolder = MuoService.GetRootPropertyFolder();
            ShowFolder(view.PropertyFolder);
        }

        private void ShowFolder(DtoMuoPropertyFolder folder)
        {
            ICollection<DtoMuoProperty> properties;
            if (!loaded.TryGetValue(folder.Key, out properties))
            {
                properties = MuoService.GetPropertiesForFolder(muoPassportId, folder, ContextService.StudyYearId);
                loaded[folder.Key] = properties;
            }
            view.CurrentProperties = properties;
        }

        /// <summary>
        /// Wrong values are marked on their folders; the document is dirty while a property is
        /// changed.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            view.RefreshFolderColors();
            IsDirty = loaded.Values.Any(properties => properties.Any(p => p.Changed));
            return loaded.Values.All(properties => properties.All(p => p.Validate()));
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            MuoService.SaveProperties(loaded.Values.SelectMany(properties => properties).Where(p => p.Changed).ToList());
            return muoPassportId;
        }
    }
}

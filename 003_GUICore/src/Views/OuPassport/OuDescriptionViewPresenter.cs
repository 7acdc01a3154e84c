/*
 * Loads the property folder tree once per document load. Each folder's properties are fetched from
 * the OU service the first time the folder is shown and are then cached by folder key. The cached
 * objects are the ones the grid edits, so changes survive moving between folders. Validation walks
 * only the cached folders, marks their invalid properties and sets IsDirty. Saving sends the
 * changed properties and reloads, which empties both caches.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Services;
using GUI.Core.Documents;
using Spring.Validation;

namespace GUI.Core.Views.OuPassport
{
    /// <summary>
    /// The properties of the OU it is loaded with, in the current study year, folder by folder.
    /// What is edited in a folder stays while another is shown; save sends every changed property.
    /// </summary>
    public class OuDescriptionViewPresenter : EditableDocument
    {
        private readonly IOuDescriptionView view;
        private long ouId;
        /// <summary>
        /// Properties per folder key, filled lazily by ShowFolder, so it holds only the folders
        /// shown since the last load.
        /// </summary>
        private readonly Dictionary<OuPropertyFolder, ICollection<DtoOuProperty>> loaded =
            new Dictionary<OuPropertyFolder, ICollection<DtoOuProperty>>();
        /// <summary>
        /// Every folder of the tree by key, so validation can find the folder object to mark.
        /// </summary>
        private readonly Dictionary<OuPropertyFolder, DtoPropertyFolder> folders =
            new Dictionary<OuPropertyFolder, DtoPropertyFolder>();

        public IOuService OuService { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public IContextService ContextService { private get; set; }

        public OuDescriptionViewPresenter(IOuDescriptionView view) : base(view)
        {
            this.view = view;
            view.PropertyFolderChanged += (sender, e) => ShowFolder(e.Data);
        }

        public override string Title
        {
            get { return "Реквизиты ОУ"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            ouId = (long) obj;
            // Both caches are emptied so that a reload fetches every folder afresh.
            loaded.Clear();
            folders.Clear();
            // The dictionaries are set before any folder is shown, because filling the grid looks
            // names and types up in them.
            view.DataTypes = DictionaryService.GetEnum<OuPropertyTypeDataType, OuPropertyTypeDataTypeEx>();
            view.PropertyNames = DictionaryService.GetEnum<OuPropertyType, OuPropertyTypeEx>();
            view.PropertyFolder = OuService.GetRootPropertyFolder();
            AddFolders(view.PropertyFolder);
            ShowFolder(view.CurrentFolder);
        }

        private void AddFolders(DtoPropertyFolder folder)
        {
            folders[folder.Key] = folder;
            foreach (var child in folder.Children ?? new List<DtoPropertyFolder>())
                AddFolders(child);
        }

        private void ShowFolder(DtoPropertyFolder folder)
        {
            ICollection<DtoOuProperty> properties;
            if (!loaded.TryGetValue(folder.Key, out properties))
            {
                // The study year is read from the context at the first fetch; later showings reuse
                // the cached list.
                properties = OuService.GetPropertiesForFolder(ouId, folder.Key, ContextService.StudyYearId);
                loaded[folder.Key] = properties;
            }
            view.CurrentProperties = properties;
        }

        /// <summary>
        /// A folder holding a value its data type refuses is marked; the document is dirty while a
        /// property is changed.
        /// </summary>
        protected override bool DoValidation(ValidationErrors errors)
        {
            bool valid = true;
            foreach (var pair in loaded)
            {
                var folder = folders[pair.Key];
                // The marks are rebuilt from scratch on each run, so correcting a value clears its
                // folder's red.
                folder.ErrPropertiesId.Clear();
                foreach (var property in pair.Value.Where(p => !p.Validate()))
                    folder.ErrPropertiesId.Add(property.OuPropertyType.Key);
                valid &= !folder.HasErrors;
            }
            view.RefreshFolderColors();
            IsDirty = loaded.Values.Any(properties => properties.Any(p => p.Changed));
            return valid;
        }

        public override object ReallySaveDocument()
        {
            Validate(true);
            // The changed properties of every loaded folder go in one call, then ReloadDocument
            // fetches the tree again.
            OuService.SaveProperties(loaded.Values.SelectMany(properties => properties).Where(p => p.Changed).ToList());
            ReloadDocument();
            return null;
        }
    }
}

/*
 * Builds a new school class from the form's class type, UKP, letter and schedule, plus a nested
 * properties view, and sends it to the school class service. LoadLetters keeps the letters still
 * free for each class type, and the class type change event hands the matching list to the letter
 * picker. Saving validates, takes the nested properties, stores the class and then reloads the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.Exceptions;
using Contracts.Services;
using GUI.Core.Documents;
using GUI.Core.Services.RefreshFilters;
using Spring.Validation;
using Spring.WinForms.Events;

namespace GUI.Core.Views.NewSchoolClass
{
    public class NewSchoolClassViewPresenter : EditableDocument
    {
        public ISchoolClassService SchoolClassService { private get; set; }
        public IDictionaryService DictionaryService { private get; set; }
        public IOuService OuService { private get; set; }
        public IValidator NewSchoolClassValidator { private get; set; }

        private readonly INewSchoolClassView view;

        private IList<ClassTypeEx> classTypes;
        /// <summary>
        /// Free letters per class type; LoadLetters rebuilds this map and OnClassTypeChanged reads
        /// it.
        /// </summary>
        private readonly IDictionary<ClassType, IList<string>> letters = new Dictionary<ClassType, IList<string>>();

        public override string Icon
        {
            get { return @"PackageAdd"; }
        }

        public NewSchoolClassViewPresenter(INewSchoolClassView view) : base(view)
        {
            this.view = view;
            view.ClassTypeChanged += OnClassTypeChanged;
        }

        private void OnClassTypeChanged(object sender, EventArgs<ClassType?> e)
        {
            // With no class type selected, the letter picker gets no list.
            if (e.Data == null)
            {
                view.Letters = null;
                return;
            }
            // Relies on LoadLetters having added an entry for every loaded class type.
            view.Letters = letters[e.Data.Value];
        }

        protected override bool DoValidation(ValidationErrors errors)
        {
            return NewSchoolClassValidator.Validate(collectInfo(), errors);
        }

        public override object ReallySaveDocument()
        {
            // Validation runs first, but the nested properties view is saved even when it fails,
            // so both parts are processed before the exception is thrown.
            var hasError = !Validate(false);
            var properties = (DtoSchoolClassProperties)view.SchoolClassPropertiesView.SaveDocument();
            if (hasError)
            {
                throw new IxmenexValidationException("Ошибки!");
            }
            var result = collectInfo();
            result.Properties = properties;
            SchoolClassService.SaveNewSchoolClass(result);
            // The document reloads after the save, and the saved DTO is still returned to the
            // caller.
            ReloadDocument();
            return result;
        }

        private DtoNewSchoolClass collectInfo()
        {
            return new DtoNewSchoolClass
                {
                    ClassType = view.ClassType,
                    Ukp = view.Ukp,
                    Letter = view.Letter,
                    Schedule = view.Schedule
                };
        }

        public override string Title
        {
            get { return @"Создание класса"; }
        }

        protected override void ReallyLoadDocument(object obj)
        {
            LoadLetters();

            var schedule = new EnumDict<StudyingSchedule, StudyingScheduleEx>
                {
                    new StudyingScheduleEx(StudyingSchedule.Year11, "11 лет"),
                    new StudyingScheduleEx(StudyingSchedule.Year12, "12 лет")
                };

            var ukps = OuService.GetUkps();

            view.ClassTypes = classTypes;
            view.Ukps = ukps;
            view.Schedules = schedule;
            view.SchoolClassPropertiesView.LoadDocument(new DtoSchoolClassProperties());
        }

        public void LoadLetters()
        {
            letters.Clear();

            // Class types are fetched only on the first call and reused by later loads.
            if (classTypes == null)
            {
                classTypes = DictionaryService.GetEnum<ClassType, ClassTypeEx>();
            }

            // Starts with an empty string, then adds А to Я without Ъ and Ь; Ё lies outside this
            // code range and is never added, giving 31 entries.
            var avaibleLetters = new List<string> { "" };
            for (var letter = 'А'; letter <= 'Я'; letter++)
            {
                if (letter == 'Ъ' || letter == 'Ь')
                {
                    continue;
                }
                avaibleLetters.Add(letter.ToString());
            }

            var lettersForParrallels = SchoolClassService.GetExistLettersForParrallels();
            foreach (var classType in classTypes)
            {
                // Each type gets its own copy, so removing a letter for one type leaves the others
                // intact; types the service does not return keep the full list.
                letters.Add(classType.Key, new List<string>(avaibleLetters));
                if (!lettersForParrallels.ContainsKey(classType.Key)) continue;
                foreach (var l in lettersForParrallels[classType.Key])
                {
                    // Used letters are trimmed and upper-cased before matching, so " б" removes
                    // "Б" and a blank used letter removes the empty entry.
                    var key = l.Trim().ToUpper();
                    if (letters[classType.Key].Contains(key))
                    {
                        letters[classType.Key].Remove(key);
                    }                    
                }
            }
        }
    }
}

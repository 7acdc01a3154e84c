/*
 * Displays a student information migration message. On load it reads the message's XML sections
 * (achievements, awards, physical data, deviations and marks) and passes the results to the view.
 * Marks are browsed in two steps. Choosing a study year fills the list of OUs for that year.
 * Choosing an OU builds a marks grid with one row per parallel and subject, plus a column layout.
 * The grid for each year/OU pair is cached, so picking the same pair again reuses it.
 * ReallyLoadDocument must run before either selection handler, since both read marksData.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.DTO;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.Services;
using Contracts.Utils;
using GUI.Core.Documents;
using VelneLin;

namespace GUI.Core.Views.MigrationMessages
{

    public class StudentInformationMessageViewPresenter : Document
    {
        private readonly IStudentInformationMessageView view;
        private StudentInformationMessage message;
        private List<StudentXmlMarkYear> marksData;
        /// <summary>
        /// Cache keyed by (study year, OU) that holds the column style and rows built by
        /// OuSelected. Entries are only ever added, never removed.
        /// </summary>
        private readonly IDictionary<KeyValuePair<long, string>, KeyValuePair<ClassDisplayStyle, IList<MarkWrapper>>> marks = new Dictionary<KeyValuePair<long, string>, KeyValuePair<ClassDisplayStyle, IList<MarkWrapper>>>();

        /// <summary>
        /// Used only in ReallyLoadDocument, and only when the message has deviation data.
        /// </summary>
        public IDictionaryService DictionaryService { private get; set; }

        public StudentInformationMessageViewPresenter(IStudentInformationMessageView view)
        {
            this.view = view;
            view.OuSelected += OuSelected;
            view.StudyYearSelected += StudyYearSelected;
        }

        private void OuSelected(long studyYear, string ou)
        {
            var key = new KeyValuePair<long, string>(studyYear, ou);
            if (!marks.ContainsKey(key))
            {
                // Single needs exactly one matching year and, within it, exactly one matching OU.
                // Otherwise it throws.
                var data = marksData.Single(t => t.StudyYearNumber == studyYear).OUs.Single(t => t.Ou == ou).Marks;
                // Merges mark records into one row per (parallel, subject) pair. For example, two
                // records for parallel 5 "Math", one FirstQuarter and one Year, become a single
                // wrapper holding both entries.
                var dict = new Dictionary<KeyValuePair<int, string>, MarkWrapper>();
                StandardMarkType? mt = null;
                MarkWrapper wrapper;
                foreach (var item in data)
                {
                    // mt keeps the first mark type for which IsItog is false. That type decides
                    // which period columns the grid shows.
                    if (!mt.HasValue && !item.StandartMarkType.IsItog())
                        mt = item.StandartMarkType;
                    var key1 = new KeyValuePair<int, string>(item.Parallel, item.Subject);
                    if (!dict.ContainsKey(key1))
                    {
                        wrapper = new MarkWrapper {Parallel = item.Parallel, Subject = item.Subject};
                        dict.Add(key1, wrapper);
                    }
                    else
                        wrapper = dict[key1];
                    // A later record of the same type for the same row overwrites the earlier
                    // value.
                    wrapper.Marks[item.StandartMarkType] = item.Mark.ToStringValue();
                }
                // Each column spec begins with a MarkWrapper property name, so period column names
                // must match the properties defined on MarkWrapper.
                var cols = new List<string>
                {
                    "Subject:Caption=Предмет;Width=200;r",
                    "Parallel:Caption=Класс;Width=70;r"
                };
                // If no period type was found (only IsItog types, or no marks at all), quarter
                // columns are the default. Otherwise the first period type chooses quarters,
                // trimesters or semesters.
                if (!mt.HasValue || mt.Value.IsQuarter())
                {
                    cols.Add("FirstQuarter:Caption=1ч.;Width=40;r");
                    cols.Add("SecondQuarter:Caption=2ч.;Width=40;r");
                    cols.Add("ThirdQuarter:Caption=3ч.;Width=40;r");
                    cols.Add("FourthQuarter:Caption=4ч.;Width=40;r");
                }
                else if (mt.Value.IsTrimestr())
                {
                    cols.Add("FirstTrimestr:Caption=1тр.;Width=40;r");
                    cols.Add("SecondTrimestr:Caption=2тр.;Width=40;r");
                    cols.Add("ThirdTrimestr:Caption=3тр.;Width=40;r");
                }
                else
                {
                    cols.Add("FirstSemestr:Caption=1сем.;Width=40;r");
                    cols.Add("SecondSemestr:Caption=2сем.;Width=40;r");
                }
                // The year, exam and final columns follow in every layout.
                cols.Add("Year:Caption=Год.;Width=40;r");
                cols.Add("Exam:Caption=Экз.;Width=40;r");
                cols.Add("Final:Caption=Итог.;Width=40;r");
                var style = new ClassDisplayStyle(cols.ToArray());
                // Rows are stored in the enumeration order of dict.Values.
                marks.Add(key, new KeyValuePair<ClassDisplayStyle, IList<MarkWrapper>>(style, dict.Values.ToList()));
            }
            view.MarkStyle = marks[key].Key;
            view.Marks = marks[key].Value;
        }

        private void StudyYearSelected(long studyYear)
        {
            // Single throws unless exactly one year entry has this number.
            view.Ous = marksData.Single(t => t.StudyYearNumber == studyYear).OUs.Cast<StudentXmlMarkOu>().Select(t => t.Ou).ToArray();
        }

        /// <summary>
        /// KAssert checks that obj is a StudentInformationMessage before the cast. Each XML section
        /// is then read with XmlClassInfo.GetData and assigned to the view.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            KAssert.IsNotNull(obj);
            KAssert.IsNotNull(obj as StudentInformationMessage);
            message = (StudentInformationMessage)obj;
            view.Achievments = XmlClassInfo.GetData<XmlAchievementInfo>(message.XmlAchievement).Achievements;
            view.Awards = XmlClassInfo.GetData<XmlAwardInfo>(message.XmlAwards).Awards;
            view.PhysicalDatas = XmlClassInfo.GetData<XmlPhysicalDataInfo>(message.XmlPhysicalData).XmlPhysicalDatas;
            var data = XmlClassInfo.GetData<XmlDeviation>(message.XmlDeviation);
            // The dictionary lists and deviation values are set only when deviation data exists,
            // so DictionaryService is not called otherwise.
            if (!data.Empty)
            {
                view.InvalidList = DictionaryService.GetStrings<InvalidType>();
                view.HealhDeviationList = DictionaryService.GetStrings<HealthDeviationType>();
                view.BehaviorDeviationList = DictionaryService.GetStrings<BehaviorDeviationType>();
                view.DevelopmentDeviationList = DictionaryService.GetEnum<DevelopmentDeviationType, DevelopmentDeviationTypeEx>();
                view.BehaviorDeviationType = data.Behavior;
                view.HealthDeviationType = data.Health;
                view.DevelopmentDeviationType = data.Development;
                view.InvalidType = data.Invalid;
            }
            // A null Years list becomes an empty list, so the year list and later Single lookups
            // run on an empty sequence instead of null.
            marksData = XmlClassInfo.GetData<StudentXmlMarkWrapper>(message.XmlMarks).Years ?? new List<StudentXmlMarkYear>();
            view.StudyYears = marksData.Select(t => t.StudyYearNumber).ToArray();
        }

        public override string Title { get { return "Данные ученика"; } }
    }

    /// <summary>
    /// One grid row: a subject in a parallel, with mark strings keyed by StandardMarkType. The
    /// read-only period properties are what the column specs bind to.
    /// </summary>
    public class MarkWrapper
    {
        private IDictionary<StandardMarkType, string> marks;

        public int Parallel { get; set; }

        public string Subject { get; set; }

        public string FirstQuarter { get { return GetValue(StandardMarkType.FirstQuarter); } }

        public string SecondQuarter { get { return GetValue(StandardMarkType.SecondQuarter); } }

        public string ThirdQuarter { get { return GetValue(StandardMarkType.ThirdQuarter); } }

        public string FourthQuarter { get { return GetValue(StandardMarkType.FourthQuarter); } }

        public string FirstSemestr { get { return GetValue(StandardMarkType.FirstSemestr); } }

        public string SecondSemestr { get { return GetValue(StandardMarkType.SecondSemestr); } }

        public string FirstTrimestr { get { return GetValue(StandardMarkType.FirstTrimestr); } }

        public string SecondTrimestr { get { return GetValue(StandardMarkType.SecondTrimestr); } }

        public string ThirdTrimestr { get { return GetValue(StandardMarkType.ThirdTrimestr); } }

        public string Year { get { return GetValue(StandardMarkType.Year); } }

        public string Exam { get { return GetValue(StandardMarkType.Exam); } }

        public string Final { get { return GetValue(StandardMarkType.Final); } }

        /// <summary>
        /// Returns an empty string for a mark type that has no entry, so that cell is shown blank.
        /// The KAssert fails if Marks was never read, because the dictionary is created lazily.
        /// OuSelected always reads Marks when it fills a row.
        /// </summary>
        private string GetValue(StandardMarkType markType)
        {
            KAssert.IsNotNull(marks);
            if (!marks.ContainsKey(markType))
                return string.Empty;

            return marks[markType];
        }

        /// <summary>
        /// Creates the dictionary the first time it is accessed.
        /// </summary>
        public IDictionary<StandardMarkType, string> Marks { get { return marks ?? (marks = new Dictionary<StandardMarkType, string>()); } }
    }
}

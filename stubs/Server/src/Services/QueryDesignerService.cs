// Stand-in for the application server: QueryDesignerService. The schema names the classes of the
// data the server holds (its DTOs) in the designer's words; a query runs over the in-memory data:
// "выбрать У1.ФИО из Ученик У1 соединить с У1.Класс К1, ОУ О1 где У1.ОУ = О1 и К1.Параллель >= 5".
using Contracts;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Orders;
using Contracts.DTO.WorkerCard;
using Contracts.QueryDesigner;
using Contracts.Services;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System;

namespace Server.Services
{
    public class QueryDesignerService : ServiceBase, IQueryDesignerService
    {
        private static readonly CultureInfo Ru = CultureInfo.GetCultureInfo("ru-RU");
        private static readonly string[] Operators = {"<>", "<=", ">=", "=", "<", ">"};

        /// <summary>
        /// A class of the schema: its rows, the text that shows a row, and how each property is read.
        /// </summary>
        private class ClassDef
        {
            public ClassMetadata Metadata;
            public Func<IEnumerable<object>> Rows = () => new object[0];
            public Func<object, string> Text = o => Convert.ToString(o);
            public readonly Dictionary<string, Func<object, object>> Getters = new Dictionary<string, Func<object, object>>();
            public readonly List<Tuple<string, string, object>> Properties = new List<Tuple<string, string, object>>();

            /// <summary>
            /// A property: its name, its alias (the DTO's name) and its type, a Type or the alias of a
            /// class, in a list (string[]) for a list property.
            /// </summary>
            public ClassDef P(string name, string alias, object type, Func<object, object> getter)
            {
                Properties.Add(Tuple.Create(name, alias, type));
                Getters[name] = getter;
                return this;
            }
        }

        private static Dictionary<string, ClassDef> defs;

        private static ClassDef Def(string alias, string name, bool component = false)
        {
            var def = new ClassDef {Metadata = new ClassMetadata(name, new List<PropertyMetadata>(), alias, name) {IsComponent = component}};
            defs[alias] = def;
            return def;
        }

        private static DtoOu Ou(long id)
        {
            return Data.Ous.FirstOrDefault(o => o.Id == id);
        }

        private static DtoStudyYear Year(long id)
        {
            return Data.StudyYears.FirstOrDefault(y => y.Id == id);
        }

        /// <summary>
        /// The plan that lists the class among those that study by it; null for none.
        /// </summary>
        private static ServerData.StudyPlanRecord PlanOf(ServerData.SchoolClassRecord schoolClass)
        {
            return Data.StudyPlans.FirstOrDefault(p => p.ClassIds.Contains(schoolClass.SchoolClass.Id));
        }

        private static Dictionary<string, ClassDef> Defs
        {
            get
            {
                lock (typeof(QueryDesignerService))
                {
                    if (defs == null)
                        CreateDefs();
                    return defs;
                }
            }
        }

        private static void CreateDefs()
        {
            defs = new Dictionary<string, ClassDef>();
            var ou = Def("Ou", "ОУ");
            ou.Rows = () => Data.Ous;
            ou.Text = o => ((DtoOu)o).ShortName;
            ou.P("Ид", "Id", typeof(long), o => ((DtoOu)o).Id)
              .P("Наименование", "Name", typeof(string), o => ((DtoOu)o).Name)
              .P("Краткое наименование", "ShortName", typeof(string), o => ((DtoOu)o).ShortName)
              .P("Код", "IxmenexCode", typeof(string), o => ((DtoOu)o).IxmenexCode)
              .P("Действует", "IsActive", typeof(bool), o => ((DtoOu)o).IsActive);

            var year = Def("StudyYear", "Учебный год");
            year.Rows = () => Data.StudyYears;
            year.Text = o => ((DtoStudyYear)o).YearText;
            year.P("Ид", "Id", typeof(long), o => ((DtoStudyYear)o).Id)
                .P("Начало", "BeginDate", typeof(DateTime), o => ((DtoStudyYear)o).BeginDate)
                .P("Окончание", "EndDate", typeof(DateTime), o => ((DtoStudyYear)o).EndDate);

            var student = Def("Student", "Ученик");
            student.Rows = () => Data.Students;
            student.Text = o => ((ServerData.StudentRecord)o).Student.Fio;
            student.P("Ид", "Id", typeof(long), o => ((ServerData.StudentRecord)o).Student.Id)
                   .P("ФИО", "Fio", typeof(string), o => ((ServerData.StudentRecord)o).Student.Fio)
                   .P("Номер ЛК", "LkNumber", typeof(string), o => ((ServerData.StudentRecord)o).Student.LkNumber)
                   .P("Дата рождения", "BirthDate", typeof(DateTime?), o => ((ServerData.StudentRecord)o).Student.BirthDate)
                   .P("Пол", "Sex", typeof(Sex), o => ((ServerData.StudentRecord)o).Student.Sex)
                   .P("ОУ", "Ou", "Ou", o => Ou(((ServerData.StudentRecord)o).OuId))
                   .P("Класс", "SchoolClass", "SchoolClass", o => Data.SchoolClasses.FirstOrDefault(c => c.SchoolClass.Id == ((ServerData.StudentRecord)o).SchoolClassId));

            var schoolClass = Def("SchoolClass", "Класс");
            schoolClass.Rows = () => Data.SchoolClasses;
            schoolClass.Text = o => ((ServerData.SchoolClassRecord)o).SchoolClass.Title;
            schoolClass.P("Ид", "Id", typeof(long), o => ((ServerData.SchoolClassRecord)o).SchoolClass.Id)
                       .P("Параллель", "Number", typeof(int), o => ((ServerData.SchoolClassRecord)o).SchoolClass.Number)
                       .P("Буква", "Letter", typeof(string), o => ((ServerData.SchoolClassRecord)o).SchoolClass.Letter)
                       .P("ОУ", "Ou", "Ou", o => Ou(((ServerData.SchoolClassRecord)o).OuId))
                       .P("Учебный год", "StudyYear", "StudyYear", o => Year(((ServerData.SchoolClassRecord)o).StudyYearId))
                       .P("Учебный план", "StudyPlan", "StudyPlan", o => PlanOf((ServerData.SchoolClassRecord)o))
                       .P("Ученики", "Students", new[] {"Student"}, o => Data.Students.Where(s => s.SchoolClassId == ((ServerData.SchoolClassRecord)o).SchoolClass.Id));

            var worker = Def("Worker", "Сотрудник");
            worker.Rows = () => Data.Workers;
            worker.Text = o => ((ServerData.WorkerRecord)o).Worker.LongFio;
            worker.P("Ид", "Id", typeof(long), o => ((ServerData.WorkerRecord)o).Worker.Id)
                  .P("Фамилия", "Family", typeof(string), o => ((ServerData.WorkerRecord)o).Worker.Fio.Family)
                  .P("Имя", "Name", typeof(string), o => ((ServerData.WorkerRecord)o).Worker.Fio.Name)
                  .P("Отчество", "Surname", typeof(string), o => ((ServerData.WorkerRecord)o).Worker.Fio.Surname)
                  .P("Табельный номер", "TabelNumber", typeof(string), o => ((ServerData.WorkerRecord)o).Worker.TabelNumber)
                  .P("ОУ", "Ou", "Ou", o => Ou(((ServerData.WorkerRecord)o).OuId));

            Def("Period", "Период", true)
                .P("Начало", "BeginDate", typeof(DateTime?), o => ((Period)o).BeginDate)
                .P("Окончание", "EndDate", typeof(DateTime?), o => ((Period)o).EndDate);

            var plan = Def("StudyPlan", "Учебный план");
            plan.Rows = () => Data.StudyPlans;
            plan.Text = o => ((ServerData.StudyPlanRecord)o).Plan.Text;
            plan.P("Ид", "Id", typeof(long), o => ((ServerData.StudyPlanRecord)o).Plan.Id)
                .P("Наименование", "Name", typeof(string), o => ((ServerData.StudyPlanRecord)o).Plan.Text)
                .P("ОУ", "Ou", "Ou", o => Ou(((ServerData.StudyPlanRecord)o).OuId))
                .P("Учебный год", "StudyYear", "StudyYear", o => Year(((ServerData.StudyPlanRecord)o).StudyYearId));

            // A class that studies by a plan.
            var planForClass = Def("StudyPlanForClass", "Учебный план класса");
            planForClass.Rows = () => Data.SchoolClasses.Where(c => PlanOf(c) != null);
            planForClass.Text = schoolClass.Text;
            planForClass.P("Класс", "SchoolClass", "SchoolClass", o => o)
                .P("Учебный план", "StudyPlan", "StudyPlan", o => PlanOf((ServerData.SchoolClassRecord)o));

            // A class complect studies by the plan of its classes.
            var complect = Def("ClassComplect", "Класс-комплект");
            complect.Rows = () => Data.ClassComplects;
            complect.Text = o => ((ServerData.ClassComplectRecord)o).Name;
            complect.P("Наименование", "Name", typeof(string), o => ((ServerData.ClassComplectRecord)o).Name)
                .P("Учебный план", "StudyPlan", "StudyPlan", o => ((ServerData.ClassComplectRecord)o).ClassIds
                    .Select(id => PlanOf(Data.SchoolClass(id))).FirstOrDefault(p => p != null));

            // The subjects are those of the OU signed in, as OuService lists them.
            var subject = Def("Subject", "Предмет");
            subject.Rows = () => Data.Subjects;
            subject.Text = o => ((DtoSubject)o).Subject;
            subject.P("Наименование", "Name", typeof(string), o => ((DtoSubject)o).Subject).P("ОУ", "Ou", "Ou", o => Ou(Data.OuId));

            var ukp = Def("Ukp", "УКП");
            ukp.Rows = () => Data.Ukps;
            ukp.Text = complect.Text;
            ukp.P("Наименование", "Name", typeof(string), o => ((ServerData.ClassComplectRecord)o).Name)
               .P("ОУ", "Ou", "Ou", o => Ou(((ServerData.ClassComplectRecord)o).OuId));

            var vacancy = Def("Vacancy", "Вакансия");
            vacancy.Rows = () => Data.Vacancies;
            vacancy.Text = o => ((DtoVacancy)o).SubjectVacancyType.Text;
            vacancy.P("Предмет", "SubjectVacancyType", typeof(string), o => ((DtoVacancy)o).SubjectVacancyType.Text)
                   .P("Часы по основному предмету", "BaseHours", typeof(double), o => ((DtoVacancy)o).BaseHours)
                   .P("Часы по дополнительным предметам", "AdvHours", typeof(double), o => ((DtoVacancy)o).AdvHours)
                   .P("ОУ", "Ou", "Ou", o => Ou(((DtoVacancy)o).OuId))
                   .P("Период", "Period", "Period", o => ((DtoVacancy)o).Period);

            // A post on a worker's card.
            Func<object, DtoStavka> post = o => ((Tuple<ServerData.WorkerRecord, DtoStavka>)o).Item2;
            var stavka = Def("Stavka", "Ставка");
            stavka.Rows = () => Data.Workers.SelectMany(w => WorkerService.CardOf(w).Stavka.Select(s => Tuple.Create(w, s)));
            stavka.Text = o => post(o).JobPosition;
            stavka.P("Сотрудник", "Worker", "Worker", o => ((Tuple<ServerData.WorkerRecord, DtoStavka>)o).Item1)
                  .P("Должность", "JobPosition", typeof(string), o => post(o).JobPosition)
                  .P("Размер", "Rate", typeof(double), o => post(o).StavkaPercent)
                  .P("Период", "Period", "Period", o => new Period(post(o).WorkingStartDate, post(o).WorkingEndDate));

            // A pupil of an OU since he came (one of the data file since the first study year).
            var inOu = Def("StudentInOu", "Ученик в ОУ");
            inOu.Rows = () => Data.Students.Where(s => s.OuId != 0);
            inOu.Text = student.Text;
            inOu.P("Ученик", "Student", "Student", o => o).P("ОУ", "Ou", "Ou", o => Ou(((ServerData.StudentRecord)o).OuId))
                .P("Период", "Period", "Period", o => new Period(((ServerData.StudentRecord)o).InDate ?? Data.StudyYears.Min(y => y.BeginDate), null));

            // A pupil of a class for the class's study year.
            var inClass = Def("StudentInClass", "Ученик в классе");
            inClass.Rows = () => Data.Students.Where(s => Data.SchoolClasses.Any(c => c.SchoolClass.Id == s.SchoolClassId));
            inClass.Text = student.Text;
            inClass.P("Ученик", "Student", "Student", o => o)
                   .P("Класс", "SchoolClass", "SchoolClass", o => Data.SchoolClass(((ServerData.StudentRecord)o).SchoolClassId.Value))
                   .P("Период", "Period", "Period", o =>
                       {
                           var year = Year(Data.SchoolClass(((ServerData.StudentRecord)o).SchoolClassId.Value).StudyYearId);
                           return new Period(year.BeginDate, year.EndDate);
                       });

            // An order in force from its date until it is cancelled.
            var order = Def("BaseOrder", "Приказ");
            order.Rows = () => Data.Orders;
            order.Text = o => ((DtoBaseOrder)o).OrderInfo.Number;
            order.P("Номер", "Number", typeof(string), o => ((DtoBaseOrder)o).OrderInfo.Number)
                 .P("Дата", "Date", typeof(DateTime), o => ((DtoBaseOrder)o).OrderInfo.Date)
                 .P("ОУ", "Ou", "Ou", o => Ou(((DtoBaseOrder)o).OrderInfo.OuId))
                 .P("Учебный год", "StudyYear", "StudyYear", o => Data.StudyYears.FirstOrDefault(y => y.YearText == ((DtoBaseOrder)o).OrderInfo.StudyYear))
                 .P("Период", "Period", "Period", o => new Period(((DtoBaseOrder)o).EffectiveDate,
                     ((DtoBaseOrder)o).OrderInfo.IsCanceled ? ((DtoBaseOrder)o).OrderInfo.CanceledBy.Date : (DateTime?)null));

            foreach (var def in defs.Values)
                foreach (var p in def.Properties)
                {
                    var list = p.Item3 as string[];
                    TypeMetadata type = list != null ? defs[list[0]].Metadata
                        : p.Item3 is string ? defs[(string)p.Item3].Metadata
                        : ((Type)p.Item3).IsEnum ? new EnumMetadata((Type)p.Item3)
                        : TypeMetadata.TryCreateSimpleType((Type)p.Item3);
                    def.Metadata.Properties.Add(list != null
                        ? new ListPropertyMetadata(p.Item1, type, p.Item2)
                        : new PropertyMetadata(p.Item1, type, p.Item2));
                }
        }

        public Schema GetClassSchema()
        {
            var schema = new Schema();
            foreach (var def in Defs.Values.Distinct())
                schema.Add(def.Metadata);
            return schema;
        }

        public IList<DtoEnumDict> GetEnum(Type enumType)
        {
            return Enum.GetValues(enumType).Cast<object>()
                .Select(v => new DtoEnumDict {Key = Convert.ToInt64(v), Text = Data.EnumText(enumType.Name, v.ToString())})
                .ToList();
        }

        public long StartQueryAsync(String query)
        {
            return new TaskService().Start(result => result.FinalResult = Run(query), null, null);
        }

        public IList<DtoXmlDiagram> GetDiagramList()
        {
            lock (Data.Diagrams)
                return Data.Diagrams.ToList();
        }

        public void SaveDiagram(string diagramName, string xml)
        {
            lock (Data.Diagrams)
            {
                Data.Diagrams.RemoveAll(d => d.Name == diagramName);
                Data.Diagrams.Add(new DtoXmlDiagram {Name = diagramName, Description = DescriptionOf(xml), Xml = xml});
            }
        }

        public string LoadDiagram(string diagramName)
        {
            lock (Data.Diagrams)
                return Data.Diagrams.Single(d => d.Name == diagramName).Xml;
        }

        public string LoadDiagramFromFile(string fileName)
        {
            return File.ReadAllText(fileName);
        }

        public bool IsDiagramNameAvailable(string name)
        {
            lock (Data.Diagrams)
                return Data.Diagrams.All(d => d.Name != name);
        }

        /// <summary>
        /// The pad shows a diagram's description, which the diagram's XML holds.
        /// </summary>
        private static string DescriptionOf(string xml)
        {
            var element = System.Xml.Linq.XDocument.Parse(xml).Root.Element("Description");
            return element == null ? null : element.Value;
        }

        #region Running a query

        /// <summary>
        /// An alias of the query bound to the class it ranges over.
        /// </summary>
        private class Bindings : Dictionary<string, object>
        {
            public readonly Dictionary<string, ClassDef> Classes;

            public Bindings(Dictionary<string, ClassDef> classes, IDictionary<string, object> values) : base(values)
            {
                Classes = classes;
            }
        }

        /// <summary>
        /// The rows of the objects the "из" part ranges over that meet every condition of "где", with
        /// a column for each item of "выбрать" (the objects' texts when the query selects nothing).
        /// </summary>
        public static DataTable Run(string query)
        {
            query = query.Trim();
            int from = query.StartsWith("из ") ? 0 : query.IndexOf(" из ", StringComparison.Ordinal) + 1;
            if (from == 0 && !query.StartsWith("из ") || from > 0 && !query.StartsWith("выбрать "))
                throw new InvalidOperationException("Запрос должен иметь вид 'выбрать … из … где …'");
            int where = query.IndexOf(" где ", from, StringComparison.Ordinal);
            var select = from == 0 ? new string[0] : SplitTop(query.Substring(8, from - 8), ",").Select(s => s.Trim()).ToArray();
            var fromText = where < 0 ? query.Substring(from + 3) : query.Substring(from + 3, where - from - 3);
            var conditions = where < 0 ? new List<string>() : Conditions(query.Substring(where + 5));

            var classes = new Dictionary<string, ClassDef>();
            var rows = new List<Bindings> {new Bindings(classes, new Dictionary<string, object>())};
            foreach (var entry in SplitTop(fromText, ","))
            {
                var parts = entry.Trim().Split(new[] {" соединить с "}, StringSplitOptions.None);
                string className, alias;
                SplitAlias(parts[0], out className, out alias);
                var def = Defs.Values.FirstOrDefault(d => d.Metadata.Name == className || d.Metadata.Aliases.Contains(className));
                if (def == null)
                    throw new InvalidOperationException(string.Format("Нет класса '{0}'", className));
                classes[alias] = def;
                rows = rows.SelectMany(b => def.Rows().Select(r => new Bindings(classes, b) {{alias, r}})).ToList();
                foreach (var join in parts.Skip(1))
                {
                    string path, joined;
                    SplitAlias(join, out path, out joined);
                    classes[joined] = ClassOfPath(classes, path);
                    rows = rows.SelectMany(b => Items(Value(b, path)).Select(r => new Bindings(classes, b) {{joined, r}})).ToList();
                }
            }

            var table = new DataTable("Результат");
            if (select.Length == 0)
                select = classes.Keys.Select(a => a + ".Текст").ToArray();
            foreach (var item in select)
                table.Columns.Add(item);
            foreach (var b in rows.Where(b => conditions.All(c => Holds(b, c))))
                table.Rows.Add(select.Select(item => (object)Show(b, item)).ToArray());
            return table;
        }

        /// <summary>
        /// Splits at a separator outside quotes.
        /// </summary>
        private static List<string> SplitTop(string text, string separator)
        {
            var parts = new List<string>();
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\'')
                    quoted = !quoted;
                else if (!quoted && string.CompareOrdinal(text, i, separator, 0, separator.Length) == 0)
                {
                    parts.Add(text.Substring(start, i - start));
                    start = i + separator.Length;
                    i = start - 1;
                }
            }
            parts.Add(text.Substring(start));
            return parts;
        }

        /// <summary>
        /// The conditions joined with "и"; the "и" of "между … и …" stays in its condition.
        /// </summary>
        private static List<string> Conditions(string text)
        {
            var result = new List<string>();
            foreach (var part in SplitTop(text, " и "))
                if (result.Count > 0 && result[result.Count - 1].Contains(" между ") && !result[result.Count - 1].Contains(" и "))
                    result[result.Count - 1] += " и " + part;
                else
                    result.Add(part.Trim());
            return result;
        }

        private static void SplitAlias(string text, out string rest, out string alias)
        {
            text = text.Trim();
            int space = text.LastIndexOf(' ');
            if (space < 0)
                throw new InvalidOperationException(string.Format("Нет псевдонима в '{0}'", text));
            rest = text.Substring(0, space).Trim();
            alias = text.Substring(space + 1);
        }

        private static ClassDef ClassOfPath(Dictionary<string, ClassDef> classes, string path)
        {
            var names = path.Split('.');
            ClassDef def;
            if (!classes.TryGetValue(names[0], out def))
                throw new InvalidOperationException(string.Format("Нет псевдонима '{0}'", names[0]));
            foreach (var name in names.Skip(1))
            {
                var property = def.Metadata[name];
                if (property == null || !(property.PropertyType is ClassMetadata))
                    throw new InvalidOperationException(string.Format("У класса '{0}' нет свойства-класса '{1}'", def.Metadata.Name, name));
                def = Defs[property.PropertyType.Aliases[0]];
            }
            return def;
        }

        private static IEnumerable<object> Items(object value)
        {
            if (value == null)
                return new object[0];
            return value is IEnumerable && !(value is string) ? ((IEnumerable)value).Cast<object>() : new[] {value};
        }

        /// <summary>
        /// The value at "alias.property.property…"; "Текст" is the object's text.
        /// </summary>
        private static object Value(Bindings b, string path)
        {
            var names = path.Split('.');
            ClassDef def = b.Classes[names[0]];
            object value = b[names[0]];
            foreach (var name in names.Skip(1))
            {
                if (value == null)
                    return null;
                if (name == "Текст")
                    return def.Text(value);
                var property = def.Metadata[name];
                if (property == null)
                    throw new InvalidOperationException(string.Format("У класса '{0}' нет свойства '{1}'", def.Metadata.Name, name));
                value = def.Getters[property.Name](value);
                if (property.PropertyType is ClassMetadata)
                    def = Defs[property.PropertyType.Aliases[0]];
            }
            return value;
        }

        private static string Show(Bindings b, string item)
        {
            var value = Value(b, item);
            var def = ClassOfValue(b, item);
            if (value == null)
                return null;
            if (value is IEnumerable && !(value is string))
                return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(v => def.Text(v)));
            if (def != null)
                return def.Text(value);
            if (value is bool)
                return (bool)value ? "Да" : "Нет";
            if (value is DateTime)
                return ((DateTime)value).ToString("dd.MM.yyyy");
            if (value is Enum)
                return Data.EnumText(value.GetType().Name, value.ToString());
            return Convert.ToString(value, Ru);
        }

        /// <summary>
        /// The class of the value at a path; null for a simple value.
        /// </summary>
        private static ClassDef ClassOfValue(Bindings b, string path)
        {
            var names = path.Split('.');
            var def = b.Classes[names[0]];
            foreach (var name in names.Skip(1))
            {
                var property = name == "Текст" ? null : def.Metadata[name];
                if (property == null || !(property.PropertyType is ClassMetadata))
                    return null;
                def = Defs[property.PropertyType.Aliases[0]];
            }
            return def;
        }

        private static bool Holds(Bindings b, string condition)
        {
            int between = condition.IndexOf(" между ", StringComparison.Ordinal);
            if (between >= 0)
            {
                var bounds = SplitTop(condition.Substring(between + 7), " и ");
                var value = Operand(b, condition.Substring(0, between));
                var low = Operand(b, bounds[0]);
                var high = Operand(b, bounds[1]);
                // A missing bound is an open one.
                return (low == null ? value != null : Compare(value, ">=", low)) && (high == null ? value != null : Compare(value, "<=", high));
            }
            foreach (var op in Operators)
            {
                var parts = SplitTop(condition, " " + op + " ");
                if (parts.Count == 2)
                    return Compare(Operand(b, parts[0]), op, Operand(b, parts[1]));
            }
            throw new InvalidOperationException(string.Format("Непонятное условие '{0}'", condition));
        }

        /// <summary>
        /// A constant the query writes as text, typed by what it is compared with.
        /// </summary>
        private class Constant
        {
            public string Text;
        }

        private static object Operand(Bindings b, string text)
        {
            text = text.Trim();
            var alias = text.Split('.')[0];
            if (b.ContainsKey(alias))
                return Value(b, text);
            // The context's study plan is the OU's plans of the current study year.
            if (text == "%%Текущий учебный план%%")
                return Data.StudyPlans.Where(p => p.OuId == Data.OuId && p.StudyYearId == Data.StudyYear.Id).Select(p => (object)p.Plan.Id).ToList();
            if (text.StartsWith("%%"))
                return text == "%%Текущее ОУ%%" ? (object)Data.OuId : text == "%%Текущий учебный год%%" ? (object)Data.StudyYear.Id : null;
            return new Constant {Text = text.Length > 1 && text[0] == '\'' ? text.Substring(1, text.Length - 2) : text};
        }

        private static object Typed(Constant constant, object like)
        {
            var text = constant.Text;
            if (like is DateTime)
                return DateTime.ParseExact(text, "dd.MM.yyyy", CultureInfo.InvariantCulture);
            if (like is bool)
                return text == "Да";
            if (like is string)
                return text;
            return decimal.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        private static bool Compare(object one, string op, object two)
        {
            if (one is Constant && two is Constant)
                throw new InvalidOperationException("Условие сравнивает две постоянные");
            if (one is Constant)
                one = two == null ? null : Typed((Constant)one, two);
            if (two is Constant)
                two = one == null ? null : Typed((Constant)two, one);
            if (one == null || two == null)
                return false;
            if (two is IEnumerable && !(two is string))
                return Compare(two, op, one);
            if (one is IEnumerable && !(one is string))
                return (op == "=") == ((IEnumerable)one).Cast<object>().Contains(two);
            int order;
            if (one is string || one is DateTime || one is bool)
                order = one is string ? string.Compare((string)one, (string)two, StringComparison.CurrentCulture) : ((IComparable)one).CompareTo(two);
            else if (IsNumber(one) && IsNumber(two))
                order = Convert.ToDecimal(one).CompareTo(Convert.ToDecimal(two));
            else
                order = Equals(one, two) ? 0 : 1;
            switch (op)
            {
                case "=": return order == 0;
                case "<>": return order != 0;
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                default: return order >= 0;
            }
        }

        private static bool IsNumber(object value)
        {
            return value is Enum || value is int || value is long || value is short || value is byte
                || value is double || value is float || value is decimal;
        }

        #endregion
    }
}

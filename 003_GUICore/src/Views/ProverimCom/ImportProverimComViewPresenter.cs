using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Client.Services;
using Contracts.DTO;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.ProverimCom;
using Contracts.Services;
using GUI.Core.Documents;

namespace GUI.Core.Views.ProverimCom
{
    /// <summary>
    /// The import wizard: reads the file, then shows its steps one after another (pupils, lessons,
    /// marks), each a sub view of the configuration loaded with what the step before saved. The
    /// host view shows the step's process, progress and log; Next goes on, Abort stops the step.
    /// </summary>
    public class ImportProverimComViewPresenter : Document, IAbortable
    {
        // The steps' view ids and their processes, in order.
        private static readonly string[] Steps = { "ResolveStudentsView", "ResolveLessonsView", "SaveMarksView" };
        private static readonly string[] Processes = { "Сопоставление учеников", "Сопоставление занятий", "Сохранение оценок" };

        private readonly IImportProverimComView view;
        private IImportProverimComSubView current;
        private int step;

        public ImportProverimComViewPresenter(IImportProverimComView view)
        {
            this.view = view;
            view.Next += next;
            view.Abort += Abort;
        }

        public ObjectFactory ObjectFactory { private get; set; }

        public IDictionaryService DictionaryService { private get; set; }

        public override string Title
        {
            get { return "Импорт из Proverim.com"; }
        }

        /// <summary>
        /// The file's pupils with their lessons and marks, then the first step.
        /// </summary>
        protected override void ReallyLoadDocument(object obj)
        {
            var path = (string)obj;
            var lessonTypes = DictionaryService.GetEnum<LessonType, LessonTypeEx>();
            IList<ConflictingStudent> students;
            using (var reader = new StreamReader(path))
            {
                students = Read(reader, t => lessonTypes.FirstOrDefault(x => x.Key == t) ?? new LessonTypeEx(t, t.ToString()));
            }
            view.AppendLog(string.Format("Прочитан файл '{0}': учеников {1}, оценок {2}", path, students.Count,
                students.Sum(s => s.Lessons.Sum(l => l.Marks.Count))));
            step = 0;
            Show(students);
        }

        /// <summary>
        /// Reads an import file: tab-separated lines, a "student" line (id, family, name,
        /// patronymic, class type, letter) followed by its "lesson" lines (id, subject, lesson type,
        /// group), each followed by its "mark" lines (period, mark); other lines are skipped.
        /// </summary>
        public static IList<ConflictingStudent> Read(TextReader reader, Func<LessonType, LessonTypeEx> lessonType)
        {
            var students = new List<ConflictingStudent>();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var f = line.Split('\t');
                switch (f[0])
                {
                    case "student":
                        students.Add(new ConflictingStudent
                            {
                                Student = new StudentVariant
                                    {
                                        Id = long.Parse(f[1]),
                                        Fio = new Fio(f[2], f[3], f[4]),
                                        ClassType = (ClassType)Enum.Parse(typeof(ClassType), f[5]),
                                        SchoolClassLetter = f[6]
                                    },
                                Lessons = new List<ConflictingLesson>(),
                                Variants = new List<StudentVariant>()
                            });
                        break;
                    case "lesson":
                        students.Last().Lessons.Add(new ConflictingLesson
                            {
                                Lesson = new LessonVariant
                                    {
                                        Id = long.Parse(f[1]),
                                        Subject = f[2],
                                        LessonType = lessonType((LessonType)Enum.Parse(typeof(LessonType), f[3])),
                                        Group = f[4]
                                    },
                                Variants = new List<LessonVariant>(),
                                Marks = new List<ConflictingMark>()
                            });
                        break;
                    case "mark":
                        students.Last().Lessons.Last().Marks.Add(new ConflictingMark
                            {
                                MarkType = (StandardMarkType)Enum.Parse(typeof(StandardMarkType), f[1]),
                                Value = MarkValue.EmptyMark.FromStringValue(f[2])
                            });
                        break;
                }
            }
            return students;
        }

        /// <summary>
        /// Next hands what the step saved to the next step; the last step has none.
        /// </summary>
        private void next()
        {
            if (step + 1 < Steps.Length)
            {
                var data = ((IEditableDocumentView)current).Document.SaveDocument();
                step++;
                Show(data);
            }
        }

        /// <summary>
        /// Stops the running step; closing the view stops it too.
        /// </summary>
        public void Abort()
        {
            if (current != null)
            {
                current.Abort();
            }
        }

        private void Show(object data)
        {
            if (current != null)
            {
                current.OnAllowNextChanged -= allowNextChanged;
                current.OnProcessStopped -= processStopped;
                current.ProcessChanged -= processChanged;
                current.ProgressChanged -= progressChanged;
                current.LogAppend -= logAppend;
            }
            current = ObjectFactory.GetObject<IImportProverimComSubView>(Steps[step]);
            current.OnAllowNextChanged += allowNextChanged;
            current.OnProcessStopped += processStopped;
            current.ProcessChanged += processChanged;
            current.ProgressChanged += progressChanged;
            current.LogAppend += logAppend;
            view.SubView = current;
            view.Process = Processes[step];
            view.Progress = 0;
            view.AllowNext = false;
            view.AbortEnabled = true;
            current.Document.LoadDocument(data);
        }

        private void allowNextChanged(bool allow)
        {
            view.AllowNext = allow && step + 1 < Steps.Length;
        }

        private void processStopped()
        {
            view.AbortEnabled = false;
        }

        private void processChanged(string process)
        {
            view.Process = process;
        }

        private void progressChanged(int progress)
        {
            view.Progress = progress;
        }

        private void logAppend(string format, object[] objects)
        {
            view.AppendLog(string.Format(format, objects));
        }
    }
}

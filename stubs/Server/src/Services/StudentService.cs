// Stand-in for the application server: StudentService, the pupils of the data file and their cards.
using Contracts;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.Kinder;
using Contracts.DTO.Profile;
using Contracts.DTO.StudentCard;
using Contracts.DTO.StudersPad;
using Contracts.DTO;
using Contracts.Services;
using Iesi.Collections.Generic;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Contracts.DTO.Components;
using Contracts.DTO.MigrationMessages.Xml;
using Contracts.Exceptions;

namespace Server.Services
{
    /// <summary>
    /// Answers pupil queries and edits from the shared in-memory ServerData. Each pupil is a
    /// StudentRecord whose card CardOf builds from the record's line on first use and then stores
    /// on the record, so later reads and edits go through that same object. Reads hand out
    /// ServerData.Copy copies. SaveStudentCard stores a copy, raises the version by one and writes
    /// Fio, BirthDate, Sex and LkNumber back to the record. New pupils, kindergarten children and
    /// imported card files all pass through SaveNewStudents, which gives each pupil the id after
    /// the largest one and appends the record, and the callers read Data.Students.Last() right
    /// after that. Card files are written and read with XmlSerializer over XmlStudentCard, and the
    /// ToXml and FromXml helpers map the Xml and Dto forms of documents, addresses, parents and
    /// card rows.
    /// </summary>
    public class StudentService : ServiceBase, IStudentService
    {
        private static IEnumerable<ServerData.StudentRecord> OuStudents
        {
            get { return Data.Students.Where(s => s.OuId == Data.OuId); }
        }

        private static ServerData.StudentRecord Record(long studentId)
        {
            return Data.Students.SingleOrDefault(s => s.Student.Id == studentId);
        }

        private static ServerData.SchoolClassRecord ClassOf(ServerData.StudentRecord record)
        {
            return Data.SchoolClasses.SingleOrDefault(c => c.SchoolClass.Id == record.SchoolClassId);
        }

        /// <summary>
        /// The pupil's card: made from the data file's line on first use, then the one the client saved.
        /// </summary>
        internal static DtoStudentCard CardOf(ServerData.StudentRecord record)
        {
            if (record.Card == null)
            {
                var names = (record.Student.Fio + "  ").Split(new[] {' '}, 3);
                record.Card = new DtoStudentCard
                {
                    StudentId = record.Student.Id, IxmenexCode = record.Student.Id.ToString(), LkNumber = record.Student.LkNumber,
                    Fio = new Fio(names[0].Trim(), names[1].Trim(), names[2].Trim()), BirthDate = record.Student.BirthDate,
                    Sex = record.Student.Sex, Newbie = record.IsNew, Family = new DtoFamily(), Deviation = record.Deviation ?? new DtoDeviation(),
                    AfterSchoolActivities = new DtoAfterSchoolActivities(), Orders = new List<DtoOrderInfo>(),
                    Groups = new List<DtoStudentGroup>(), StudentLessons = new List<DtoStudentLesson>(),
                    MarkHistory = Data.MarkHistory.Where(m => m.Key == record.Student.Id).Select(m => m.Value).ToList(), PhysicalData = new List<DtoPhysicalData>(), Awards = new List<DtoAward>(),
                    OutClassActivities = new List<DtoOutClassActivity>(), Achievements = new List<DtoAchievment>(),
                    Contacts = new List<DtoContact>(),
                    NativeLanguage = new LanguageType(Data.Strings("LanguageType").First()),
                    Citizenship = new CitizenshipType(Data.Strings("CitizenshipType").First())
                };
            }
            return record.Card;
        }

        private static bool IsOfType(ServerData.StudentRecord record, StudentType type)
        {
            if (type == StudentType.InOu) return true;
            if (type == StudentType.Externat) return record.StudyType == StudyType.Extern;
            if (type == StudentType.FamilyStudy) return record.StudyType == StudyType.Family;
            if (type == StudentType.IndividualStudy) return record.StudyType == StudyType.Individual;
            if (type < StudentType.ClassType0 || type > StudentType.ClassType12) return false;
            var schoolClass = ClassOf(record);
            var classType = schoolClass != null ? schoolClass.SchoolClass.ClassType : CardOf(record).TempClassType;
            return classType.HasValue && (int)classType.Value == type - StudentType.ClassType0;
        }

        /// <summary>
        /// The OU's pupils of the kind; those without an OU are the pupils who left theirs.
        /// </summary>
        private static IEnumerable<ServerData.StudentRecord> OfType(StudentType type)
        {
            return type == StudentType.NoOu ? Data.Students.Where(s => s.OuId == 0) : OuStudents.Where(s => IsOfType(s, type));
        }

        public IDictionary<StudentType, int> GetStudentCountByType()
        {
            var result = new Dictionary<StudentType, int>();
            foreach (StudentType type in Enum.GetValues(typeof(StudentType)))
                if (type != StudentType.NotChecked)
                    result[type] = OfType(type).Count();
            return result;
        }

        /// <summary>
        /// Grey: no class; yellow: a new pupil.
        /// </summary>
        public IList<DtoStudentBaseGridItem> GetStudentListByType(StudentType studentType)
        {
            return OfType(studentType).Select(s =>
                {
                    var card = CardOf(s);
                    var schoolClass = ClassOf(s);
                    return new DtoStudentBaseGridItem(s.Student.Id, card.IxmenexCode, card.Fio,
                        schoolClass == null ? string.Empty : schoolClass.SchoolClass.Title, schoolClass == null, card.BirthDate, s.IsNew);
                }).OrderBy(i => i.Fio.Family).ThenBy(i => i.Fio.Name).ToList();
        }

        public DtoStudentCard GetStudentCard(long studentId)
        {
            var record = Record(studentId);
            return record == null ? null : ServerData.Copy(CardOf(record));
        }

        /// <summary>
        /// Keeps the card and the pupil's line in step; the version counts the saves.
        /// </summary>
        public long SaveStudentCard(DtoStudentCard studentCard)
        {
            var record = Record(studentCard.StudentId);
            var card = ServerData.Copy(studentCard);
            Data.GiveIds(card);
            card.Version = CardOf(record).Version + 1;
            record.Card = card;
            record.Student.Fio = card.Fio.LongFio;
            record.Student.BirthDate = card.BirthDate;
            record.Student.Sex = card.Sex;
            record.Student.LkNumber = card.LkNumber;
            return card.Version;
        }

        public bool IsCurrentUserClassMaster(long studentId)
        {
            return false;
        }

        /// <summary>
        /// Orders are the orders area's; a pupil's count is the orders his card holds.
        /// </summary>
        public int GetStudentOrderCount(long studentId)
        {
            var record = Record(studentId);
            return record == null || record.Card == null || record.Card.Orders == null ? 0 : record.Card.Orders.Count;
        }

        /// <summary>
        /// New pupils come into the OU without a class, their class type kept on the card.
        /// </summary>
        public void SaveNewStudents(IList<DtoNewStudent> newStudents)
        {
            foreach (var newStudent in newStudents)
            {
                long id = Data.Students.Count == 0 ? 1 : Data.Students.Max(s => s.Student.Id) + 1;
                var record = new ServerData.StudentRecord
                {
                    Student = new DtoStudent(newStudent.LkNumber, null, newStudent.Fio.Trim(), id, newStudent.Birthdate, newStudent.Sex),
                    OuId = Data.OuId, IsNew = true, InDate = Data.Now.Date
                };
                var card = CardOf(record);
                card.Fio = new Fio(newStudent.Family, newStudent.Name, newStudent.Surname);
                card.BirthPlace = newStudent.Birthplace;
                card.Citizenship = newStudent.Citizenship;
                card.NativeLanguage = newStudent.LanguageType;
                card.TempClassType = newStudent.ClassType;
                if (newStudent.DocumentType.HasValue)
                {
                    var document = new DtoDocument {DocumentType = newStudent.DocumentType.Value, Number = newStudent.DocumentNumber,
                        Seria = newStudent.DocumentSeria, GivenBy = newStudent.DocumentGivenBy, GivenDate = newStudent.DocumentGivenDate};
                    PutDocument(card, document);
                }
                Data.Students.Add(record);
            }
        }

        /// <summary>
        /// Puts a new person's document on his card (a pupil's, or a worker's general data) under
        /// the property of its kind.
        /// </summary>
        internal static void PutDocument(object card, DtoDocument document)
        {
            var kind = document.DocumentType == DocumentType.PassportRF ? "Passport"
                : document.DocumentType == DocumentType.BirthCertificate ? "BirthCertificate"
                : document.DocumentType == DocumentType.RegistrationCertificate ? "ResidencePermit"
                : document.DocumentType == DocumentType.TempIdentityCard ? "TempIdDocument" : "OtherDocument";
            card.GetType().GetProperty(kind).SetValue(card, document, null);
        }

        public void DeleteNewStudent(long studentId)
        {
            var record = Record(studentId);
            if (!record.IsNew)
                throw new IxmenexException("Ученик не является новым");
            Data.Students.Remove(record);
        }

        /// <summary>
        /// A class type is given to pupils without a class; the class of an enrolled pupil decides his.
        /// </summary>
        public void ChangeClassType(IList<IHasId> studentIds, ClassType classType)
        {
            foreach (var id in studentIds)
            {
                var record = Record(id.Id);
                if (record.SchoolClassId.HasValue)
                    throw new IxmenexException("Ученик " + record.Student.Fio + " зачислен в класс");
                CardOf(record).TempClassType = classType;
            }
        }

        /// <summary>
        /// Pupils of every OU whose names start with the given parts (any case); an empty part and a
        /// missing date match all.
        /// </summary>
        public IList<DtoFindStudent> FindStudents(string family, string name, string patronymic, DateTime? date)
        {
            Func<string, string, bool> starts = (value, part) =>
                string.IsNullOrEmpty(part) || (value ?? string.Empty).StartsWith(part.Trim(), StringComparison.CurrentCultureIgnoreCase);
            return Data.Students.Select(s => new {s, card = CardOf(s)})
                .Where(x => starts(x.card.Fio.Family, family) && starts(x.card.Fio.Name, name) && starts(x.card.Fio.Surname, patronymic)
                            && (!date.HasValue || x.card.BirthDate == date.Value.Date))
                .Select(x =>
                    {
                        var schoolClass = ClassOf(x.s);
                        return new DtoFindStudent
                        {
                            Id = x.s.Student.Id, Fio = x.card.Fio, BirthDate = x.card.BirthDate,
                            SchoolClass = schoolClass == null ? string.Empty : schoolClass.SchoolClass.Title,
                            Ou = Data.Ous.Where(ou => ou.Id == x.s.OuId).Select(ou => ou.ShortName).SingleOrDefault()
                        };
                    }).ToList();
        }

        /// <summary>
        /// The OU's pupils whose family name starts with the letter; a pupil of the data file came at the
        /// start of its first study year.
        /// </summary>
        public IList<DtoAlphabetBook> GetStudentsForAlphabetBook(char letter)
        {
            return OuStudents.Select(CardOf).Where(c => c.Fio.Family.StartsWith(letter.ToString(), StringComparison.CurrentCultureIgnoreCase))
                .OrderBy(c => c.Fio.LongFio).Select(c =>
                    {
                        var record = Record(c.StudentId);
                        var schoolClass = ClassOf(record);
                        return new DtoAlphabetBook(c.FaktAddress == null ? string.Empty : c.FaktAddress.ToString(), c.BirthDate,
                            schoolClass == null ? string.Empty : schoolClass.SchoolClass.Title, c.Fio.LongFio, null,
                            record.InDate ?? Data.StudyYears.Min(y => y.BeginDate), null,
                            c.LkNumber, c.NativeLanguage == null ? null : c.NativeLanguage.Text, null, null, null, null, null,
                            c.Sex.HasValue ? Data.EnumText("Sex", c.Sex.Value.ToString()) : string.Empty);
                    }).ToList();
        }

        /// <summary>
        /// The card file: the pupil's card as an XmlStudentCard in plain XML (the server's own format is not
        /// rebuilt), named after the pupil; the document type is that of his first document.
        /// </summary>
        public KeyValuePair<string, byte[]> SaveXmlStudentCard(long studentId)
        {
            var card = CardOf(Record(studentId));
            var family = card.Family ?? new DtoFamily();
            var xml = new XmlStudentCard
            {
                Fio = card.Fio, BirthDate = card.BirthDate, BirthPlace = card.BirthPlace, Sex = card.Sex, Citizenship = card.Citizenship,
                Language = card.NativeLanguage, IsNewbie = card.Newbie, ClassType = card.TempClassType,
                DocumentType = new[] {card.Passport, card.BirthCertificate, card.ResidencePermit, card.TempIdDocument, card.OtherDocument}
                    .Where(d => d != null).Select(d => d.DocumentType).FirstOrDefault(),
                Passport = ToXml(card.Passport), BirthCertificate = ToXml(card.BirthCertificate), ResidencePermit = ToXml(card.ResidencePermit),
                TempIdDocument = ToXml(card.TempIdDocument), OtherDocument = ToXml(card.OtherDocument),
                HomeAddress = ToXml(card.RegistrationAddress), FactAddress = ToXml(card.FaktAddress),
                Mother = ToXml(family.Mother), Father = ToXml(family.Father), Trustee = ToXml(family.Trustee),
                CountChildren = family.TotalChildren, CountLittleChildren = family.UnderAgeChildren, FamilyFeature1 = family.FamilyFeature,
                FamilyFeature2 = family.FamilyFeature2, FamilyIncome = family.FamilyIncome, PoliceControl = family.PoliceControl,
                Orphan = family.IsOrphan, OrphanPlace = family.OrphanPlace,
                OrphanDocument = family.IsOrphan ? new XmlDocument {DocumentTitle = family.OrphanHomeDocumentName, DocumentNumber = family.OrphanHomeDocumentNumber,
                    DocumentDate = family.OrphanHomeDocumentDate, DocumentType = DocumentType.Other, DocType = DocumentType.Other} : null,
                Deviation = new XmlDeviation(card.Deviation),
                AwardList = card.Awards.Select(a => new XmlAward {AwardDate = a.AwardDate, GivenBy = a.GivenBy, Name = a.Name, Reason = a.Reason}).ToList(),
                AchievementList = card.Achievements.Select(a => new XmlAchievement
                    {ActionDate = a.ActionDate, Action = a.ActionType, Level = a.LevelType, Result = a.ResultType, Subject = a.Subject}).ToList(),
                ContactList = card.Contacts.Select(c => new XmlContact
                    {ContactResource = c.ContactResource, Description = c.Description, ContactType = c.ContactType, ContactLocationType = c.ContactLocationType}).ToList(),
                PDList = card.PhysicalData.Select(p => new XmlPhysicalData
                    {
                        InspectionDate = p.Date, Height = p.Height, Weight = p.Weight, Vision = (string)p.Vision, HasChronicalDecease = p.HasChronicalDecease,
                        HealthGroup = p.HealthGroupType, PtLessonGroup = p.PtLessonGroupType, Hearing = p.HearingType, Bearing = p.BearingType,
                        SpeechDefect = p.SpeechDefectType
                    }).ToList(),
                MedicalInsurance = card.MedicalInsurance == null ? null : new XmlMedicalInsurance
                    {
                        Number = card.MedicalInsurance.Number, Seria = card.MedicalInsurance.Seria, Company = card.MedicalInsurance.Company,
                        DateOfIssue = card.MedicalInsurance.DateOfIssue, ExpiryDate = card.MedicalInsurance.ExpiryDate
                    }
            };
            using (var stream = new MemoryStream())
            {
                new XmlSerializer(typeof(XmlStudentCard)).Serialize(stream, xml);
                return new KeyValuePair<string, byte[]>(card.Fio.LongFio, stream.ToArray());
            }
        }

        /// <summary>
        /// The pupil of the card file comes into the current OU as a new pupil without a class, with
        /// all that the file holds on his card.
        /// </summary>
        public long LoadXmlStudentCard(byte[] encryptedCard)
        {
            XmlStudentCard xml;
            using (var stream = new MemoryStream(encryptedCard))
                xml = (XmlStudentCard)new XmlSerializer(typeof(XmlStudentCard)).Deserialize(stream);
            SaveNewStudents(new List<DtoNewStudent>
            {
                new DtoNewStudent
                {
                    Family = xml.Fio.Family, Name = xml.Fio.Name, Surname = xml.Fio.Surname, Birthdate = xml.BirthDate,
                    Birthplace = xml.BirthPlace, Sex = xml.Sex, Citizenship = xml.Citizenship, LanguageType = xml.Language, ClassType = xml.ClassType
                }
            });
            var card = CardOf(Data.Students.Last());
            card.Passport = FromXml(xml.Passport);
            card.BirthCertificate = FromXml(xml.BirthCertificate);
            card.ResidencePermit = FromXml(xml.ResidencePermit);
            card.TempIdDocument = FromXml(xml.TempIdDocument);
            card.OtherDocument = FromXml(xml.OtherDocument);
            card.RegistrationAddress = FromXml(xml.HomeAddress);
            card.FaktAddress = FromXml(xml.FactAddress);
            card.Family = new DtoFamily(xml.CountChildren, xml.CountLittleChildren, xml.FamilyFeature1, xml.FamilyFeature2, xml.FamilyIncome, xml.PoliceControl)
            {
                Mother = FromXml(xml.Mother), Father = FromXml(xml.Father), Trustee = FromXml(xml.Trustee), IsOrphan = xml.Orphan, OrphanPlace = xml.OrphanPlace,
                OrphanHomeDocumentName = xml.OrphanDocument == null ? null : xml.OrphanDocument.DocumentTitle,
                OrphanHomeDocumentNumber = xml.OrphanDocument == null ? null : xml.OrphanDocument.DocumentNumber,
                OrphanHomeDocumentDate = xml.OrphanDocument == null ? null : xml.OrphanDocument.DocumentDate
            };
            if (xml.Deviation != null && !xml.Deviation.Empty)
                card.Deviation = new DtoDeviation(xml.Deviation);
            card.Awards = (xml.AwardList ?? new List<XmlAward>()).Select(FromXml).ToList();
            card.Achievements = (xml.AchievementList ?? new List<XmlAchievement>()).Select(FromXml).ToList();
            card.Contacts = (xml.ContactList ?? new List<XmlContact>())
                .Select(c => new DtoContact(Data.NewId(), c.ContactResource, c.Description, c.ContactType, c.ContactLocationType)).ToList();
            card.PhysicalData = (xml.PDList ?? new List<XmlPhysicalData>()).Select(FromXml).ToList();
            if (xml.MedicalInsurance != null)
                card.MedicalInsurance = new DtoMedicalInsurance(xml.MedicalInsurance.Number, xml.MedicalInsurance.Seria, xml.MedicalInsurance.Company,
                    xml.MedicalInsurance.DateOfIssue, xml.MedicalInsurance.ExpiryDate);
            return card.StudentId;
        }

        private static XmlDocument ToXml(DtoDocument document)
        {
            return document == null ? null : new XmlDocument
            {
                DocumentNumber = document.Number, DocumentSeria = document.Seria, DocumentDate = document.GivenDate, GivenBy = document.GivenBy,
                DocumentTitle = document.OtherDocumentName, DocumentType = document.DocumentType, DocType = document.DocumentType
            };
        }

        // A pupil's award, achievement and physical data as a card file or an information message carries them, as new rows of his card.
        internal static DtoAward FromXml(XmlAward a)
        {
            return new DtoAward(Data.NewId(), a.Name, a.AwardDate, a.GivenBy, a.Reason, false);
        }

        internal static DtoAchievment FromXml(XmlAchievement a)
        {
            return new DtoAchievment(Data.NewId(), a.ActionDate, a.Subject, a.Level, a.Result, a.Action);
        }

        internal static DtoPhysicalData FromXml(XmlPhysicalData p)
        {
            return new DtoPhysicalData(Data.NewId(), p.InspectionDate ?? p.Date, p.Height, p.Weight, p.Vision, p.HasChronicalDecease,
                p.HealthGroup, p.PtLessonGroup, p.Hearing, p.Bearing, p.SpeechDefect);
        }

        private static DtoDocument FromXml(XmlDocument document)
        {
            return document == null ? null : new DtoDocument(document.DocumentNumber, document.DocumentSeria, document.DocumentType,
                document.DocumentDate, document.GivenBy, document.DocumentTitle);
        }

        private static XmlAddress ToXml(DtoAddress address)
        {
            return address == null ? null : new XmlAddress
            {
                PostIndex = address.PostIndex, Region = address.Region, District = address.District, SettlementType = address.SettlementType,
                Settlement = address.Settlement, StreetType = address.StreetType, Street = address.Street, House = address.House,
                Building = address.Building, Flat = address.Flat, AdditionalInfo = address.AdditionalInfo
            };
        }

        private static DtoAddress FromXml(XmlAddress address)
        {
            return address == null ? null : new DtoAddress(address.PostIndex, address.Region, address.District, address.SettlementType,
                address.Settlement, address.StreetType, address.Street, address.House, address.Building, address.Flat, address.AdditionalInfo);
        }

        private static XmlParent ToXml(DtoParent parent)
        {
            return parent == null ? null : new XmlParent {Fio = parent.Fio, BirthDate = parent.BirthDate, EducationType = parent.EducationType, Sex = parent.Sex};
        }

        private static DtoParent FromXml(XmlParent parent)
        {
            return parent == null ? null : new DtoParent(parent.Fio, parent.BirthDate, parent.EducationType, parent.Sex);
        }

        /// <summary>
        /// Each child becomes a new pupil of the current OU, in his group.
        /// </summary>
        public void SaveNewKinders(IList<DtoNewKinder> kinders)
        {
            foreach (var kinder in kinders)
            {
                SaveNewStudents(new List<DtoNewStudent>
                {
                    new DtoNewStudent
                    {
                        Family = kinder.Family, Name = kinder.Name, Surname = kinder.Surname, LkNumber = kinder.LkNumber,
                        Birthdate = kinder.Birthdate, Birthplace = kinder.Birthplace, Sex = kinder.Sex, Citizenship = kinder.Citizenship,
                        LanguageType = kinder.LanguageType, DocumentType = kinder.DocumentType, DocumentNumber = kinder.DocumentNumber,
                        DocumentSeria = kinder.DocumentSeria, DocumentGivenBy = kinder.DocumentGivenBy, DocumentGivenDate = kinder.DocumentGivenDate
                    }
                });
                Data.Students.Last().Group = kinder.Group;
            }
        }

        /// <summary>
        /// The current OU's groups with the number of children in each.
        /// </summary>
        public IList<DtoKinderGroup> GetKinderGroups()
        {
            return Data.KinderGroups.Where(g => g.Key == Data.OuId)
                .Select(g => new DtoKinderGroup {NameGroup = g.Value, KinderCount = Kinders(g.Value).Count()}).ToList();
        }

        public IList<DtoNewKinder> GetKinderListByGroup(string nameGroup)
        {
            return Kinders(nameGroup).Select(s =>
                {
                    var card = CardOf(s);
                    return new DtoNewKinder
                    {
                        Id = s.Student.Id, LkNumber = card.LkNumber, Family = card.Fio.Family, Name = card.Fio.Name,
                        Surname = card.Fio.Surname, Birthdate = card.BirthDate, Sex = card.Sex, Group = s.Group
                    };
                }).ToList();
        }

        private static IEnumerable<ServerData.StudentRecord> Kinders(string group)
        {
            return OuStudents.Where(s => s.Group == group);
        }

        /// <summary>
        /// Saved as a pupil's card; given a class type, the child leaves his group and is a new pupil.
        /// </summary>
        public long SaveKinderCard(DtoStudentCard studentCard)
        {
            long version = SaveStudentCard(studentCard);
            if (studentCard.TempClassType != null)
                Record(studentCard.StudentId).Group = null;
            return version;
        }

        // Members nothing calls yet.
        public IList<DtoStudent> GetStudents(long schoolClassId) { throw new NotSupportedException(); }
        public IList<DtoStudent> GetStudents(IList<IHasId> students) { throw new NotSupportedException(); }
        public DtoEduHistory GetStudentEduHistory(long studentId) { throw new NotSupportedException(); }
        public IList<DtoSubject> GetForStudent(long studentId) { throw new NotSupportedException(); }
        public string GetSchoolClassName(long studentId) { throw new NotSupportedException(); }
        /// <summary>
        /// The deviations on the pupil's card; null when the card holds none.
        /// </summary>
        public DtoDeviation GetStudentDeviation(long studentId)
        {
            var deviation = CardOf(Record(studentId)).Deviation;
            return deviation == null ? null : ServerData.Copy(deviation);
        }
        public IList<DtoStudentInClass> GetAllSicForStudent(long id) { throw new NotSupportedException(); }
        /// <summary>
        /// The class a pupil who goes back to the default study type studies in: his class, if he has one.
        /// </summary>
        public DtoSchoolClass GetSCForDefaultStudyType(long id, DateTime date)
        {
            var schoolClass = ClassOf(Record(id));
            return schoolClass == null ? null : schoolClass.SchoolClass;
        }
        /// <summary>
        /// The pupils of the OU's classes of the parallel in the current study year.
        /// </summary>
        public IList<DtoStudentInProfile> GetStudentsForClassType(ClassType classType)
        {
            var classes = new SchoolClassService().GetSchoolClasses(classType);
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.SelectMany(classes, c => System.Linq.Enumerable.Select(Data.ClassStudents(c.Id),
                s => new DtoStudentInProfile {Id = s.Student.Id, Fio = SchoolClassService.ToFio(s.Student.Fio), SchoolClass = c.Title})));
        }
        public IList<DtoStudentInProfile> GetStudentsForProfileGroup(long profileGroupId)
        {
            var group = System.Linq.Enumerable.Single(Data.ProfileGroups, p => p.Group.Id == profileGroupId);
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(GetStudentsForClassType(group.Group.ClassType.Value), s => group.StudentIds.Contains(s.Id)));
        }
        /// <summary>
        /// The externs of the session's OU in the parallel.
        /// </summary>
        public IList<Contracts.DTO.SchoolClass.DtoStudentInLesson> GetExterns(ClassType classType)
        {
            return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(Data.Students,
                s => s.OuId == Data.OuId && Data.Externs.ContainsKey(s.Student.Id) && Data.Externs[s.Student.Id] == classType),
                s => new Contracts.DTO.SchoolClass.DtoStudentInLesson(s.Student.Id, "экстернат", SchoolClassService.ToFio(s.Student.Fio))));
        }
    }
}

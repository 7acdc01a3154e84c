using Contracts.Attributes;
using Contracts.DTO.Components;
using Contracts.DTO.Dictionaries;
using Contracts.DTO.MigrationMessages.Xml;
using System;
using System.Collections.Generic;

namespace Contracts.DTO.StudentCard
{
    /// <summary>
    /// Класс содержит информацию о карточке ученика, которую можно сериализовать в xml
    /// используется при Скачивании New Ucheba
    /// </summary>
    [Serializable]
    public class XmlStudentCard
    {
        /// <summary>
        /// The first argument of RussianNames is the display caption; here it is paired with an
        /// empty second value.
        /// </summary>
        [RussianNames("Дата рождения", "")]
        public DateTime? BirthDate { get; set; }

        [RussianNames("Место рождения", "")]
        public string BirthPlace { get; set; }

        [RussianNames("ФИО")]
        public Fio Fio { get; set; }

        [RussianNames("Пол")]
        public Sex? Sex { get; set; }

        [RussianNames("Гражданство")]
        public CitizenshipType Citizenship { get; set; }

        [RussianNames("Тип документа")]
        public DocumentType DocumentType { get; set; }

        [RussianNames("Родной язык")]
        public LanguageType Language { get; set; }

        [RussianNames("Домашний Адрес")]
        public XmlAddress HomeAddress { get; set; }

        [RussianNames("Фактический Адрес")]
        public XmlAddress FactAddress { get; set; }

        //document

        public XmlDocument TempIdDocument { get; set; }
        /// <summary>
        /// These document slots have no RussianNames caption, unlike the personal fields above;
        /// each slot may be null when the document is absent.
        /// </summary>
        public XmlDocument BirthCertificate { get; set; }
        public XmlDocument Passport { get; set; }
        public XmlDocument OtherDocument { get; set; }
        public XmlDocument ResidencePermit { get; set; }

        [RussianNames("Мать")]
        public XmlParent Mother { get; set; }

        [RussianNames("Отец")]
        public XmlParent Father { get; set; }

        [RussianNames("Опекун")]
        public XmlParent Trustee { get; set; }

        /// <summary>
        /// A plain int defaults to 0, so an unset count cannot be told apart from a real zero.
        /// </summary>
        [RussianNames("Кол-во детей")]
        public int CountChildren { get; set; }

        [RussianNames("Кол-во детей дошкольного возраста")]
        public int CountLittleChildren { get; set; }

        [RussianNames("Особенности семьи1")]
        public FamilyFeatureType FamilyFeature1 { get; set; }

        [RussianNames("Особенности семьи1")]
        public FamilyFeatureType FamilyFeature2 { get; set; }

        [RussianNames("Доход семьи")]
        public FamilyIncomeType FamilyIncome { get; set; }

        /// <summary>
        /// A bool defaults to false, so an unfilled flag reads as "no".
        /// </summary>
        [RussianNames("состоит ли семья на учете в милиции")]
        public bool PoliceControl { get; set; }

        [RussianNames("является сиротой")]
        public bool Orphan { get; set; }

        [RussianNames("место проживания")]
        public OrphanHomeType OrphanPlace { get; set; }

        [RussianNames("документ об опеке")]
        public XmlDocument OrphanDocument { get; set; }

        //особенности развития
        public XmlDeviation Deviation { get; set; }

        //AWARD
        public List<XmlAward> AwardList { get; set; }

        //ACHIEVEMENT
        public List<XmlAchievement> AchievementList { get; set; }

        //CONTACT-DATA
        public List<XmlContact> ContactList { get; set; }

        //PHYSICAL-DATA
        public List<XmlPhysicalData> PDList { get; set; }

        //medical insurance
        public XmlMedicalInsurance MedicalInsurance { get; set; }
        /// <summary>
        /// No caption attribute is given, so this flag is not listed with the captioned fields.
        /// </summary>
        public bool IsNewbie { get; set; }

        /// <summary>  
        /// получает или устанавливает тип класса 
        /// </summary>  
        public ClassType? ClassType { get; set; }
    }

    /// <summary>
    /// Адрес ученика для новы Учеба
    /// </summary>
    [Serializable]
    public class XmlAddress
    {
        /// <summary>  
        /// индекс 
        /// </summary>  
        public string PostIndex { get; set; }

        /// <summary>  
        /// регион
        /// </summary>  
        public string Region { get; set; }

        /// <summary>  
        /// район 
        /// </summary>  
        public string District { get; set; }

        /// <summary>  
        /// тип поселения
        /// </summary>  
        public string SettlementType { get; set; }

        /// <summary>  
        /// населенный пункт 
        /// </summary>  
        public string Settlement { get; set; }
        /// <summary>  
        /// тип улицы 
        /// </summary>  
        public string StreetType { get; set; }
        /// <summary>  
        /// улица 
        /// </summary>  
        public string Street { get; set; }
        /// <summary>  
        /// дом 
        /// </summary>  
        public string House { get; set; }
        /// <summary>  
        /// корреус 
        /// </summary>  
        public string Building { get; set; }
        /// <summary>  
        /// квартира 
        /// </summary>  
        public string Flat { get; set; }

        /// <summary>
        /// Дополнительная информация к адресу
        /// </summary>
        public string AdditionalInfo { get; set; }
    }

    /// <summary>
    ///  информация о родственнике для Новой Учебы
    /// </summary>
    [Serializable]
    public class XmlParent
    {
        /// <summary>  
        /// фио
        /// </summary>  
        public Fio Fio { get; set; }

        /// <summary>  
        /// дата рождения
        /// </summary>  
        public DateTime? BirthDate { get; set; }

        /// <summary>  
        /// уровень образования 
        /// </summary> 
        public EducationType? EducationType { get; set; }

        /// <summary>  
        /// пол 
        /// </summary>  
        public Sex? Sex { get; set; }
    }

    /// <summary>
    /// Класс содержит данные контакта
    /// </summary>
    [Serializable]
    public class XmlContact
    {
        /// <summary>
        /// Получает или устанавливает ресурсы связи (адрес электронной почты, телефонный номер)
        /// </summary>
        public string ContactResource { get; set; }

        /// <summary>
        /// Получает или устанавливает фамилию, имя и отчество контактного лица или название организации
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Получает или устанавливает вид связи: телефон, факс, электронная почта
        /// </summary>
        public ContactType ContactType { get; set; }

        /// <summary>
        /// Получает или устанавливает местоположение: домашний, мобильный, рабочий
        /// </summary>
        public ContactLocationType ContactLocationType { get; set; }
    }

    /// <summary>
    /// Документ об ученика для Новой учебы
    /// </summary>
    [Serializable]
    public class XmlDocument
    {
        /// <summary>  
        /// номер 
        /// </summary>  
        public string DocumentNumber { get; set; }

        /// <summary>  
        /// дата выдачи 
        /// </summary>  
        public DateTime? DocumentDate { get; set; }

        /// <summary>  
        /// наименование 
        /// </summary>  
        public string DocumentTitle { get; set; }

        /// <summary>  
        /// серия
        /// </summary>  
        public string DocumentSeria { get; set; }

        /// <summary>  
        /// тип документа 
        /// </summary>  
        public DocumentType DocumentType { get; set; }

        /// <summary>  
        /// кем выдан 
        /// </summary>  
        public string GivenBy { get; set; }

        public DocumentType DocType { get; set; }
    }

    /// <summary>
    /// Страховка ученика для ученика
    /// </summary>
    [Serializable]
    public class XmlMedicalInsurance
    {
        /// <summary>
        /// Номер полиса
        /// </summary>
        [RussianNames("Номер")]
        public string Number { get; set; }

        /// <summary>
        /// Серия полиса
        /// </summary>
        [RussianNames("Серия")]
        public string Seria { get; set; }

        /// <summary>
        /// Страховая компания
        /// </summary>
        [RussianNames("Компания")]
        public string Company { get; set; }

        /// <summary>
        /// Id carries no caption, unlike the other policy fields in this class.
        /// </summary>
        public long Id { get; set; }

        [RussianNames("Дата выдачи")]
        public DateTime? DateOfIssue { get; set; }

        [RussianNames("Дата окончания действия")]
        public DateTime? ExpiryDate { get; set; }
    }
}

/*
 * Migration 55 rebuilds the property catalogue. It first drops three constraints, resizes
 * DX_OU_PROPERTY_TYPE.TEXT and adds dictionary rows 103 and 5. It then deletes property values,
 * types and folders that lie outside a fixed list of kept folder IDs, and drops obsolete columns.
 * Next it inserts a new folder tree, re-creates a parent-folder key, hangs the kept folder 2903
 * under the new root 0, and inserts the new property types. Each nested class turns one hard-coded
 * row into an INSERT string through CreateSqlCommand. Deletions run children first (values, then
 * types, then folders), and CommitChanges calls separate the stages.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(55)]
    public class NewProperties: IXMENEXMigration
    {
        /// <summary>
        /// The steps depend on their order: constraints go before rows are deleted, rows go before
        /// their columns are dropped, and folder 0 must exist before 2903 is pointed at it.
        /// </summary>
        public override void Up()
        {
            //удал из структуры
            Database.RemoveForeignKey("UNQ1_OU_PROPERTY_TYPE", "OU_PROPERTY_TYPE");
            Database.RemoveForeignKey("UNQ1_MUO_PROPERTY_TYPE", "MUO_PROPERTY_TYPE");
            // The constraint dropped from OU_PROPERTY_FOLDER stays absent while folders are
            // deleted and inserted below; a FK_PARENT_FOLDER key on PARENT_FOLDER_ID is added only
            // once the new tree exists.
            Database.RemoveForeignKey("FK2PARENT_FOLDER_ID_OU_PROPERTY", "OU_PROPERTY_FOLDER");
            // TEXT is set to length 120 before the long description is inserted as row 103 just
            // below.
            Database.ChangeColumn("DX_OU_PROPERTY_TYPE", "TEXT", 120);
            // The structure changes are committed before the data statements that follow them.
            CommitChanges();
            // Добавим в справочник dx_ou_property_type новые значения
            Database.ExecuteNonQuery(@"insert into DX_OU_PROPERTY_TYPE (ID,TEXT) values (103,'Орган государственно-общественного управления, обладающий в соответствии с уставом полномочиями распределения ФСН')");
            // Row 103 repeats the text of new type 158, which uses PROPERTY_TYPE 103; row 5 serves
            // type 167, a percentage, which uses PROPERTY_TYPE 5.
            Database.ExecuteNonQuery(@"insert into DX_OU_PROPERTY_TYPE (ID,TEXT) values (5,'Процент(1-100)')");
            // The new dictionary rows are committed before the cleanup of the property tables
            // starts.
            CommitChanges();
            //поправим структуру весов
            Database.RemoveColumn("MUO_PROPERTY_FOLDER", "INNER_ID");
            // MUO_PROPERTY_FOLDER loses the same INNER_ID and SHORT_TEXT pair that
            // OU_PROPERTY_FOLDER loses at the end of the cleanup.
            Database.RemoveColumn("MUO_PROPERTY_FOLDER", "SHORT_TEXT");
            //удалим из весов лишнее. основная папка 2903 где хранятся все папки справочника характеристик
            string folders = "(2903,2904,2927,45000587,49349272,49349270,2922,2923,2924,2925,2926,58235168,41180384,41886822,80960111,45000589,41180384,41886822,80960111)";
            // Deletes values whose type sits in a folder outside the kept list. Values of types
            // with a null PARENT_FOLDER_ID survive, because NOT IN is never true for null. Some
            // IDs appear twice in the list, which does not change the IN test.
            Database.ExecuteNonQuery(
                $"delete  from OU_PROPERTY t where  exists (select * from OU_PROPERTY_TYPE q where t.ou_property_type_id = q.ID and q.PARENT_FOLDER_ID not in {folders})");
            // Сделаем основную папку главной над главными
            Database.ExecuteNonQuery("update OU_PROPERTY_Folder set PARENT_FOLDER_ID = null where ID = 2903");
            // Commits the value deletion and the detachment of 2903 from its parent before any
            // types and folders are removed.
            CommitChanges();
            //удалим ставшие неиспользованными характеристики весов
           Database.ExecuteNonQuery(
               @"delete  from OU_PROPERTY t where  t.ou_property_type_id in (41180394,41180396,41553180,41553182,41553184,41682830,41760180,41760186,41760216)  ");
            // In folder 41180384 only types 41180386, 41180388 and 41684474 are kept. The rest are
            // deleted even though the folder itself is on the kept list.
            Database.ExecuteNonQuery(
                @"delete  from OU_PROPERTY_TYPE t where  id not in (41180386,41180388,41684474) and PARENT_FOLDER_ID=41180384");
            // Удалим лишние папки
            Database.ExecuteNonQuery(
                $"delete  from OU_PROPERTY_TYPE where PARENT_FOLDER_ID not in {folders} ");
            // Folders are deleted last, after the types that pointed at them. Only the listed
            // folders remain, and all of them have IDs of 2903 or more, which leaves IDs 0–18 free
            // for the new tree.
            Database.ExecuteNonQuery($"delete  from OU_PROPERTY_Folder where ID not in {folders}");
            //удалим ставшие неиспользованными характеристики весов для короткого имени
            Database.ExecuteNonQuery(
                $"delete  from OU_PROPERTY t where  t.ou_property_type_id in (3112,3079,3109,3038, 3015,3016,3136,3038,3110,3137,2928,2929,2931,2930,2932,2933,3080,3039,3040,3097,3073,3074,3011)");
            // These types are deleted after their values on the line above. 3038 appears twice in
            // the list, with no extra effect.
            Database.ExecuteNonQuery(
                $"delete  from OU_PROPERTY_Type where  ID in (3112,3079,3109,3038, 3015,3016,3136,3038,3110,3137,2928,2929,2931,2930,2932,2933,3080,3039,3040,3097,3073,3074,3011)");
            // Columns are dropped only after the rows have been trimmed, so the deletes above can
            // still run against the full table shape.
            Database.RemoveColumn("OU_PROPERTY_TYPE", "OSHNUMBER");
            Database.RemoveColumn("OU_PROPERTY_TYPE", "DATA_MEASURE");
            Database.RemoveColumn("OU_PROPERTY_TYPE", "SHORT_TEXT");
            Database.RemoveColumn("OU_PROPERTY_TYPE", "INNER_ID");
            Database.RemoveColumn("MUO_PROPERTY_TYPE", "SHORT_TEXT");
            Database.RemoveColumn("MUO_PROPERTY_TYPE", "INNER_ID");
            Database.RemoveColumn("OU_PROPERTY_FOLDER", "INNER_ID");
            Database.RemoveColumn("OU_PROPERTY_FOLDER", "SHORT_TEXT");
            // Commits the whole cleanup before the new catalogue rows are inserted.
            CommitChanges();
            // Заполняем новыми данными
            PropertyFolder[] folders1 = 
            {
                new PropertyFolder(0, "Все характеристики", null),
                new PropertyFolder(1, "Характеристика зданий ОУ", 0),
                new PropertyFolder(2, "Общие характеристики", 1),
                new PropertyFolder(3, "Учебное здание", 1),
                new PropertyFolder(4, "Спальный корпус", 1),
                new PropertyFolder(5, "Хозяйственный корпус", 1),
                new PropertyFolder(6, "Спортивная база", 1),
                new PropertyFolder(7, "Зоны участка", 1),
                new PropertyFolder(8, "Обеспечение ОУ", 0),
                new PropertyFolder(9, "Информационные технологии", 8),
                new PropertyFolder(10, "Медицинский блок", 8),
                new PropertyFolder(11, "Горячее питание", 8),
                new PropertyFolder(12, "Библиотека", 8),
                new PropertyFolder(13, "Дополнительные помещения", 8),
                new PropertyFolder(14, "База трудового обучения", 8),
                new PropertyFolder(15, "Технические средства обучения общего пользования", 8),
                new PropertyFolder(16, "Обеспечение безопасной жизнедеятельности ОУ", 8),
                new PropertyFolder(17, "Транспорт и сельскохозяйственная техника хозяйственного назначения", 8),
                new PropertyFolder(18, "Показатели участия ОУ в реализации РКПМО", 0)
            };

            // Folders are inserted in array order: 0, then 1 with its children 2–7, then 8 with
            // its children 9–17, then 18. The FK_PARENT_FOLDER key is added only afterwards, so
            // this order is not checked while inserting.
            foreach (PropertyFolder folder in folders1)
            {
                // Each folder becomes one literal INSERT string that is executed directly, with no
                // parameters.
                Database.ExecuteNonQuery(folder.CreateSqlCommand());
            }
            // The new folders are committed before the key and the re-parenting statement that
            // refer to them.
            CommitChanges();
            // Делаем связность справочника
            Database.ExecuteNonQuery(
                @"alter table OU_PROPERTY_FOLDER add constraint FK_PARENT_FOLDER foreign key (PARENT_FOLDER_ID) references OU_PROPERTY_FOLDER(ID)");
            // Folder 0 now exists, so the kept folder 2903, made a root earlier, becomes a child
            // of the new root. This joins the kept subtree to the new tree.
            Database.ExecuteNonQuery("update OU_PROPERTY_Folder set PARENT_FOLDER_ID = 0 where ID = 2903");

            // The key and the re-parenting are committed before the types are inserted into the
            // folders.
            CommitChanges();

            // Each entry gives an ID, a text, a folder and a PROPERTY_TYPE value. Every folder
            // used is one of 2–7 or 9–18, so folders 0, 1 and 8 hold only subfolders. The
            // PROPERTY_TYPE values used are 0, 1, 2, 5, 100 and 103. IDs 172–185 sit beside
            // related items rather than in ID order, which has no effect on the inserts. "CD\\DVD"
            // is a C# escape that stores a single backslash.
            PropertyType[] types = 
            {
                new PropertyType(0,"Общая площадь помещений",2,2),
				new PropertyType(1,"Площадь зданий, находящихся в оперативном управлении",2,2),
				new PropertyType(2,"Площадь арендованных помещений",2,2),
				new PropertyType(3,"Площадь зданий, принадлежащих учреждению на правах собственности",2,2),
				new PropertyType(4,"Площадь помещений, сданных в аренду",2,2),
				new PropertyType(5,"Год постройки здания",3,1),
				new PropertyType(6,"Построено по типовому проекту",3,0),
				new PropertyType(7,"Этажность",3,1),
				new PropertyType(8,"Материал стен",3,100),
				new PropertyType(9,"Количество учебных зданий школы ",3,1),
				new PropertyType(10,"Число мест в учебных зданиях по проекту  ",3,1),
				new PropertyType(11,"Общая площадь учебных зданий и помещений ",3,2),
				new PropertyType(12,"Количество классных комнат, кабинетов, лабораторий",3,2),
				new PropertyType(13,"в т.ч.  классных комнат для 1-4 классов",3,1),
				new PropertyType(14,"классных комнат для 5-11 классов",3,1),
				new PropertyType(15,"Общая площадь всех классных комнат, кабинетов и лабораторий",3,2),
				new PropertyType(16,"требует капитального ремонта",3,0),
				new PropertyType(17,"находится в аварийном состоянии ",3,0),
				new PropertyType(18,"имеет водопровод ",3,0),
				new PropertyType(19,"имеет канализацию",3,0),
				new PropertyType(20,"имеет центральное отопление ",3,0),
				new PropertyType(21,"имеет все виды благоустройства ",3,0),
				new PropertyType(22,"Год постройки здания",4,1),
				new PropertyType(23,"Общая площадь всех помещений ",4,2),
				new PropertyType(24,"Этажность",4,1),
				new PropertyType(25,"Материал стен",4,100),
				new PropertyType(26,"требует капитального ремонта",4,0),
				new PropertyType(27,"Количество спален",4,1),
				new PropertyType(28,"В том числе количество блоков для семейной формы проживания",4,1),
				new PropertyType(29,"Общая площадь всех спален и блоков",4,2),
				new PropertyType(30,"Количество бытовых комнат",4,1),
				new PropertyType(31,"Их общая площадь",4,2),
				new PropertyType(32,"Количество кладовых",4,1),
				new PropertyType(33,"Их общая площадь",4,2),
				new PropertyType(34,"Количество санузлов",4,1),
				new PropertyType(35,"Их общая площадь",4,2),
				new PropertyType(36,"Год постройки здания",5,1),
				new PropertyType(37,"Общая площадь всех помещений ",5,2),
				new PropertyType(38,"Этажность",5,1),
				new PropertyType(39,"Материал стен",5,100),
				new PropertyType(40,"требует капитального ремонта",5,0),
				new PropertyType(41,"Баня ",5,0),
				new PropertyType(42,"Ее общая площадь",5,2),
				new PropertyType(43,"Сауна ",5,0),
				new PropertyType(44,"Ее общая площадь",5,2),
				new PropertyType(45,"Душевые ",5,1),
				new PropertyType(46,"Их общая площадь",5,2),
				new PropertyType(47,"Прачечная",5,0),
				new PropertyType(48,"Ее общая площадь",5,2),
				new PropertyType(49,"Гараж",5,0),
				new PropertyType(50,"Его общая площадь",5,2),
				new PropertyType(51,"Количество боксов",5,1),
				new PropertyType(52,"Физкультурный зал",6,1),
				new PropertyType(53,"Площадь физкультурного зала",6,2),
				new PropertyType(54,"Спортивная комплексная площадка ",6,0),
				new PropertyType(55,"Стрелковый тир",6,0),
				new PropertyType(56,"Плавательный бассейн",6,0),
				new PropertyType(57,"Площадь зеркала плавательного бассейна",6,2),
				new PropertyType(58,"Тренажерный зал",6,0),
				new PropertyType(59,"Учебно-опытная",7,0),
				new PropertyType(60,"Физкультурно-спортивная",7,0),
				new PropertyType(61,"Отдыха ",7,0),
				new PropertyType(62,"Количество персональных компьютеров и терминалов",9,1),
				new PropertyType(63,"Из общего числа в кабинетах информатики",9,1),
				new PropertyType(64,"Из общего числа в составе локальных вычислительных сетей",9,1),
				new PropertyType(65,"Наличие локальных сетей в ОУ",9,0),
                new PropertyType(172,"Количество кабинетов основ информатики и вычислительной техники",9,1),
				new PropertyType(173,"в них рабочих мест",9,1),
				new PropertyType(174,"из них приобретенные за два последних отчетных периода",9,1),
				new PropertyType(175,"используются в учебных целях",9,1),
				new PropertyType(176,"в том числе имеют модемное подключение",9,1),
				new PropertyType(177,"в том числе имеют подключение через выделенную линию",9,1),
				new PropertyType(178,"в том числе имеют подключение через спутниковый канал",9,1),
				new PropertyType(179,"в том числе имеют скорость подключения: 128 кбит/с и более",9,1),
				new PropertyType(180,"в том числе имеют скорость подключения: менее 128 кбит/с",9,1),
				new PropertyType(181,"Среднемесячный объем потребляемого трафика (Мбайт)",9,1),
				new PropertyType(185,"Наличие электронной почты",9,0),
				new PropertyType(66,"Количество персональных компьютеров имеющих доступ к сети Интернет",9,1),
				new PropertyType(67,"Обучающие компьютерные программы по отдельным программам или темам",9,0),
				new PropertyType(68,"Программы  компьютерного тестирования учащихся",9,0),
				new PropertyType(69,"Электронные версии справочников, энциклопедий, словарей и т.д.",9,0),
				new PropertyType(70,"Электронные версии учебных и/или наглядных пособий по отдельным предметам или темам ",9,0),
				new PropertyType(71,"Специальные программы автоматизации процессов обучения",9,0),
				new PropertyType(72,"Программы для решения организационных, управленческих и экономических задач учреждения ",9,0),
				new PropertyType(73,"Прочие программные средства",9,0),
				new PropertyType(74,"Наличие Web-сайта или Web- страницы в сети Интернет",9,0),
				new PropertyType(75,"Наличие выделенных каналов связи",9,0),
				new PropertyType(76,"Медицинский пункт",10,0),
				new PropertyType(77,"Кабинет врача",10,0),
				new PropertyType(78,"Кабинет зубного врача",10,0),
				new PropertyType(79,"Процедурный кабинет",10,0),
				new PropertyType(80,"Физиокабинет",10,0),
				new PropertyType(81,"Изолятор",10,0),
				new PropertyType(82,"Кабинет психолога",10,0),
				new PropertyType(83,"Наличие санузла",10,0),
				new PropertyType(84,"Наличие столовой",11,0),
				new PropertyType(85,"Наличие буфет-раздаточной",11,0),
				new PropertyType(86,"Количество посадочных мест  в столовой или буфете ",11,1),
				new PropertyType(87,"в том числе в приспособленных помещениях",11,1),
				new PropertyType(88,"Из общего числа мест в ведении школ ",11,1),
				new PropertyType(89,"Число учащихся, пользующихся горячим питанием",11,1),
				new PropertyType(182,"Число учащихся, имеющих льготное обеспечение горячим питанием",11,1),
				new PropertyType(90,"Объем библиотечного фонда всего (экз.)",12,1),
				new PropertyType(91,"в том числе: школьных учебников(экз.)",12,1),
				new PropertyType(92,"художественной литературы (экз.)",12,1),
				new PropertyType(93,"печатных документов",12,1),
				new PropertyType(94,"электронных документов",12,1),
				new PropertyType(95,"Аудиовизуальные документы",12,1),
				new PropertyType(96,"Микроформы",12,1),
				new PropertyType(97,"Наличие читальных мест в библиотеке",12,1),
				new PropertyType(98,"Число кабинок для индивидуального занятия с техническими средствами обучения ",12,1),
				new PropertyType(99,"Актовый зал",13,0),
				new PropertyType(100,"Лекционная   аудитория",13,0),
				new PropertyType(101,"Логопедический пункт",13,0),
				new PropertyType(102,"Музей",13,0),
				new PropertyType(103,"Учебные мастерские для 1-3 (4) классов",14,0),
				new PropertyType(104,"Учебные мастерские по обработке металла",14,0),
				new PropertyType(105,"в них рабочих мест",14,1),
				new PropertyType(106,"Учебные мастерские по обработке древесины",14,0),
				new PropertyType(107,"в них рабочих мест",14,1),
				new PropertyType(108,"Учебные мастерские по обработке металла и древесины",14,0),
				new PropertyType(109,"в них рабочих мест",14,1),
				new PropertyType(110,"Учебные мастерские обслуживающих видов труда",14,0),
				new PropertyType(111,"в них рабочих мест",14,1),
				new PropertyType(112,"Учебно-производственные мастерские ",14,0),
				new PropertyType(113,"в них рабочих мест",14,1),
				new PropertyType(114,"Автомобили (для учебных целей)",14,0),
				new PropertyType(115,"Тракторы (для учебных целей) ",14,0),
				new PropertyType(116,"Учебно-опытный участок ",14,0),
				new PropertyType(117,"Площадь участка ",14,2),
				new PropertyType(118,"Подсобное сельское хозяйство ",14,0),
				new PropertyType(119,"Площадь участка подсобного хозяйства",14,2),
				new PropertyType(120,"Мультимедийный проектор",15,1),
				new PropertyType(121,"Мультимедийный компьютер",15,1),
				new PropertyType(122,"Принтер лазерный А4",15,1),
				new PropertyType(123,"Принтер струйный цветной А4",15,1),
				new PropertyType(124,"Оверхед-проектор",15,1),
				new PropertyType(125,"Графопроектор",15,1),
				new PropertyType(126,"Кодоскоп",15,1),
				new PropertyType(127,"Число магнитофонов",15,1),
				new PropertyType(128,"Число видеомагнитофонов",15,1),
				new PropertyType(129,"CD\\DVD проигрыватель",15,1),
				new PropertyType(130,"Слайд проектор",15,1),
				new PropertyType(131,"Музыкальный центр",15,1),
				new PropertyType(132,"Сканер",15,1),
				new PropertyType(133,"Фотокамера цифровая",15,1),
				new PropertyType(134,"Видеокамера цифровая",15,1),
				new PropertyType(135,"Наличие множительной техники ",15,1),
				new PropertyType(136,"Наличие собственного радиоузла",15,1),
				new PropertyType(137,"Наличие телестудии ",15,1),
				new PropertyType(138,"Наличие охранно-пожарной сигнализации",16,0),
				new PropertyType(139,"Наличие охраны",16,0),
				new PropertyType(140,"Наличие видионаблюдения",16,0),
				new PropertyType(141,"Наличие пропускной системы",16,0),
				new PropertyType(142,"Наличие кнопки тревожной сигнализации",16,0),
				new PropertyType(143,"Наличие освещения территории ОУ",16,0),
				new PropertyType(144,"Наличие огнетушителей всего",16,1),
				new PropertyType(145,"в т.ч. в кабинетах Физики",16,1),
				new PropertyType(146,"в т.ч. в кабинетах Информатики",16,1),
				new PropertyType(147,"в т.ч. в кабинетах Химии",16,1),
				new PropertyType(148,"в т.ч. в учебных мастерских ",16,1),
				new PropertyType(149,"Автомобили всего",17,1),
				new PropertyType(150,"из них автобусы",17,1),
				new PropertyType(151,"из них легковые автомобили",17,1),
				new PropertyType(152,"из них грузовые автомобили",17,1),
				new PropertyType(153,"Тракторы ",17,1),
				new PropertyType(154,"Другая сельскохозяйственная техника",17,1),
                new PropertyType(183,"Количество автотранспортных средств, предназначенных для перевозки учащихся",17,1),
				new PropertyType(184,"в них пассажирских мест",17,1),
				new PropertyType(155,"ОУ - участник РКПМО",18,0),
				new PropertyType(156,"Введение НСОТ",18,0),
				new PropertyType(157,"Наличие школьного регламента распределения ФСН",18,0),
				new PropertyType(158,"Орган государственно-общественного управления, обладающий в соответствии с уставом полномочиями распределения ФСН",18,103),
				new PropertyType(159,"Финансирование по нормативу",18,0),
				new PropertyType(160,"Финансовая самостоятельность",18,0),
				new PropertyType(161,"Оборудование туалетных комнат в соответствии с требованиями СанПиН",18,0),
				new PropertyType(162," соответствие систем освещения требованиям СанПиН",18,0),
				new PropertyType(163,"соответствие систем вентиляции соответствии с требованиями СанПиН",18,0),
				new PropertyType(164,"соответствие систем водоснабжения  с требованиями СанПиН",18,0),
				new PropertyType(165,"соответствие оборудования столовых в соответствии с требованиями СанПиН",18,0),
				new PropertyType(166,"соответствие оборудования медицинских кабинетов в соответствии с требованиями СанПиН",18,0),
				new PropertyType(167,"% обеспеченности маршрутов подвоза учащихся автобусами в соответствии СанПиН",18,5),
				new PropertyType(168,"Наличие публичного доклада об образовательной и финансово-хозяйственной деятельности школы",18,0),
				new PropertyType(169,"Специальная подготовка управленческой команды  школы к реализации РКПМО",18,0),
				new PropertyType(170,"соответствие систем отопления с требованиями СанПиН",18,0),
				new PropertyType(171,"Повышение предметной и методической квалификации учителей",18,0)
            };
            // Types are inserted only after the folders they name have been committed.
            foreach (PropertyType type in types)
            {
                // As with folders, each type is sent as one literal INSERT statement.
                Database.ExecuteNonQuery(type.CreateSqlCommand());
            }
            // Commits all the new type rows together.
            CommitChanges();
        }
        public override void Down()
        {
        }

        /// <summary>
        /// Holds one new folder row; CreateSqlCommand turns it into an INSERT for
        /// OU_PROPERTY_FOLDER.
        /// </summary>
        internal class PropertyFolder
        {
            internal long id;
            /// <summary>
            /// A null value marks a root folder; in the array above only folder 0 uses it.
            /// </summary>
            internal long? parent;
            internal string text;
            /// <summary>
            /// The arguments come as id, text, parent, which is the same order as the INSERT
            /// columns.
            /// </summary>
            internal PropertyFolder(long id, string text, long? parent)
            {
                this.id = id;
                this.text = text;
                this.parent = parent;
            }
            internal string CreateSqlCommand()
            {
                // For (2, "Общие характеристики", 1) this yields values (2,'Общие
                // характеристики',1). For folder 0 the missing parent is written as the SQL
                // keyword null. The text is placed between single quotes exactly as given.
                return
                    $"insert into OU_PROPERTY_FOLDER(ID,TEXT,PARENT_FOLDER_ID) values ({id},'{text}',{(parent.HasValue ? parent.ToString() : "null")})";
            }
        }
        /// <summary>
        /// Holds one new property type row; CreateSqlCommand turns it into an INSERT for
        /// OU_PROPERTY_TYPE.
        /// </summary>
        internal class PropertyType
        {
			/// <summary>
			/// The folder ID is written to PARENT_FOLDER_ID and must match one of the folders
			/// inserted earlier.
			/// </summary>
			internal long folder;
			internal long id;
			internal string text;
			/// <summary>
			/// Written to the PROPERTY_TYPE column; the values 5 and 103 match the rows added to
			/// DX_OU_PROPERTY_TYPE at the start of Up.
			/// </summary>
			internal long type;
            /// <summary>
            /// The parameters come as id, text, folder, type. This differs from the field order
            /// above but matches the INSERT column order.
            /// </summary>
            internal PropertyType(long id, string text, long folder, long type)
            {
				this.id = id;
				this.text = text;
				this.folder = folder;
				this.type = type;
            }
            internal string CreateSqlCommand()
            {
                // For (5, "Год постройки здания", 3, 1) this yields values (5,'Год постройки
                // здания',3,1). Folder and type are written as plain numbers, and the text is
                // placed between single quotes as given.
                return $"insert into OU_PROPERTY_TYPE(ID,TEXT,PARENT_FOLDER_ID,PROPERTY_TYPE) values ({id},'{text}',{folder},{type})";
            }
        }
    }
}

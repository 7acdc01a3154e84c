/*
 * Holds database migrations numbered 138 to 145, each a class whose Up method the Migrator runner
 * calls in version order against the shared Database object. Most steps add columns or tables,
 * either through Database directly or through the Helpers wrappers. Several steps insert fixed
 * reference rows only when Helpers.IsSampleDatabase reports false, so sample databases get the
 * schema but not the data. The largest step, version 139, adds EGE_UID columns and a Goverment
 * lookup table, commits that schema, fills the table, and then sets TERRITORY.EGE_UID by mapping
 * each territory's application server code through an in-memory dictionary. Where a step writes
 * into a column or table it has just created or changed, it calls CommitChanges first so the
 * schema exists before the data statements run.
 */
using System;
using Migrator;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Linq;

namespace Migrations.db.migrations
{
    /// <summary>
    /// Version 138 adds a flag column to EXPRONO3.STUDENT and two nullable date columns to
    /// EXPRONO3.MEDICAL_INSURANCE, but only on Oracle migrations.
    /// </summary>
    [Migration(138)]
    public class Fix136 : IXMENEXMigration
    {
        public override void Up()
        {
            // On any database for which Helpers.IsOracleMigration returns false, Up does nothing
            // at all, so those databases never get these three columns from this step.
            if (Helpers.IsOracleMigration(Database))
            {
                // The arguments are table, column, type, size 1, NotNull and default 0. The
                // default lets existing STUDENT rows satisfy the NOT NULL rule when the column is
                // added, so every current student starts with the flag set to 0.
                Database.AddColumn(
                    "EXPRONO3.STUDENT",
                    "IS_FREE_FOOD",
                    typeof(bool),
                    1,
                    ColumnProperties.NotNull,
                    0);

                // Both date columns are nullable and have no default, so existing insurance rows
                // get null in date_of_issue and expiry_date until something writes them.
                Database.AddColumn("EXPRONO3.MEDICAL_INSURANCE", "date_of_issue", typeof(DateTime), ColumnProperties.Null);
                Database.AddColumn("EXPRONO3.MEDICAL_INSURANCE", "expiry_date", typeof(DateTime), ColumnProperties.Null);
            }
        }

        public override void Down()
        {

        }
    }


    /// <summary>
    /// Version 139 adds EGE_UID text columns to OU, TERRITORY and MUO_PASSPORT and creates the
    /// Goverment table. Outside sample databases it then adjusts TERRITORY rows, loads Goverment,
    /// and fills TERRITORY.EGE_UID from territoryUids.
    /// </summary>
    [Migration(139)]
    public class AddUidToOu : IXMENEXMigration
    {
        /// <summary>
        /// Maps the integer left after "RONO" is stripped from an application server code to the
        /// GUID string that Up writes into TERRITORY.EGE_UID. Each value is a hyphenated GUID of 36
        /// characters (32 hex digits plus 4 hyphens), which matches the 36-character width of the
        /// EGE_UID columns. A code with no entry here leaves that territory's EGE_UID null.
        /// </summary>
        private readonly Dictionary<int /* Old code */, string /* New code (guid) */> territoryUids =
            new Dictionary<int, string>
                {
                    { 28, "9DE44D6F-B105-481B-9143-0916F14AE21E" },
                    { 92, "ED6B799F-B99C-4D1C-8B53-0D615007974D" },
                    { 88, "C6FB3782-B9BF-4945-BA44-101933B531B7" },
                    { 22, "9A412725-0074-4660-A07B-1393EA151131" },
                    { 64, "D28FC9C5-5370-4DB5-95CF-141B676466B8" },
                    { 60, "9544BB2D-17CA-4E16-B505-1C3B7BC7D23E" },
                    { 34, "14A42915-DA42-48B6-985C-1E094BB83B86" },
                    { 11, "6B51BD70-2CEE-4F43-AE4D-2022DAC2CE3E" },
                    { 75, "B1B91C59-AD86-4DC6-A8E1-2407CC0DF53F" },
                    { 33, "73F1A3D4-735B-4213-A69A-24BC8597B66B" },
                    { 58, "6EDE0D9F-6796-4968-AA42-2AA6711CA115" },
                    { 67, "2A328BCC-54D7-4114-A7A4-2C482BD0E7AA" },
                    { 14, "11BC8FFC-2989-43A9-A03A-2C71042C44AD" },
                    { 80, "4FFD9D48-0540-4A7C-ADF3-32419808AD96" },
                    { 70, "13200F25-DD4A-4F32-B586-38E8E02061F9" },
                    { 74, "0EC3EFF5-387B-40B8-9117-3C1A9D6AA19E" },
                    { 3, "A391E65D-B4F7-4054-A5B5-3CAAB6FC9233" },
                    { 31, "BC078D77-30BA-457E-996F-3CB473696ABD" },
                    { 91, "FAA63A24-04C5-4FAC-9CCA-3E434E085C06" },
                    { 51, "E76A68C9-3A19-4190-86C6-40B8A55433A1" },
                    { 56, "E5E26011-E62D-44D6-A263-480E1F5C8F9C" },
                    { 84, "FA4ED40C-5258-420D-A425-50E204ED45AE" },
                    { 63, "16455A63-58E8-4AC8-91A9-643DABBE3C47" },
                    { 29, "BDD359A0-847F-45BF-A1FC-645D2EA571EF" },
                    { 1, "FD9655F3-F6D2-403E-BCF5-64ABB661FA45" },
                    { 83, "12471B55-E35E-4B0A-9375-681EF5CDCDEE" },
                    { 4, "BE539F9A-CE76-4F4F-A4E3-6B3EDDC7C231" },
                    { 96, "DE3F1CC6-CA9A-428C-A633-6E814C1535B5" },
                    { 30, "466FB3ED-3660-49CE-BD4B-6E9256910938" },
                    { 78, "F3AD124E-125D-4CE3-AA1A-731BC7A3DDBF" },
                    { 72, "5853D755-9A5C-4A5E-8729-78E15F0268F8" },
                    { 7, "727971FA-F465-4CFA-B94A-78ED17B79DE4" },
                    { 26, "901BED44-750D-40BA-A705-7D1BA895F7F7" },
                    { 97, "F32BFBE7-BADF-43AE-8F30-85D9CCC27E21" },
                    { 86, "13A05CB4-181D-490E-AE75-887381CA03A3" },
                    { 53, "54FAD75B-A932-466B-9790-8B9CA21019A3" },
                    { 77, "5435A2BA-78A7-40B5-A996-8E53569DDE03" },
                    { 81, "58DEAEE1-AF3D-4474-83F8-94060652F0F4" },
                    { 54, "29BA9838-C667-4200-8363-942E0E9A56D3" },
                    { 42, "199EBDA7-0CAE-4FFA-81A2-94F74E33D776" },
                    { 13, "4C5C5013-82A5-4AB4-BC53-97DA48F316E6" },
                    { 59, "5F1A411E-0A27-4EA8-9A99-9AD597AB81D4" },
                    { 87, "6761E635-92B7-43C7-B952-9F411C938E5A" },
                    { 32, "8D181366-E708-426C-BCD1-A0A91DC99C57" },
                    { 89, "1CFA1C79-DFB5-428E-A82E-A3AB2DB32EFD" },
                    { 52, "EC20F7FA-5D76-4593-BD16-AE14E5B7D5EA" },
                    { 62, "29DBF83E-291A-4426-B293-AF093F3FC432" },
                    { 6, "00DFE21F-6D53-41C8-A8AC-C4C6B201330A" },
                    { 71, "ED88C4A5-FEEB-4CA0-ABFC-C6FA14CC53C5" },
                    { 41, "6A471358-EF46-47D9-8A6B-C917D7B73C81" },
                    { 82, "4EDEDEEE-553F-4CAF-9C1A-CAE7B9BEED70" },
                    { 66, "DEF3E0DD-D5E0-4E23-B97F-CBE80CB9EF5F" },
                    { 79, "7BD8E86F-EE38-441F-BA3D-CD821EFBDEEA" },
                    { 21, "E2C9D815-EF98-4BA5-A4BF-D4B0F787217C" },
                    { 24, "C2EDA908-8EAF-4205-840B-D82BE2B54CB4" },
                    { 76, "3459422E-9651-40E0-B1AF-DE72B12FCD35" },
                    { 23, "B1A3850F-F3B4-4A2E-BB1E-E1261245F74F" },
                    { 43, "98EDCCC8-FCF9-41B0-8075-E1759E994C22" },
                    { 2, "265EC857-4F23-4067-BB12-E25DCA0E5697" },
                    { 68, "94837641-EDEC-4F3E-9704-E2888296F62C" },
                    { 69, "12A116F7-0267-4298-AB4B-E3E189A942C1" },
                    { 61, "DD9CA4C4-D614-408D-927D-E4851BA179FB" },
                    { 55, "3CCF6818-06C1-4723-87F8-E54CECC0052B" },
                    { 85, "C6192314-4AB4-48AD-B5C5-E8908B062D1E" },
                    { 5, "E9B6BD6A-D505-4136-873A-EB3AE431A00C" },
                    { 90, "5D19C0CB-723D-4012-8B83-EB803CE75FCC" },
                    { 57, "390D99CB-71DF-4E7B-82C1-EF1E205624BB" },
                    { 15, "B7D65EDF-B0F8-42A9-BC48-F2AB8A20E136" },
                    { 25, "F3694EA4-8CB2-46AD-ADC2-F86E2298D297" },
                    { 65, "F9D888A0-E252-45B8-B099-FB192818D2E6" },
                    { 73, "D1BA4636-0C88-4331-8AF4-FE464DC18EB0" }
                };

        /// <summary>
        /// The order matters: the schema is created and committed first, the sample-database check
        /// comes next, and only then do the data steps run. Among the data steps, the territory
        /// delete and inserts run before the SELECT, so the new territories take part in the GUID
        /// mapping.
        /// </summary>
        public override void Up()
        {
            // OU and MUO_PASSPORT go through Helpers.AddColumnWithExpTable, while TERRITORY below
            // is changed with Database.AddColumn directly. All three columns are nullable strings
            // with no default, so existing rows start with null.
            Helpers.AddColumnWithExpTable(Database, "OU", "EGE_UID", typeof (string), 36, ColumnProperties.Null,
                                          null);

            Database.AddColumn("TERRITORY", "EGE_UID", typeof (string), 36, ColumnProperties.Null, null);

            Helpers.AddColumnWithExpTable(Database, "MUO_PASSPORT", "EGE_UID", typeof (string), 36, ColumnProperties.Null,
                                          null);

            // The Goverment table is created with three plain columns: Id, a 36-character
            // Government_Uid, and 512-character Text. No key or NOT NULL property is given for any
            // of them.
            Database.AddTable("Goverment",
                              new Column("Id", typeof (long)),
                              new Column("Government_Uid", typeof (string), 36),
                              new Column("Text", typeof (string), 512));

            // Commits the new columns and table before anything reads or writes them. A sample
            // database also keeps this schema even though it returns on the next line.
            CommitChanges();

            // Sample databases stop here, so they get the new columns and the empty Goverment
            // table, but none of the territory or Goverment rows.
            if (Helpers.IsSampleDatabase(Database))
                return;

            // Removes territory 1689 before the new territories are inserted and before the join
            // below, so that row is never given an EGE_UID.
            Database.ExecuteNonQuery("DELETE FROM TERRITORY t where t.ID = 1689");

            // Добавление отсутствующих в БД документа территорий
            var territories = new[] {
                                        new object[] {1751, "Таймырский", 98, 125697179},
                                        new object[] {1752, "Эвенкийский", 99, 125697178}
                                    };
            // Each array holds, in order: id, name, inner_id and main_app_server_id. The name is
            // written to both text and short_text because {1} appears twice in the format string.
            foreach (var t in territories)
            {
                // For the first entry this builds "values (1751, 'name', 'name', 98, 125697179)".
                // The values go straight into the SQL text, and the line breaks and spaces in the
                // template are only whitespace inside the statement.
                var s = string.Format(
                    "insert into territory\r\n                         (id, text, short_text, inner_id, main_app_server_id)\r\n                       values\r\n                         ({0}, '{1}', '{1}', {2}, {3})", t[0], t[1], t[2], t[3]);
                // Each insert runs on its own. A failure, such as an id that already exists under
                // a key constraint, stops Up before the Goverment rows are loaded.
                Database.ExecuteNonQuery(s);
            }

            // Список муниципальных образований
            var list = "insert into Goverment (Id, Government_Uid, Text) values (92, '14F074A6-DC33-4129-B457-04C44CDF00AD', 'Управление образования администрации Шушенского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (21, '76D28166-49B1-45A3-A9A8-06F19B38416D', 'Управление образования Администрации города Ачинска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (91, '160C7B5D-2B40-49C3-B1D9-09E19B321CC5', 'Управление образования администрации Шарыповского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (99, 'EF921379-20E7-411A-8429-0E9F48800A79', 'Министерство образования РФ')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (3, 'EF220C5C-2885-43C2-8F03-196E7A295584', 'Управление образования администрации Ленинского района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (66, 'BD6BE9DF-6353-4CD3-8F03-1AB395B77EA1', 'Управление образования администрации Ирбейского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (14, '6CDF2A3F-2D3E-43B7-A9F9-21127697F948', 'Управление образования Эвенкийского муниципального района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (13, '129ED293-5637-414C-A73A-262EC7D3A958', 'Агентство образования администрации КК')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (104, 'C4CEB82A-1A47-465F-B58F-291F7BD9D913', 'Главное управление образования администрации г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (28, 'A4B210B9-464B-4566-A636-2E0007732EF8', 'Управление образования администрации города Канска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (90, 'C24201C2-A177-4AEC-9276-32DD36F304B2', 'Управление образования администрации Уярского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (64, '532E5BFD-2110-4502-B773-335264793853', 'Районный отдел образования Идринского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (15, '720950C5-3806-4C65-8F5B-348B8EC78736', 'Управление образования Администрации Таймырского Долгано-Ненецкого муниципального района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (77, '5ADDB47C-5C63-495E-B56B-3506A301C6AA', 'Управление образования администрации Назаровского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (67, '0061361F-9E03-4B7A-89D8-3831BC8838F6', 'Управление образования администрации Казачинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (59, 'C49D20A2-BC0D-4D60-9F3E-3842C9984E8B', 'Управление образования администрации района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (5, 'B8977D3A-1557-4D07-AEBE-3F0E1C24CF00', 'Управление образования администрации Свердловского района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (25, '1CD0AA21-70F5-4B88-ABCB-41DCDF4E3C2A', 'Отдел образования администрации г. Енисейска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (58, 'F52035F5-F751-42E5-BF73-425FDA594A82', 'Управление образования администрации Большемуртинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (31, 'A9C40CF8-0DB9-4B45-9426-478B2AADB509', 'Управление образования администрации г. Назарово')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (56, 'F71D42C0-C3BA-4043-BF43-48A998D8B887', 'Управление образования администрации Боготольского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (60, 'FAAA32D1-F466-4E99-8236-4F1BD45279C1', 'Управление образования администрации Дзержинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (29, '495B56E0-FCAC-480A-AEED-54711D79EB9F', 'Отдел образования администрации г. Лесосибирска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (6, '3CB04C29-1BB3-4942-95DF-5651742DE40F', 'Управление образования администрации Советского района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (22, '67085081-B73C-44EE-BF3F-56D99870A7B8', 'Управление образования администрации г. Боготола')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (105, '70D4C36B-D0A8-4A1C-B3BF-58ACE8DE4626', 'Иные')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (75, 'BFBFB8E9-E1A7-4D86-B392-590DD1E819CC', 'Управление образования администрации Минусинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (97, '1C204A57-4851-42E7-BD4D-5A7C997B8FBD', 'Главное управление образования администрации Красноярского края')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (1, '4122ABEF-A536-44DF-B959-5FD121220FBB', 'Управление образования администрации Железнодорожного района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (4, '91BBEF72-49D8-4811-839F-644E8731F186', 'Управление образования администрации Октябрьского района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (81, '485DCA13-E0AA-4563-8E76-6987E26EC1F4', 'Отдел образования администрации Пировского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (87, 'D8990980-7102-49A7-8916-6BA99CC154C8', 'Управление образования администрации Туруханского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (86, 'AE7A9AEA-C250-4E8E-B8C0-6E39BB4AD3D9', 'Отдел образования администрации Тасеевского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (72, '0496D78B-F75B-4E3A-AAE1-6EE0A18D1CCF', 'Управление  образования администрации Краснотуранского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (79, '54055AFC-5282-4FA1-A895-70AFDEC552A6', 'Администрация Новоселовоского района управление образования')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (51, 'A082EC8E-BFAE-4A79-B1B3-75B62CA8C705', 'Управление образования администрации Абанского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (55, '616DC6C6-9B6D-46D4-AD18-7B2893246C2E', 'Управление образования администрации Бирилюсского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (62, '94FD4872-D93F-4A88-A046-7C36672C2AB3', 'Управление образования администрации Енисейского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (23, '96866E4C-6D65-45AF-AB98-7F0F9AFD5CF2', 'Отдел образования администрации города Бородино')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (61, 'FEE66C87-4C23-4362-A056-7F91593B6589', 'Управление образования администрации Емельяновского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (33, '14DCBB13-59EF-488B-8431-81FFC04234CC', 'Управление образования администрации г. Сосновоборска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (43, 'D6F875B7-DCA3-44BD-9BBF-837F5DF6A2B7', 'Администрация ЗАТО п. Солнечный')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (41, 'DD1A4C42-7AF0-47E1-AC85-83BD6AEEF1EA', 'Отдел образования Администрации ЗАТО Железногорск')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (11, 'A910FCE4-E483-4483-A4EB-83F857D1F823', 'Управление образования Администрации Таймырского Долгано-Ненецкого муниципального района 1')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (57, '4A3FC5C2-127C-4C1E-8FD8-85B3AEBBDA68', 'Управление образования администрации  Богучанского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (83, '8EC2C365-5D80-48DB-A2E7-8C14EFFCF100', 'Управление образованием администрации Саянского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (24, 'C4808776-97A6-49E2-B66C-8C84490ED3C0', 'Отдел образования администрации г. Дивногорска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (74, '1EA71176-07E7-4638-8BB2-91D546C675F2', 'Управление образования администрации Манского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (71, '7EDE9DBB-B209-4E1E-A3F2-946760731008', 'Управление образования опеки и попечительства администрации Козульского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (98, '3578883C-FA43-41FC-9D25-9B277B87B843', 'Управление начального профессионального образования администрации Красноярского края')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (73, 'BEA7DF76-AD45-4E53-94B1-9D28A28A6402', 'Управление образования администрации Курагинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (88, '385C1AAF-2E4C-4453-9A87-9EFBA8AA2F32', 'Отдел образования администрации Тюхтетского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (52, 'F69DCFC7-89A2-4AA4-BACB-9F7784636362', 'Управление образования администрации Ачинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (63, 'B0D43080-2B6F-49EF-A5AB-A5B86D758723', 'Отдел образования администрации Ермаковского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (65, '43DBD456-B29D-4177-8757-A8E522526405', 'Отдел образования администрации Иланского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (34, '2FB8D8EC-7E9C-4AC0-9EEC-A9198C7A57DB', 'Управление образованием Администрации г. Шарыпово')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (30, '19F8B4A7-6DB1-42A0-8B35-B3368D9F7A98', 'Управление образования администрации города Минусинска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (102, 'B2B333DE-02AB-4AB8-85DA-B96D13435779', 'Управление по делам казачества и кадетских учебных заведений администрации Красноярского края')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (69, 'F97B6065-459D-4AAA-8A8A-C238CD7116EC', 'управление образования администрации Каратузского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (53, '3A8A2C1B-DCB9-41BE-84FA-C2472A3A62BB', 'Управление образования администрации Балахтинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (80, 'E9820E8C-A0BE-4DC2-BC17-C2A8633351E3', 'Отдел образования администрации Партизанского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (2, 'F1F4E76F-D221-4D47-B3CD-CAA267225E95', 'Управление образования администрации Кировского района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (96, '6686D28B-8EE7-4D6F-9C54-CAC60FAF2B1A', 'Министерство образования и науки Красноярского края')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (42, '38BF0233-8346-4EA3-8693-CB6BE0235043', 'Управление образования администрации г. Зеленогорска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (78, '4B0A2F0C-A9F8-45F2-974B-CC0B985F4383', 'Управление образования администрации Нижнеингашского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (26, '50B51DB0-D6D4-4616-893C-CDB7DBF87F2C', 'Управление образования администрации г. Заозерный')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (32, '5E7585D5-CC94-43FD-B310-D6070845C56C', 'Управление образования администрации г. Норильска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (68, 'A9CA2195-74ED-4600-8EB1-D752B805D48D', 'Управление образования администрации Канского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (103, '65610802-56BE-4DE0-9085-D931E1288C4C', 'Управление начального профессионального образования администрации Красноярского края')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (76, '77617FBC-40DE-4806-97B1-DDA8861D89DA', 'Управление образования  Мотыгинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (70, 'A0DA15BA-3DBE-441A-A058-DDE5EB17C322', 'Управление образования администрации Кежемского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (82, '21BCC9DA-08B7-4CC5-9842-E2DB73EC86CC', 'Управление образования администрации Рыбинского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (89, '1DC18F8D-792C-457A-A886-E4B222BFEE0C', 'Управление образования администрации Ужурского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (54, 'D9F30E97-7EB5-4714-B04B-EC3003E37026', 'Отдел образования администрации Березовского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (7, '3F459FC2-8DAC-4645-8FA0-EF6DCE59A6EE', 'Управление образования администрации Центрального района г. Красноярска')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (85, '3A8A97C9-0CF8-43B6-AD7F-F49CB376D84C', 'Управление образования администрации Сухобузимского района')\r\n" +
"insert into Goverment (Id, Government_Uid, Text) values (84, 'D0016285-7307-4220-8C7E-F542361157A2', 'Управление образования администрации Северо-Енисейского района')";

            // Every statement in list except the last ends in "\r\n". Splitting on '\n' therefore
            // leaves a trailing '\r', which is whitespace, on each piece except the last. Because
            // the last statement has no line break after it, the split produces no blank element
            // at the end. For example, "...')\r\ninsert ..." splits into "...')\r" and "insert
            // ...".
            var sqls = list.Split('\n');
            // The Goverment inserts run one at a time in list order. Nothing is committed between
            // them and the later UPDATEs.
            foreach (string sql in sqls)
                Database.ExecuteNonQuery(sql);

            // The comma join is an inner join, so only territories whose main_app_server_id
            // matches an application_server row are returned. That includes the two territories
            // inserted above if their server ids exist. Each row becomes an anonymous object with
            // the territory id as a long and the server code with every "RONO" removed.
            var territories_s = Helpers.ExecuteAndReadQuery(Database,
                                                    "select t.id, s.code from territory t, application_server s where t.main_app_server_id=s.id",
                                                    r => new
                                                               {Id = Convert.ToInt64(r[0]),
                                                               Code =
                                                                   r.GetString(1).Replace("RONO", "")});

            // The loop walks the materialised query result and issues one UPDATE for each
            // territory whose stripped code has a dictionary entry.
            foreach (var t in territories_s)
            {
                string guid;
                // A code such as "RONO28" becomes "28", which parses to 28, and the dictionary
                // maps that to its GUID. If a stripped code is not a plain integer, int.Parse
                // throws and the migration stops partway through the updates. A code that parses
                // but has no entry is skipped, and that territory's EGE_UID stays null.
                if (territoryUids.TryGetValue(int.Parse(t.Code), out guid))
                {
                    // The GUID comes only from territoryUids, and the id comes from the long read
                    // above. Both are concatenated into the statement, with the GUID quoted as a
                    // string literal.
                    Database.ExecuteNonQuery("UPDATE territory SET EGE_UID='" + guid + "' WHERE ID=" + t.Id);
                }
            }
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Version 140 creates PROFILE_GROUP and STUDENT_IN_PROFILE together with their foreign keys.
    /// It runs on every database, sample or not.
    /// </summary>
    [Migration(140)]
    public class AddProfileGroups : IXMENEXMigration
    {
        public override void Up()
        {
            // PROFILE_GROUP must exist before STUDENT_IN_PROFILE, because the second table's key
            // FK_STUDENT_PROFILE_TO_PROFILE refers to PROFILE_GROUP.ID. All five columns are NOT
            // NULL.
            Helpers.AddTableWithTriggersAndExpTable(Database, "PROFILE_GROUP",
                new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                new Column("study_plan_id", typeof(long), ColumnProperties.NotNull),
                new Column("class_type", typeof(long), ColumnProperties.NotNull),
                new Column("profile_type", typeof(string), 512, ColumnProperties.NotNull),
                new Column("text", typeof(string), 512, ColumnProperties.NotNull)
                );

            Database.AddForeignKey("FK_PROF_GROUP_TO_STUDY_PLAN", "PROFILE_GROUP", "STUDY_PLAN_ID", "STUDY_PLAN", "ID");
            // The key targets the TEXT column of D_CLASS_PROFILE_TYPE, not an id. Each
            // profile_type value must therefore equal an existing TEXT value exactly, and under
            // standard SQL that TEXT column must carry a unique or primary key constraint for the
            // key to be created.
            Database.AddForeignKey("FK_PROF_GROUP_TO_PROFILE_TYPE", "PROFILE_GROUP", "profile_type", "D_CLASS_PROFILE_TYPE", "TEXT");

            // STUDENT_IN_PROFILE links one student-in-class row to one profile group. Both link
            // columns are NOT NULL, so a row cannot exist without both references.
            Helpers.AddTableWithTriggersAndExpTable(Database, "STUDENT_IN_PROFILE",
                new Column("id", typeof(long), ColumnProperties.PrimaryKey),
                new Column("PROFILE_GROUP_ID", typeof(long), ColumnProperties.ForeignKey | ColumnProperties.NotNull),
                new Column("STUDENT_IN_CLASS_ID", typeof(long), ColumnProperties.ForeignKey | ColumnProperties.NotNull)
                );

            // STUDENT_IN_CLASS_ID must match an existing STUDENT_IN_CLASS.ID once this key is in
            // place.
            Database.AddForeignKey("FK_STUDENT_PROFILE_TO_SIC", "STUDENT_IN_PROFILE", "STUDENT_IN_CLASS_ID", "STUDENT_IN_CLASS", "ID");
            Database.AddForeignKey("FK_STUDENT_PROFILE_TO_PROFILE", "STUDENT_IN_PROFILE", "PROFILE_GROUP_ID", "PROFILE_GROUP", "ID");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Version 141 adds one ou_property_type row with a fixed id, parent folder and sort position,
    /// and only on databases that are not samples.
    /// </summary>
    [Migration(141)]
    public class AddOsh1T4VisitingOrphans : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsSampleDatabase(Database))
            {
                // The parent_folder_id and orderby values are written as fixed literals, so this
                // row lands under that folder id at position 25, whatever rows already exist.
                Database.ExecuteNonQuery(
                "insert into ou_property_type (id, text, parent_folder_id, property_type, orderby) values (45000662, 'Численность приходящих детей сирот из других ОУ', 49349272, 1, 25)");
            }
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Version 142 adds one dx_ou_subclass row with id 306 under ou_class_id 3, and only on
    /// databases that are not samples.
    /// </summary>
    [Migration(142)]
    public class AddOuSubclass : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsSampleDatabase(Database))
            {
                Database.ExecuteNonQuery("insert into dx_ou_subclass (id, ou_class_id, text, short_text) values (306, 3, 'Общеобразовательная школа-интернат среднего (полного) общего образования', 'ООШ-интернат среднего (полного) общего образования')");
            }
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Version 143 changes dx_order_type.order_class, creates two order tables keyed by ID, and
    /// registers two order types, with ids 30 and 31, that name those order classes.
    /// </summary>
    [Migration(143)]
    public class AddSpravkaExternOutOrders : IXMENEXMigration
    {
        public override void Up()
        {
            // This runs and is committed before the inserts below, which write order_class values
            // of 32 characters ("SpravkaBasicSchoolExternOutOrder") and 31 characters
            // ("SpravkaFullSchoolExternOutOrder").
            Database.ChangeColumn("dx_order_type", "order_class", 40);

            CommitChanges();
            // Each table gets a single primary-key ID column through
            // Helpers.AddTableWithTriggersAndExpTable, in the same way the profile tables are
            // created in version 140.
            Helpers.AddTableWithTriggersAndExpTable(Database, "ORD_Spravka_Basic_Ext_Out", new Column("ID", typeof(long), ColumnProperties.PrimaryKey));
            Helpers.AddTableWithTriggersAndExpTable(Database, "ORD_Spravka_Full_Ext_Out", new Column("ID", typeof(long), ColumnProperties.PrimaryKey));

            // Unlike the other reference-data steps in this file, these two inserts have no
            // sample-database check, so they run on every database.
            Database.ExecuteNonQuery("insert into dx_order_type (ID, PREFIX, ORDER_CLASS, TEXT) values (30, '01-04-', 'SpravkaBasicSchoolExternOutOrder', 'Приказ о выпуске из основной школы по системе экстернат со справкой')");
            Database.ExecuteNonQuery("insert into dx_order_type (ID, PREFIX, ORDER_CLASS, TEXT) values (31, '01-04-', 'SpravkaFullSchoolExternOutOrder', 'Приказ о выпуске из полной средней школы по системе эктернат со справкой')");
        }

        public override void Down()
        {
        }
    }

    /// <summary>
    /// Version 144 adds lesson type 7 to dx_lesson_type, and only on databases that are not
    /// samples.
    /// </summary>
    [Migration(144)]
    public class AddExternLessonType : IXMENEXMigration
    {
        public override void Up()
        {
            if (!Helpers.IsSampleDatabase(Database))
            {
                Database.ExecuteNonQuery(@"insert into dx_lesson_type (id, text) values (7, 'экстернат')");
            }
        }

        public override void Down()
        {
        }
    }


    /// <summary>
    /// Version 145 passes two privilege ids to AddPrivilegesToAdmin. Its Up method makes no
    /// sample-database or Oracle check of its own.
    /// </summary>
    [Migration(145)]
    public class AddProfileGroupPrivileges : IXMENEXMigration
    {
        public override void Up()
        {
            AddPrivilegesToAdmin(new long[] { 90503, 90504 });
        }

        public override void Down()
        {
        }
    }
}

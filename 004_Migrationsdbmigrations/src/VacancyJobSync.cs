/*
 * Turns D_SUBJECT_VACANCY_TYPE into a TEXT-keyed lookup of up to 100 characters and fills it from
 * one comma-separated list of job names. The foreign key from vacancy and the lookup's primary key
 * are removed and both columns are widened to 100. The keys are restored in reverse order and
 * committed, and only then are the names inserted one by one.
 */
using System;
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(106)]
    public class VacancyJobSync : IXMENEXMigration
    {
        public override void Up()
        {
            // Entries are separated by commas. Trim strips the embedded line breaks and outer
            // spaces, so ' ,\r\nЭлектрик  ' yields 'Электрик', while inner double spaces stay.
            string data = "руководитель физического воспитания,преподаватель-организатор (основ безопасностижизнедеятельности, допризывной подготовки) ,\r\nЭлектрик  ,Экспедитор  ,Шеф-повар ,Швея  ,Фельдшер  ,Учитель-логопед ,Учитель ,Управляющий учебным хозяйством  ,\r\nУборщик производственных и служебных помещений  ,Техник по ремонту аппаратуры  ,Сторож  ,Старший сторож  ,Старший мастер  ,\r\nСтарший лаборант  ,Старший инструктор-методист ,Старший дежурный по режиму  ,Старший воспитатель ,Старший вожатый ,\r\nСтарший  тренер-преподаватель образовательного учреждения ,Старшая медсестра ,Слесарь-сантехник ,Сестра- хозяйка ,\r\nСекретарь-машинистка  ,Секретарь-делопроизводитель ,Секретарь учебной части (диспетчер) ,Садовник  ,\r\nРуководитель структурного подразделения учреждения образования  ,Рабочий по текущему ремонту зданий и сооружений ,\r\nРабочий по стирке и ремонту спецодежды  ,Рабочий по обслуживанию в бане  ,\r\nРабочий по комплексному обслуживанию и ремонту зданий ,Преподаватель ,Посудомойщица ,Помощник повара ,\r\nПомошник воспитателя  ,Подсобный рабочий ,Повар ,Педагог-психолог  ,Педагог-организатор ,Оператор теплового пункта ,\r\nОператор котельной  ,Оператор ЭВМ  ,Начальник оздоровительного лагеря ,Начальник гаража  ,Музыкальный руководитель  ,\r\nМладший воспитатель ,Младшая медсестра ,Механик по ремонту швейного оборудования  ,Методист  ,Медсестра по массажу  ,\r\nМедсестра диетическая ,Медицинская сестра  ,Машинист электробойлерной ,Машинист по стирке белья  ,\r\nМашинист (кочегар) котельной  ,Мастер производственного обучения ,Лаборант  ,Кочегар ,Концертмейстер  ,Комендант ,\r\nКлассный воспитатель  ,Кладовщик ,Киномеханик ,Кастелянша  ,Кассир  ,Истопник  ,Инструктор-методист ,\r\nИнструктор по физической культуре ,Инструктор по труду ,Инструктор лечебной физкультуры (ЛФК) ,Инспектор по кадрам ,\r\nИнженер-энергетик ,Инженер-строитель ,Инженер- администратор компьютерных сетей ,\r\nИнженер по технике безопасности и охране труда  ,Инженер по обслуживанию компьютерной техники  ,\r\nЗаместитель заведующего учреждением образования ,Заместитель директора филиала учреждения образования  ,\r\nЗаместитель директора учреждения образования  ,\r\nЗаместитель директора по научно-методической работе учреждения образования ,\r\nЗаместитель директора по коррекционной работе учреждения образования  ,\r\nЗаместитель директора по внеклассной воспитательной работе учреждения образования ,\r\nЗаместитель директора по административно-хозяйственной работе учреждения образования ,\r\nЗаместитель директора ОУ по безопасности  ,Заведующий хозяйством ,Заведующий филиалом учреждения образования  ,\r\nЗаведующий учреждением образования,Заведующий учебно-производственными мастерскими ,Заведующий столовой ,\r\nЗаведующий складом  ,Заведующий отделом поставок ,Заведующий лабораторией информационных средств обучения ,\r\nЗаведующий библиотекой  ,Директор филиала учреждения образования,Делопроизводитель ,Дежурный по режиму  ,\r\nДежурный по общежитию ,Дворник ,Грузчик ,Главный инженер ,Главный бухгалтер ,Гардеробщик ,Врач-стоматолог ,\r\nВрач-психиатр ,Врач-педиатр  ,Врач-невролог ,Врач  ,Воспитатель ,Возчик  ,Вожатая ,Водитель автомобиля ,\r\nВодитель автобуса ,Вахтер  ,Бухгалтер ,Библиотекарь  ,Аккомпаниатор";
            Database.RemoveForeignKey("FK_VACANCY_SUBJECT_VACANC", "vacancy");
            // RemoveForeignKey is called with the primary key's constraint name to drop it, so
            // that TEXT can be resized.
            Database.RemoveForeignKey("PK_D_SUBJECT_VACANCY_TYPE", "D_SUBJECT_VACANCY_TYPE");
            // Both ends of the foreign key get the same length of 100, so referencing values fit
            // the key column.
            Database.ChangeColumn("d_subject_vacancy_type", "TEXT", 100);
            Database.ChangeColumn("vacancy", "SUBJECT_VACANCY_TYPE", 100);
            Database.AddPrimaryKey("PK_D_SUBJECT_VACANCY_TYPE", "D_SUBJECT_VACANCY_TYPE", new string[]{"Text"});
            // The foreign key is restored only after the primary key it references.
            Database.AddForeignKey("FK_VACANCY_SUBJECT_VACANC", "vacancy", "SUBJECT_VACANCY_TYPE", "D_SUBJECT_VACANCY_TYPE", "TEXT");
            // Committed so the inserts below run against the finished schema.
            CommitChanges();

            // Splitting on ',' also cuts inside parentheses. The second entry becomes two rows,
            // 'преподаватель-организатор (основ безопасностижизнедеятельности' and 'допризывной
            // подготовки)', which version 114 later merges.
            foreach(var row in data.Split(','))
            {
                // Each trimmed name becomes one row. Because TEXT is the primary key, a name that
                // repeats in the list or already exists makes its insert fail.
                Helpers.ExecuteNonQuery(Database, "insert into d_subject_vacancy_type (text) values ('{0}')", row.Trim());
            }
        }

        public override void Down()
        {
        }
    }
}

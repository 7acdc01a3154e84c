/*
 * Static helpers that migrations use to turn type-style names into table and constraint names and
 * to build provider-specific SQL pieces. The AddForeignKey overloads get their constraint name
 * from MakeConstraintName, which keeps names within 30 characters. GetFormattedDateTime and NextId
 * depend on the provider's type and sequences. No state is kept between calls.
 */
using Migrator;
using Migrator.Providers;
using System;

namespace Migrations.db.migrations
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Converts CamelCase to a lower-case, underscored table name.
        /// 
        /// For example, StaffMember would turn into staff_member.
        /// 
        /// Or, BinaryLargeObject would turn into binary_large_object.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Tableize(this string source)
        {
            // An underscore goes before each run of capitals, and a run followed by a lower-case
            // letter has its last capital split off. So StaffMember becomes staff_member and
            // XMLFile becomes _XML_File, then xml_file. Digits and other characters pass through
            // unchanged.
            string addUnderscores = string.Empty;
            bool isFirst = false;
            foreach (char item in source)
            {
                if (char.IsUpper(item))
                {
                    if (!isFirst)
                    {
                        isFirst = true;
                        addUnderscores += "_";
                    }
                }
                else if (char.IsLower(item))
                {
                    if (isFirst)
                    {
                        // The last capital is cut off, trailing underscores are trimmed from the
                        // rest, and the capital is re-added behind one underscore, so _XMLF
                        // becomes _XML_F.
                        string trimmed = addUnderscores.Substring(addUnderscores.Length - 1);
                        addUnderscores = addUnderscores.Substring(0, addUnderscores.Length - 1).TrimEnd('_');
                        addUnderscores += "_" + trimmed;
                        isFirst = false;
                    }
                }
                addUnderscores += item;
            }
            return addUnderscores.Trim('_', ' ').ToLower();
        }

        /// <summary>
        /// Strips a plural ending: addresses loses es, a name ending in ss is kept, and users loses
        /// s. An empty string comes back as is.
        /// </summary>
        public static string Singularize(this string source)
        {
            if (source.EndsWith("ses"))
            {
                return source.Substring(0, source.Length - 2);
            }
            else if (source.EndsWith("ss"))
            {
                return source;
            }
            else if (source.EndsWith("s"))
            {
                return source.Substring(0, source.Length - 1);
            }
            return source;
        }

        public static void AddForeignKey(this TransformationProvider database, string fromTable, string fromColumn, string toTable, string toColumn)
        {
            string constraintName = MakeConstraintName(fromTable, fromColumn);

            database.AddForeignKey(constraintName, fromTable, fromColumn, toTable, toColumn);
        }

        public static void AddForeignKey(this TransformationProvider database, string fromTable, string fromColumn, string toTable)
        {
            AddForeignKey(database, fromTable, fromColumn, toTable, "id");
        }

        public static string MakeConstraintName(string fromTable, string fromColumn)
        {
            return MakeConstraintName(fromTable, fromColumn, "fk");
        }

        /// <summary>
        /// The column is cut to 14 characters, the table to what is left of 31 after prefix, two
        /// underscores and column, and the joined result to 30. For example fk, staff_member and
        /// person_id give fk_staff_member_person_id, 25 characters, untouched. A prefix that leaves
        /// a negative allowance makes Substring throw.
        /// </summary>
        public static string MakeConstraintName(string fromTable, string fromColumn, string prefix)
        {
            fromColumn = fromColumn.Substring(0, fromColumn.Length > 14 ? 14 : fromColumn.Length); //never greater then 14 chars
            int allowd = 31 - prefix.Length - "_".Length - "_".Length - fromColumn.Length;
            fromTable = fromTable.Substring(0, fromTable.Length > allowd ? allowd : fromTable.Length);

            string s = string.Format("{0}_{1}_{2}", prefix, fromTable, fromColumn);
            return s.Substring(0, s.Length > 30 ? 30 : s.Length);
        }

        /// <summary>
        /// Firebird gets a TIMESTAMP literal and Oracle a to_timestamp call whose day-first mask
        /// matches the formatted text. Any other provider throws NotSupportedException.
        /// </summary>
        public static string GetFormattedDateTime(this TransformationProvider provider, DateTime dateTime)
        {
            switch (provider.ProviderType)
            {
                case ProviderType.Firebird:

                    return string.Format("TIMESTAMP '{0}'", dateTime.ToString("yyyy-MM-dd HH:mm:ss"));

                case ProviderType.Oracle:

                    return string.Format("to_timestamp('{0}', 'DD.MM.YYYY HH24:MI:SS')", dateTime.ToString("dd.MM.yyyy HH:mm:ss"));
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Uses the sequence HIBERNATE_SEQUENCE when no name is given.
        /// </summary>
        public static long NextId(this TransformationProvider Database)
        {
            return NextId(Database, "HIBERNATE_SEQUENCE");
        }

        public static long NextId(this TransformationProvider Database, string sequenceName)
        {
            long nextId = Database.GetNextId(sequenceName);

            return nextId;
        }
    }
}

/*
 * Migration 58 rewrites the stored XML settings so they hold study year numbers and class numbers
 * instead of row IDs. Up first fills the sy map (STUDY_YEAR ID to YEAR_NUMBER) and the par map
 * (PARALLEL INNER_ID to NUMBER_). It then decodes each non-null XMLPROPERTIES blob as UTF-8 and
 * runs two regex replacements whose callbacks look up those maps. Save writes each result back
 * through a parameterized UPDATE. The maps must be filled before the replacements run. PARALLEL is
 * dropped only after the commit, because its numbers were already read into memory.
 */
namespace Migrations.db.migrations {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Text.RegularExpressions;
    using Migrator;

    /// <summary>
    /// Меняет идентификаторы в настройках ОУ с типа и учебного года и настройках федерации
    /// </summary>
    [Migration(58)]
    public class XmlPropertiesMigration : IXMENEXMigration {
        /// <summary>
        /// Keys and values are kept as strings because regex groups yield strings; a duplicate ID
        /// makes Dictionary.Add throw and stops the migration.
        /// </summary>
        private IDictionary<string, string> sy;
        private IDictionary<string, string> par;

        public override void Up() {
            sy = new Dictionary<string, string>();
            par = new Dictionary<string, string>();

            using (IDataReader reader = Database.ExecuteQuery("select ID, YEAR_NUMBER from STUDY_YEAR")) {
                while (reader.Read()) {
                    sy.Add(reader.GetValue(0).ToString(), reader.GetValue(1).ToString());
                }
            }

            using (IDataReader reader = Database.ExecuteQuery("select INNER_ID, NUMBER_ from PARALLEL")) {
                while (reader.Read()) {
                    par.Add(reader.GetValue(0).ToString(), reader.GetValue(1).ToString());
                }
            }

            // This matches only the exact text Year StudyYear="digits" with a single space.
            // Multiline has no effect because the pattern has no ^ or $.
            Regex syMatch = new Regex(@"Year StudyYear=""(\d+)""",
                                        RegexOptions.Multiline | RegexOptions.Compiled);
            // The pattern has no leading boundary, so any attribute name that ends in Parallel
            // followed by ="digits" matches.
            Regex parMatch = new Regex(@"Parallel=""(\d+)""", RegexOptions.Multiline | RegexOptions.Compiled);


            using (IDataReader reader = Database.ExecuteQuery("select ID, XML from XMLPROPERTIES")) {
                while (reader.Read()) {
                    long id = long.Parse(reader.GetValue(0).ToString());

                    // Rows with a null XML are skipped and left unchanged.
                    if (!reader.IsDBNull(1)) {
                        // The cast expects the provider to return the column as a byte array; any
                        // other type throws InvalidCastException.
                        byte[] buffer = (byte[])reader.GetValue(1);
                        string xml = Encoding.UTF8.GetString(buffer);

                        // Example: with sy["12"]="2008" and par["3"]="5", <Year StudyYear="12"
                        // Parallel="3"/> becomes <Year StudyYear="2008" ClassType="5"/>.
                        string result = syMatch.Replace(xml, SyReplacer);
                        result = parMatch.Replace(result, ParReplacer);

                        byte[] newBuffer = Encoding.UTF8.GetBytes(result);

                        // Every non-null row is written back, even when neither pattern matched.
                        Save(id, newBuffer);
                    }
                }
            }
            CommitChanges();

            // The table is dropped after the commit, once no rewritten XML depends on its IDs.
            Database.RemoveTable("parallel");
        }

        private string SyReplacer(Match match) {
            string key = match.Groups[1].Value;
            if (sy.ContainsKey(key)) {
                return $"Year StudyYear=\"{sy[key]}\"";
            }
            // An unknown ID throws out of Regex.Replace and ends Up before CommitChanges is
            // reached.
            throw new ArgumentOutOfRangeException($"unknown study year id = {key}");
        }

        private string ParReplacer(Match match) {
            string key = match.Groups[1].Value;
            if (par.ContainsKey(key)) {
                // The attribute is renamed from Parallel to ClassType as its value changes from ID
                // to number.
                return $"ClassType=\"{par[key]}\"";
            }
            throw new ArgumentOutOfRangeException($"unknown parallel id = {key}");
        }

        private void Save(long id, byte[] result) {
            // Oracle takes ":" as the parameter prefix and other providers take "@". The same
            // prefixed names go into both the SQL text and ParameterName, so they bind by name.
            string field = Helpers.IsOracleMigration(Database) ? ":" : "@";
            string idParam = $"{field}id";
            string xmlParam = $"{field}xml";
            using (IDbCommand cmd = Database.GetCommand()) {
                cmd.CommandText = $"update XMLPROPERTIES set XML={xmlParam} where ID = {idParam}";
                cmd.CommandType = CommandType.Text;

                
                IDbDataParameter xmlParameter = cmd.CreateParameter();
                xmlParameter.ParameterName = xmlParam;
                xmlParameter.DbType = DbType.Binary;
                cmd.Parameters.Add(xmlParameter);


                
                IDbDataParameter idParameter = cmd.CreateParameter();
                idParameter.ParameterName = idParam;
                idParameter.DbType = DbType.Int64;
                cmd.Parameters.Add(idParameter);

                // Both values are assigned after the two parameters are added; they bind by name,
                // not by the order they were added.
                idParameter.Value = id;
                xmlParameter.Value = result;



                cmd.ExecuteNonQuery();
            }
        }

        public override void Down()
        {
        }
    }
}

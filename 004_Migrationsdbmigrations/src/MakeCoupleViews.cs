/*
 * On Oracle only, defines two reporting views over student moves between schools.
 * detailed_movement lists each movement with its leaving and arriving records, their dates, region
 * names and short school names. MOVEMENT_SUMMARY totals the arrivals and departures per region. On
 * other databases Up does nothing.
 */
using Migrator;

namespace Migrations.db.migrations
{
    [Migration(69)]
    public class MakeCoupleViews : IXMENEXMigration
    {
        public override void Up()        
        {
            // The guard is needed because the SQL relies on Oracle syntax such as ROWID, TO_DATE
            // and the (+) outer-join marker.
            if (Helpers.IsOracleMigration(Database))
            {
                // Each detailed_movement row adds one to out_cnt for its region_out and one to
                // in_cnt for its region_in. UNION ALL keeps both halves, and the outer SUM merges
                // them per region. For example, a region with 3 departures and 2 arrivals gets
                // in_cnt 2 and out_cnt 3.
                Database.ExecuteNonQuery(@"CREATE OR REPLACE VIEW MOVEMENT_SUMMARY AS
                        SELECT region, SUM(in_cnt) as in_cnt, SUM(out_cnt) as out_cnt
                          FROM (SELECT t.region_out AS region, 0 AS in_cnt, COUNT(*) AS out_cnt
                                  FROM detailed_movement t
                                 GROUP BY t.region_out
                                UNION ALL
                                SELECT b.region_in AS region, COUNT(*) AS in_cnt, 0 AS out_cnt
                                  FROM detailed_movement b
                                 GROUP BY b.region_in)
                         GROUP BY region");

                // The (+) marks make both student_in_ou joins outer, so a movement missing either
                // side still appears, with nulls on that side. Each date is taken from the first
                // eight characters of the period date. Each region is the name of the application
                // server one level above the school's own server.
                Database.ExecuteNonQuery(@"create or replace view detailed_movement as
                        select m.rowid as id, sout.student_id as sout,
                               TO_DATE(substr(sout.period_end_date,1,8)) as date_out,
                               (select ar_in.name
                                 from ou oin, application_server a_in , application_server ar_in
                                 where oin.id = sout.ou_id and oin.school_app_server_id=a_in.id and a_in.application_server_id=ar_in.id
                               ) as region_out,
                               (select ou.ou_short_name from ou where ou.id = sout.ou_id) as ou_out,
                               sin.student_id as sin,
                               TO_DATE(substr(sin.period_begin_date,1,8)) as date_in,
                               (select ar_in.name
                                 from ou oin, application_server a_in , application_server ar_in
                                 where oin.id = sin.ou_id and oin.school_app_server_id=a_in.id and a_in.application_server_id=ar_in.id
                               ) as region_in,
                               (select ou.ou_short_name from ou where ou.id = sin.ou_id) as ou_in
                        from
                             movement m,
                             student_in_ou sin, student_in_ou sout
                        where
                              m.student_in_ou_in_id = sin.id(+) and
                              m.student_in_ou_out_id = sout.id(+)

                        ");
            }
        }

        public override void Down() { }

    }
}

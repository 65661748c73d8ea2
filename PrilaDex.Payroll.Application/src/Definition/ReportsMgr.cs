/*
 * Rebuilds the links between report records and a tree of groups. It deletes all GRUPY rows of typ
 * 103 and reads every BASPROG row with idComp 0. For each report it pulls a slash-separated path
 * out of the report text with a regular expression. It then walks or creates typ-13 groups along
 * that path, starting under parent id 700, and inserts one typ-103 row tying the report to the
 * last group. After all reports are handled it recomputes the children column of parent groups.
 */
using Unity;
using PrilaDex.Payroll.BusinessLayer.DefinitionDal;
using PrilaDex.Payroll.BusinessLayer.SqlResultTypes;
using PrilaDex.Payroll.Common.ApplicationLayer;
using PrilaDex.Payroll.Interfaces;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

namespace PrilaDex.Payroll.Application.Definition
{
    public static class ReportsMgr
    {

        public static void SetReportsInGroup()
        {
            var sprocManager = DIContainer.Container.Resolve<IStoredProcedureManager>();

            // Anchored at the start of the text; the one capture group takes the third
            // double-quoted field as the group path, so //5,"a","b","X/Y",3,1.2.3 captures X/Y.
            const string search = @"^//\d{1,2},"".*?"","".*?"",""(.*?)"",\d{1,2},\d{1}.\d{1,2}.\d{1,2}";

            Regex rx = new Regex(search);

            // Clears every existing report-to-group link first, so links are rebuilt from scratch;
            // this runs even when no reports are found.
            sprocManager.ExecuteNonQuery("delete from kd.grupy where typ = 103");

            var reports = sprocManager.ExecuteQuery<SqlResultIntString>("select id, dane as value from kd.BASPROG where idComp = 0");
            // A null result compares false here, so nothing further runs, including the final
            // recount.
            if (reports?.Count > 0)
            {
                // Loaded once and kept in memory; groups created below are added to this list so
                // later reports with the same path reuse them.
                var groups = sprocManager.ExecuteQuery<GrupyDal>("select id, flag, typ, id_parent, children, name, flags, id_join, subtyp from kd.GRUPY where typ = 13"); //список всех групп

                foreach (var report in reports)
                {
                    if (!string.IsNullOrEmpty(report.Value))
                    {
                        var match = rx.Match(report.Value);

                        // Groups.Count comes from the pattern and is 2 even when the text does not
                        // match; a failed match gives an empty path, which the next check skips.
                        if (match.Groups.Count == 2)  //группы есть в регулярном выражении
                        {
                            var path = match.Groups[1].Value;

                            if (!string.IsNullOrEmpty(path))
                            {
                                // Each segment is one level: for X/Y, X is sought among groups
                                // with parent 700, then Y among the children of X. Empty segments,
                                // as from a leading or doubled slash, are skipped and leave the
                                // parent unchanged.
                                var groupsLevels = path.Split('/');
                                int idGroupParent = 700;
                                GrupyDal groupLevel = null;
                                foreach (var groupNameLevel in groupsLevels)
                                {
                                    if (!string.IsNullOrEmpty(groupNameLevel))
                                    {
                                        // Both the name and the current parent must match, so the
                                        // same name under different parents gives separate groups.
                                        groupLevel = groups.FirstOrDefault(x => x.Name.ToLower() == groupNameLevel.ToLower() && x.Id_parent == idGroupParent); //сравнение без учеа регистра

                                        if (groupLevel == null)
                                        {
                                            int id = 0;
                                            short flag = 0;
                                            short typ = 13;
                                            short subtyp = 11;

                                            // Creates the missing level as a typ 13, subtyp 11
                                            // group under the current parent, then reloads the row
                                            // by the returned id so its Id becomes the parent for
                                            // the next segment.
                                            var idNewGrouo = sprocManager.RunProcedureWithSingleResult<int>("kd.kd_insert_grupy1", new[]
                                               {
                                                    new SqlParameter("id", id),
                                                    new SqlParameter("flag", flag),
                                                    new SqlParameter("typ", typ),
                                                    new SqlParameter("id_parent", idGroupParent),
                                                    new SqlParameter("children",id),
                                                    new SqlParameter("name", groupNameLevel),
                                                    new SqlParameter("flags",flag),
                                                    new SqlParameter("id_join", id),
                                                    new SqlParameter("subtyp", subtyp)});


                                            groupLevel = sprocManager.RunProcedureWithSingleResult<GrupyDal>("[KD].[kd_getrec_grupy]", new[] { new SqlParameter("id", idNewGrouo) });

                                            idGroupParent = groupLevel.Id;

                                            groups.Add(groupLevel);
                                        }
                                        else
                                        {
                                            idGroupParent = groupLevel.Id;
                                        }
                                    }
                                }

                                // Null only when every segment was empty; otherwise it holds the
                                // deepest group of the path, and the report is linked there
                                // through id_join.
                                if (groupLevel != null)
                                {
                                    sprocManager.ExecuteNonQuery($"insert into kd.GRUPY (flag, typ, id_parent, children, name, flags, id_join, subtyp) values(0, 103, {groupLevel.Id}, 0, 0, 0, {report.Id}, 0) ");
                                }
                            }

                        }
                    }
                }

                // Sets children on each row whose id is the id_parent of typ-13 rows to the count
                // of those rows.
                sprocManager.ExecuteNonQuery(";WITH temp as(SELECT count(*) children, id_parent FROM KD.GRUPY WHERE typ = 13 GROUP BY id_parent) UPDATE eGR SET children = ISNULL(t.children, 0) FROM KD.GRUPY eGR JOIN temp t on t.id_parent = eGR.id");
            }
        }

    }
}

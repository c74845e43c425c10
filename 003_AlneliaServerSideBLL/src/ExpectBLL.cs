/*
 * Reads and rewrites expectation lists (cities, industries, job types, languages, salaries and
 * skills) through six DAL objects held as fields. GetUserExpect gathers every list into one
 * Expect. It takes id strings from the DAL, and for three categories the names too, then rebuilds
 * language names from the Language enum. Each Save method takes a comma-separated string, deletes
 * the stored rows for the owning id, then adds one row per entry. Each row gets a 1-based OrderNo
 * that keeps the input order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using Alnelia.ServerSide.Model.DTO;

namespace Alnelia.ServerSide.BLL
{
    public class ExpectBLL
    {
        /// <summary>
        /// One DAL instance per category, created with each ExpectBLL and shared by its read and
        /// save methods.
        /// </summary>
        private readonly Alnelia.ServerSide.DAL.ExpectCity expectCityDal = new DAL.ExpectCity();
        private readonly Alnelia.ServerSide.DAL.ExpectIndustry expIndDal = new DAL.ExpectIndustry();
        private readonly Alnelia.ServerSide.DAL.ExpectJobType expJobTypeDal = new DAL.ExpectJobType();
        private readonly Alnelia.ServerSide.DAL.ExpectLanguage expLanDal = new DAL.ExpectLanguage();
        private readonly Alnelia.ServerSide.DAL.ExpectSalary expSalaryDal = new DAL.ExpectSalary();
        private readonly Alnelia.ServerSide.DAL.ExpectSkill expSkillDal = new DAL.ExpectSkill();

        /// <summary>
        /// Turns a comma-separated list of language ids into a comma-separated list of their enum
        /// names. For example, "3,,1" gives the names of 1 and 3 in the order the enum dictionary
        /// yields them, not the input order. Ids with no Language member are dropped, and a
        /// repeated id adds no extra name.
        /// </summary>
        public string GetExpectLanguageNames(string languageIds)
        {
            var sortedDict = EnumHelper.GetEnumDictionary<Language>();
            string value = string.Empty;
            // RemoveEmptyEntries drops the blanks left by doubled or trailing commas. A null
            // languageIds throws here. Entries are compared as text, so " 2" with a space matches
            // no key.
            string[] array = languageIds.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (KeyValuePair<int, string> pair in sortedDict)
            {
                if (array.Contains(pair.Key.ToString()))
                {
                    value += pair.Value + ",";
                }
            }
            // Removes the comma appended after the last name; with no matches the result is an
            // empty string.
            return value.TrimEnd(new char[1] { ',' });
        }

        /// <summary>
        /// Builds the full Expect for a user. The city, industry and job type readers return ids
        /// and fill in the matching names through the out argument.
        /// </summary>
        public Expect GetUserExpect(int userInfoId)
        {
            Expect expect = new Expect() { UserInfoId = userInfoId };
            string expectCityNames = string.Empty;
            // C# requires each reader to assign its out argument, so the string.Empty starting
            // values are always replaced.
            expect.ExpectCityIds = expectCityDal.GetExpectCitys(userInfoId, out expectCityNames);
            expect.ExpectCityNames = expectCityNames;
            string expectIndustryNames = string.Empty;
            expect.ExpectIndustryIds = expIndDal.GetExpectIndustrys(userInfoId, out expectIndustryNames);
            expect.ExpectIndustryNames = expectIndustryNames;
            string expectJobTypeNames = string.Empty;
            expect.ExpectJobTypeIds = expJobTypeDal.GetExpectJobTypes(userInfoId, out expectJobTypeNames);
            expect.ExpectJobTypeNames = expectJobTypeNames;
            expect.ExpectSalarys = expSalaryDal.GetExpectSalarys(userInfoId);
            expect.ExpectSkills = expSkillDal.GetExpectSkills(userInfoId);
            // The language reader gives only ids; the names come from GetExpectLanguageNames,
            // which needs a non-null id string.
            expect.ExpectLanguageIds = expLanDal.GetExpectLanguages(userInfoId);
            expect.ExpectLanguageNames = GetExpectLanguageNames(expect.ExpectLanguageIds);
            return expect;
        }

        /// <summary>
        /// Replaces a job's expected cities. For "12,,7" it deletes the job's city rows, then adds
        /// CityId 12 with OrderNo 1 and CityId 7 with OrderNo 2. The same pattern repeats in every
        /// Save method below.
        /// </summary>
        public void SaveExpectCity(int jobId, string expectCityIds)
        {
            // A null or empty string leaves the stored rows in place rather than clearing them.
            if (!string.IsNullOrEmpty(expectCityIds))
            {
                // Deleting before adding keeps a repeated save from doubling the rows. int.Parse
                // below throws FormatException on a non-numeric entry, and by then this delete has
                // already run.
                expectCityDal.DeleteWithJobId(jobId);
                string[] cityIds = expectCityIds.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cityIds.Count(); i++)
                {
                    // OrderNo is i + 1 counted over the entries left after empty ones are removed,
                    // so it stays 1-based with no gaps.
                    ExpectCity ec = new ExpectCity() { RelationId = jobId, CityId = int.Parse(cityIds[i]), OrderNo = i + 1 };
                    expectCityDal.Add(ec);
                }
            }
        }

        public void SaveExpectIndustry(int jobId, string expectIndustryIds)
        {
            if (!string.IsNullOrEmpty(expectIndustryIds))
            {
                // Industries follow the city pattern, clearing old rows with DeleteWithJobId
                // before re-adding.
                expIndDal.DeleteWithJobId(jobId);
                string[] expectIndIds = expectIndustryIds.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < expectIndIds.Count(); i++)
                {
                    ExpectIndustry ei = new ExpectIndustry() { RelationId = jobId, IndustryId = int.Parse(expectIndIds[i]), OrderNo = i + 1 };
                    expIndDal.Add(ei);
                }
            }
        }

        public void SaveExpectJobType(int jobId, string expectJobTypeIds)
        {
            if (!string.IsNullOrEmpty(expectJobTypeIds))
            {
                // Job types, languages, salaries and skills clear old rows with
                // DeleteWithRelationId instead of DeleteWithJobId.
                expJobTypeDal.DeleteWithRelationId(jobId);
                string[] expJobTypes = expectJobTypeIds.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < expJobTypes.Count(); i++)
                {
                    ExpectJobType ej = new ExpectJobType() { RelationId = jobId, JobTypeId = int.Parse(expJobTypes[i]), OrderNo = i + 1 };
                    expJobTypeDal.Add(ej);
                }
            }
        }

        public void SaveExpectLanguage(int userInfoId, string expectLanguageIds)
        {
            if (!string.IsNullOrEmpty(expectLanguageIds))
            {
                // Languages are keyed by the user id passed in, which becomes the RelationId of
                // each row.
                expLanDal.DeleteWithRelationId(userInfoId);
                string[] expLanIds = expectLanguageIds.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < expLanIds.Count(); i++)
                {
                    ExpectLanguage ed = new ExpectLanguage() { RelationId = userInfoId, LanguageId = int.Parse(expLanIds[i]), OrderNo = i + 1 };
                    expLanDal.Add(ed);
                }
            }
        }

        public void SaveExpectSalary(int jobId, string expectSalaries)
        {
            if (!string.IsNullOrEmpty(expectSalaries))
            {
                expSalaryDal.DeleteWithRelationId(jobId);
                string[] salaries = expectSalaries.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < salaries.Count(); i++)
                {
                    // Each salary entry must parse as an int; "8000,12000" gives two rows with
                    // Salary 8000 and 12000.
                    ExpectSalary es = new ExpectSalary() { RelationId = jobId, Salary = int.Parse(salaries[i]), OrderNo = i + 1 };
                    expSalaryDal.Add(es);
                }
            }
        }

        public void SaveExpectSkill(int jobId, string expectSkills)
        {
            if (!string.IsNullOrEmpty(expectSkills))
            {
                expSkillDal.DeleteWithRelationId(jobId);
                string[] skills = expectSkills.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < skills.Count(); i++)
                {
                    // Skills are stored as raw text without parsing or trimming, so "C#, SQL"
                    // yields "C#" and " SQL".
                    ExpectSkill ek = new ExpectSkill() { RelationId = jobId, SkillName = skills[i], OrderNo = i + 1 };
                    expSkillDal.Add(ek);
                }
            }
        }
    }
}

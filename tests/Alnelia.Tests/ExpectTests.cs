/*
 * Tests ExpectBLL, which stores a user's expected cities, industries, job types, languages,
 * salaries and skills under a relation id. GetUserExpect returns all of them in one object, with
 * ids and display names. Saving a list under a relation is expected to replace the list saved
 * there before.
 */
using Alnelia.ServerSide.BLL;
using Xunit;

namespace Alnelia.Tests
{
    public class ExpectTests
    {
        private readonly ExpectBLL bll = new ExpectBLL();

        [Fact]
        public void LanguageNamesFollowTheEnumOrder()
        {
            // Each number maps to a language name, and the names keep the order the numbers were
            // given in.
            Assert.Equal("粤语,法语", bll.GetExpectLanguageNames("3,1"));
        }

        [Fact]
        public void SavedExpectationsReplaceTheOldOnesAndComeBackWithNames()
        {
            int relation = Data.Unique();
            int city1 = Data.Unique(), city2 = Data.Unique(), industry = Data.Unique(), jobType = Data.Unique();
            Data.AddCity(city1, "北京");
            Data.AddCity(city2, "石家庄");
            Data.AddIndustry(industry, "金融");
            Data.AddJobType(jobType, "研发");
            // This first city list must be gone after the next save, so only the two seeded cities
            // come back.
            bll.SaveExpectCity(relation, "999999");
            bll.SaveExpectCity(relation, city1 + "," + city2);
            bll.SaveExpectIndustry(relation, industry.ToString());
            bll.SaveExpectJobType(relation, jobType.ToString());
            bll.SaveExpectLanguage(relation, "4");
            bll.SaveExpectSalary(relation, "15");
            bll.SaveExpectSkill(relation, "C#");
            // Saving an empty skill string is expected to leave the earlier C# skill in place,
            // where the city save above replaced the old list.
            bll.SaveExpectSkill(relation, "");

            var expect = bll.GetUserExpect(relation);
            Assert.Equal(city1 + "," + city2, expect.ExpectCityIds);
            Assert.Equal("北京,石家庄", expect.ExpectCityNames);
            Assert.Equal(industry.ToString(), expect.ExpectIndustryIds);
            Assert.Equal("金融", expect.ExpectIndustryNames);
            Assert.Equal(jobType.ToString(), expect.ExpectJobTypeIds);
            Assert.Equal("研发", expect.ExpectJobTypeNames);
            Assert.Equal("日语", expect.ExpectLanguageNames);
            Assert.Equal("15", expect.ExpectSalarys);
            Assert.Equal("C#", expect.ExpectSkills);
        }

        [Fact]
        public void ASkillRowIsUpdatedByItsId()
        {
            int relation = Data.Unique();
            var skills = new ServerSide.DAL.ExpectSkill();
            // Writes skill rows directly through the data layer with explicit ids, so that Update
            // can address row 1 by its id.
            skills.Add(new ServerSide.Model.ExpectSkill { ExpectSkillId = 1, RelationId = relation, SkillName = "C#", OrderNo = 1 });
            skills.Add(new ServerSide.Model.ExpectSkill { ExpectSkillId = 2, RelationId = relation, SkillName = "SQL", OrderNo = 2 });
            Assert.True(skills.Update(new ServerSide.Model.ExpectSkill { ExpectSkillId = 1, RelationId = relation, SkillName = "Java", OrderNo = 3 }));
            // The updated row now has OrderNo 3, so it is listed after SQL: skills come back by
            // OrderNo.
            Assert.Equal("SQL,Java", bll.GetUserExpect(relation).ExpectSkills);
        }
    }
}

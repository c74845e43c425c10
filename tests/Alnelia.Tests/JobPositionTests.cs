/*
 * Exercises JobPositionBLL on jobs built by Data.NewJob. Save adds or updates a job together with
 * its comma-separated job types. The detail view adds the publisher, city, education name and
 * candidate counts by tag. SearchPosition and Recommend filter jobs by name, industry, job type,
 * city and salary. Industries are set through CompanyBLL.Update on the job's company, because that
 * is where the search finds them.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Alnelia.Framework;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class JobPositionTests
    {
        private readonly JobPositionBLL bll = new JobPositionBLL();

        [Fact]
        public void SaveAddsAJobWithTypesThenUpdatesItAndReportsFailure()
        {
            var template = Data.NewJob();
            int typeA = Data.Unique(), typeB = Data.Unique();
            var job = new JobPosition { JobName = "架构师", CityId = template.CityId, CompanyId = template.CompanyId, UserInfoId = template.UserInfoId, JobType = typeA + "," + typeB };
            // Save returns only a flag, so the new job's id is looked up in the publisher's list.
            // A new job is expected to get Status 1.
            Assert.True(bll.Save(job));
            int jobId = bll.GetJobPositionWithUser(1, 10, template.UserInfoId).list.Single(j => j.JobName == "架构师").JobId;
            Assert.Equal(1, bll.Get(jobId).Status);
            Assert.Equal(typeA + "," + typeB, bll.GetJobPosition(jobId).JobType);

            job = bll.Get(jobId);
            job.JobName = "首席架构师";
            job.JobType = typeB.ToString();
            Assert.True(bll.Save(job));
            Assert.Equal("首席架构师", bll.Get(jobId).JobName);
            Assert.Equal(typeB.ToString(), bll.GetJobPosition(jobId).JobType);

            // A job type that is not a number makes Save report false instead of throwing.
            job.JobType = "x";
            Assert.False(bll.Save(job));
        }

        [Fact]
        public void AddUpdateAndSaveJobTypeWriteTheJob()
        {
            var job = Data.NewJob("会计");
            job = bll.Get(job.JobId);
            job.Salary = 9000;
            bll.Update(job);
            bll.SaveJobType(job.JobId, "7,8");
            Assert.Equal(9000, bll.Get(job.JobId).Salary);
            Assert.Equal("7,8", bll.GetJobPosition(job.JobId).JobType);
        }

        [Fact]
        public void JobDetailCarriesPublisherEducationAndCandidateCounts()
        {
            var job = Data.NewJob();
            var candidates = new JobCandidateBLL();
            // One untagged candidate, one at interview and two at offer, so the detail counts 4, 1
            // and 2.
            foreach (int tag in new[] { 0, (int)JobCandidateTagEnum.Interview, (int)JobCandidateTagEnum.Offer, (int)JobCandidateTagEnum.Offer })
            {
                int talentId = Data.Unique();
                Data.NewTalent(talentId);
                candidates.Add(new JobCandidate { JobId = job.JobId, TalentId = talentId, Tag = tag });
            }
            var detail = bll.GetJobPosition(job.JobId);
            Assert.Equal("发布人", detail.RealName);
            Assert.False(string.IsNullOrEmpty(detail.Phone));
            Assert.Equal("上海", detail.CityName);
            Assert.Equal("硕士", detail.EducationName);
            Assert.Equal(4, detail.Recommend);
            Assert.Equal(1, detail.Interview);
            Assert.Equal(2, detail.Offer);
            Assert.Null(bll.GetJobPosition(-1));

            var mine = bll.GetJobPositionWithUser(1, 10, job.UserInfoId);
            Assert.Equal(1, mine.rowcount);
            // Only the tag-0 candidate counts as untreated.
            Assert.Equal(1, mine.list.Single().Untreated);
        }

        [Fact]
        public void ListsOfJobsCarryTheEducationName()
        {
            int education = Data.Unique();
            // Inserts an education row under a fresh id directly with SQL, so the asserted name
            // can only come from a join on this row.
            SqlHelper.ExecuteNonQuery(ServerSide.DAL.ConnectString.Alnelia, CommandType.Text,
                "insert into Education(EducationId,EducationName,IsDel,OrderNo) values(@EducationId,@EducationName,0,1)",
                new SqlParameter("@EducationId", education), new SqlParameter("@EducationName", "博士后"));
            var job = bll.Get(Data.NewJob("研究员" + education).JobId);
            job.Education = education;
            bll.Update(job);
            Assert.Equal("博士后", bll.GetJobPositionWithUser(1, 10, job.UserInfoId).list.Single().EducationName);
            // After the name come the industries, job types, city, lower salary and upper salary.
            // Null and 0 leave a filter off.
            Assert.Equal("博士后", bll.SearchPosition(1, 10, "研究员" + education, null, null, null, 0, 0).list.Single().EducationName);
        }

        [Fact]
        public void SearchFiltersByNameIndustryJobTypeCityAndSalary()
        {
            int industry = Data.Unique(), jobType = Data.Unique();
            // The fresh id in the name keeps the name filter to this test's two jobs, even with
            // rows from earlier runs in the database.
            string unique = "岗" + industry;
            var low = Data.NewJob(unique + "助理", 5000);
            var high = Data.NewJob(unique + "经理", 30000);
            // Only the high job's company gets the industry, and only the high job gets the job
            // type, so each of those filters picks out one job.
            new CompanyBLL().Update(new Company { CompanyId = high.CompanyId, CompanyName = "公司" + high.CityId, CityId = high.CityId, Industry = industry.ToString() });
            bll.SaveJobType(high.JobId, jobType.ToString());

            // Keeps the name fixed and sorts the returned ids, so the assertions do not depend on
            // result order.
            System.Func<string, string, string, int, int, int[]> search = (industries, types, city, lower, upper) =>
                bll.SearchPosition(1, 10, unique, industries, types, city, lower, upper).list.Select(j => j.JobId).OrderBy(id => id).ToArray();
            Assert.Equal(new[] { low.JobId, high.JobId }, search(null, null, null, 0, 0));
            Assert.Equal(new[] { high.JobId }, search(industry.ToString(), null, null, 0, 0));
            // Job type ids are split on commas and trimmed, and the non-numeric part is skipped
            // rather than failing.
            Assert.Equal(new[] { high.JobId }, search(null, " " + jobType + ",x", null, 0, 0));
            Assert.Equal(new[] { low.JobId }, search(null, null, low.CityId.ToString(), 0, 0));
            // A 0 bound is open. An upper bound of 8000 keeps the 5000 job, a lower bound of 8000
            // keeps the 30000 job, and 1000 to 8000 keeps only 5000.
            Assert.Equal(new[] { low.JobId }, search(null, null, null, 0, 8000));
            Assert.Equal(new[] { high.JobId }, search(null, null, null, 8000, 0));
            Assert.Equal(new[] { low.JobId }, search(null, null, null, 1000, 8000));
            // rowcount is the total number of matches, 2, even though a page size of 1 returns one
            // job.
            Assert.Equal(2, bll.SearchPosition(1, 1, unique, null, null, null, 0, 0).rowcount);
            Assert.Empty(search(null, null, null, 40000, 0));
        }

        [Fact]
        public void RecommendSearchesByTheUsersIndustriesJobTypesAndCity()
        {
            int industry = Data.Unique();
            var job = Data.NewJob();
            new CompanyBLL().Update(new Company { CompanyId = job.CompanyId, CompanyName = "公司" + job.CityId, CityId = job.CityId, Industry = industry.ToString() });
            int userInfoId = Data.NewUserInfo("求职者");
            var user = new UserInfoBLL().GetModel(userInfoId);
            // The user's city and industry are set to the job's, which is what Recommend matches
            // on; an unknown user gets an empty list.
            user.CityId = job.CityId;
            new UserInfoBLL().Update(user);
            new UserIndustryBLL().SaveUserIndustry(userInfoId, industry.ToString());

            Assert.Equal(job.JobId, bll.Recommend(1, 10, userInfoId).list.Single().JobId);
            Assert.Empty(bll.Recommend(1, 10, -1).list);
        }
    }
}

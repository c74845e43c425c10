using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Alnelia.Framework;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnelia.Tests
{
    /// <summary>
    /// Rows the tests write through the BLL, each with numbers no other test uses.
    /// </summary>
    static class Data
    {
        /// <summary>Taken from the clock, so that a second run against the same database finds its own rows.</summary>
        private static int last = (int)(System.DateTime.UtcNow.Ticks / System.TimeSpan.TicksPerSecond % 1000000) * 1000;

        public static int Unique()
        {
            return Interlocked.Increment(ref last);
        }

        public static string Phone()
        {
            return "139" + Unique().ToString("00000000");
        }

        /// <summary>Lookup rows: the City table has no writer in the code, so the test writes it.</summary>
        public static void AddCity(int cityId, string name, int parentId = 0, int type = 1)
        {
            SqlHelper.ExecuteNonQuery(ServerSide.DAL.ConnectString.Alnelia, CommandType.Text,
                "insert into City(CityId,Name,ParentId,Type,Level,IsDel) values(@CityId,@Name,@ParentId,@Type,1,0)",
                new SqlParameter("@CityId", cityId), new SqlParameter("@Name", name),
                new SqlParameter("@ParentId", parentId), new SqlParameter("@Type", type));
        }

        public static void AddIndustry(int industryId, string name, int parentId = 0, int orderNo = 1)
        {
            new ServerSide.DAL.Industry().Add(new ServerSide.Model.Industry { IndustryId = industryId, IndustryName = name, ParentId = parentId, OrderNo = orderNo });
        }

        public static void AddJobType(int jobTypeId, string name, int parentId = 0, int orderNo = 1)
        {
            new ServerSide.DAL.JobType().Add(new ServerSide.Model.JobType { JobTypeId = jobTypeId, JobTypeName = name, ParentId = parentId, OrderNo = orderNo });
        }

        /// <summary>
        /// A talent pool entry carrying the TalentId and CandidateId that the candidate lists join
        /// on; the LINQ mapping has neither, so the test writes them.
        /// </summary>
        public static int NewTalent(int talentId, int candidateId = 0)
        {
            int talentPoolId = new TalentPoolBLL().Save(new ServerSide.Model.DTO.TalentDTO { Name = "候选人", AdvisorId = Unique() });
            SqlHelper.ExecuteNonQuery(ServerSide.DAL.ConnectString.Alnelia, CommandType.Text,
                "update TalentPool set TalentId=@TalentId, CandidateId=@CandidateId where TalentPoolId=@TalentPoolId",
                new SqlParameter("@TalentId", talentId), new SqlParameter("@CandidateId", candidateId),
                new SqlParameter("@TalentPoolId", talentPoolId));
            return talentPoolId;
        }

        /// <summary>The first column of the first row of a query, for rows no BLL call reads back.</summary>
        public static int Count(string sql, int id)
        {
            return (int)SqlHelper.ExecuteScalar(ServerSide.DAL.ConnectString.Alnelia, CommandType.Text, sql, new SqlParameter("@Id", id));
        }

        /// <summary>A company in a new city, and a job of it published by a new headhunter.</summary>
        public static JobPosition NewJob(string jobName = "销售总监", int salary = 20000)
        {
            int city = Unique();
            AddCity(city, "上海");
            int userInfoId = NewUserInfo("发布人");
            int companyId = new CompanyBLL().Add(new Company { CompanyName = "公司" + city, CityId = city });
            var job = new JobPosition { JobName = jobName, CityId = city, CompanyId = companyId, UserInfoId = userInfoId, Salary = salary, Education = (int)EducationEnum.Master };
            job.JobId = new JobPositionBLL().Add(job);
            return job;
        }

        /// <summary>A registered user with a profile in the given role; returns the UserInfoId.</summary>
        public static int NewUserInfo(string realName, string englishName = null, int role = (int)UserRoleType.Headhunter)
        {
            var user = new Users { Phone = Phone(), Password = "secret", EnglishName = englishName };
            int userId = new UsersBLL().Register(user).result.UserId;
            return new UserInfoBLL().Save(new UserInfo { UserId = userId, RealName = realName, UserRole = role });
        }
    }
}

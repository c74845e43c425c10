/*
 * Covers recommending talent pool entries to jobs through JobCandidateBLL. Each test builds a job
 * with Data.NewJob and a talent row with Data.NewTalent, because the candidate lists join on
 * TalentId and CandidateId. The first test checks the duplicate guard, the tag update and
 * authorization. The second checks the lists by publisher and by job, which carry the candidate's
 * work position and experience.
 */
using System;
using System.Linq;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class JobCandidateTests
    {
        private readonly JobCandidateBLL bll = new JobCandidateBLL();

        [Fact]
        public void ATalentIsRecommendedToAJobOnceThenUpdatedAndAuthorized()
        {
            var job = Data.NewJob();
            int talentId = Data.Unique();
            Data.NewTalent(talentId);
            int id = bll.Add(new JobCandidate { JobId = job.JobId, TalentId = talentId, Reason = "匹配" });
            // Recommending the same talent to the same job a second time throws a plain Exception
            // carrying this message.
            var error = Assert.Throws<Exception>(() => bll.Add(new JobCandidate { JobId = job.JobId, TalentId = talentId }));
            Assert.Equal("该推荐已存在", error.Message);

            var model = bll.GetModel(id);
            Assert.Equal("匹配", model.Reason);
            model.Tag = (int)JobCandidateTagEnum.Interview;
            bll.Update(model);
            Assert.Equal((int)JobCandidateTagEnum.Interview, bll.GetModel(id).Tag);

            // Authorize sets Status to 2. An id of 0 passes without an exception, while -1 throws
            // because no row is found.
            bll.Authorize(id);
            Assert.Equal(2, bll.GetModel(id).Status);
            bll.Authorize(0);
            Assert.Equal("信息不存在", Assert.Throws<Exception>(() => bll.Authorize(-1)).Message);

            var page = bll.GetJobCandidateWithJobId(1, 10, job.JobId);
            Assert.Equal(1, page.rowcount);
            Assert.Equal(id, page.list.Single().JobCandidateId);
        }

        [Fact]
        public void CandidatesOfAPublishersJobsComeWithTheirFirstPositionUntilDeleted()
        {
            var job = Data.NewJob();
            var resumes = new CandidateBLL();
            int baseInfoId = resumes.Add(new CandidateBaseInfo { Name = "候选", Experience = 5 });
            resumes.AddWorkExperience(new WorkExperience { BaseInfoId = baseInfoId, CompanyName = "前东家", Position = "主管", StartTime = new DateTime(2018, 1, 1) });
            int talentId = Data.Unique();
            // The talent's CandidateId points at the new base info, which is how both lists reach
            // its work experience and years.
            Data.NewTalent(talentId, baseInfoId);
            int id = bll.Add(new JobCandidate { JobId = job.JobId, TalentId = talentId });

            var page = bll.GetJobCandidateWithUserInfo(1, 10, job.UserInfoId);
            Assert.Equal(1, page.rowcount);
            var candidate = page.list.Single();
            Assert.Equal(id, candidate.JobCandidateId);
            // Position comes from the single work experience entry added above.
            Assert.Equal("主管", candidate.Position);
            Assert.Equal(5, candidate.Experience);
            Assert.Equal("主管", bll.GetJobCandidateWithJobId(1, 10, job.JobId).list.Single().Position);

            // The data layer's soft delete, which no BLL call wraps, takes it off both lists.
            new ServerSide.DAL.JobCandidate().Delete(id);
            Assert.Equal(0, bll.GetJobCandidateWithUserInfo(1, 10, job.UserInfoId).rowcount);
            Assert.Equal(0, bll.GetJobCandidateWithJobId(1, 10, job.JobId).rowcount);
        }
    }
}

/*
 * Exercises CandidateBLL against the store: a resume's base info, its one expectation, its paged
 * work, education and project experience, and opening and closing a resume. Child rows hang off a
 * BaseInfoId that must name an existing resume. Each change to a child row is expected to bump the
 * resume's ModifyTime. Every test except the open/close one creates its own resume, so results do
 * not depend on rows left by other tests.
 */
using System;
using System.Linq;
using System.Threading;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class ResumeTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so this CandidateBLL is not shared
        /// between tests.
        /// </summary>
        private readonly CandidateBLL bll = new CandidateBLL();

        [Fact]
        public void BaseInfoIsAddedUpdatedAndDeleted()
        {
            int id = bll.Add(new CandidateBaseInfo { Name = "孙八", Gender = 1, Education = 5 });
            var model = bll.GetModel(id);
            Assert.Equal("孙八", model.Name);
            // Add fills CreateTime even though the model passed in left it unset.
            Assert.NotNull(model.CreateTime);
            model.Introduce = "五年销售经验";
            bll.Update(model);
            Assert.Equal("五年销售经验", bll.GetModel(id).Introduce);
            // ModifyTime appears only after Update; a freshly added resume has it null, as the
            // next test checks.
            Assert.NotNull(bll.GetModel(id).ModifyTime);
            bll.Delete(id);
            // After Delete, GetModel returns null rather than throwing.
            Assert.Null(bll.GetModel(id));
        }

        [Fact]
        public void ChildRowsNeedAnExistingResumeAndRefreshItsModifyTime()
        {
            int id = bll.Add(new CandidateBaseInfo { Name = "吴九" });
            // A new resume has no ModifyTime yet; the expectation insert below is what sets it.
            Assert.Null(bll.GetModel(id).ModifyTime);
            Assert.True(bll.AddExpectation(new Expectation { BaseInfoId = id, Position = "销售经理", ExpectedSalary = 15000 }) > 0);
            var touched = bll.GetModel(id).ModifyTime;
            Assert.NotNull(touched);

            var expectation = bll.GetExpectation(id);
            Assert.Equal("销售经理", expectation.Position);
            expectation.ExpectedSalary = 20000;
            // The pause keeps the second ModifyTime strictly later than the first; without it the
            // two timestamps could be equal and the > assertion would fail.
            Thread.Sleep(20);
            Assert.True(bll.UpdateExpectation(expectation));
            Assert.Equal(20000, bll.GetExpectation(id).ExpectedSalary);
            Assert.True(bll.GetModel(id).ModifyTime > touched);

            // BaseInfoId -1 names no resume, so adding an expectation or work row, and deleting a
            // project row, each throw a plain Exception with the same message.
            // DeleteProjectExperience takes the resume id first and checks it too.
            var missing = new Expectation { BaseInfoId = -1 };
            Assert.Equal("该简历不存在", Assert.Throws<Exception>(() => bll.AddExpectation(missing)).Message);
            Assert.Equal("该简历不存在", Assert.Throws<Exception>(() => bll.AddWorkExperience(new WorkExperience { BaseInfoId = -1 })).Message);
            Assert.Equal("该简历不存在", Assert.Throws<Exception>(() => bll.DeleteProjectExperience(-1, 1)).Message);
        }

        [Fact]
        public void WorkExperienceIsNumberedPagedUpdatedAndDeleted()
        {
            int id = bll.Add(new CandidateBaseInfo { Name = "郑十" });
            int first = bll.AddWorkExperience(new WorkExperience { BaseInfoId = id, CompanyName = "甲", Department = "销售部", Position = "专员", Responsibility = "", StartTime = new DateTime(2012, 1, 1) });
            int second = bll.AddWorkExperience(new WorkExperience { BaseInfoId = id, CompanyName = "乙", Department = "市场部", Position = "经理", Responsibility = "", StartTime = new DateTime(2016, 1, 1) });
            // Page 1 of size 1: rowcount counts all of the resume's rows (2), while list holds
            // only that page (1 row).
            var page = bll.GetWorkExperience(1, 1, id);
            Assert.Equal(2, page.rowcount);
            Assert.Single(page.list);
            var all = bll.GetWorkExperience(1, 10, id).list;
            // Order is numbered 1 to n within the resume. The values are sorted before comparing
            // because the list's own order is not what is checked here.
            Assert.Equal(new[] { 1, 2 }, all.Select(w => w.Order).OrderBy(o => o));

            var work = all.Single(w => w.ExperienceId == second);
            work.Position = "总监";
            Assert.True(bll.UpdateWorkExperience(work));
            Assert.Equal("总监", bll.GetWorkExperience(1, 10, id).list.Single(w => w.ExperienceId == second).Position);

            // Delete takes the resume id, then the experience id. Afterwards only the second row
            // remains and rowcount drops to 1.
            bll.DeleteWorkExperience(id, first);
            page = bll.GetWorkExperience(1, 10, id);
            Assert.Equal(1, page.rowcount);
            Assert.Equal(second, page.list.Single().ExperienceId);
        }

        [Fact]
        public void ExperienceRowsAreNumberedLatestEndFirst()
        {
            int id = bll.Add(new CandidateBaseInfo { Name = "冯二" });
            // Pairs of start and end years; by end the rows come in another order than by start.
            foreach (var years in new[] { new[] { 2014, 2016 }, new[] { 2010, 2020 }, new[] { 2019, 2019 } })
            {
                DateTime start = new DateTime(years[0], 1, 1), end = new DateTime(years[1], 12, 1);
                bll.AddWorkExperience(new WorkExperience { BaseInfoId = id, CompanyName = "司" + years[0], Department = "", Position = "", Responsibility = "", StartTime = start, EndTime = end });
                bll.AddEducationExperience(new EducationExperience { BaseInfoId = id, SchoolName = "校" + years[0], Major = "", StartDate = start, EndDate = end });
                bll.AddProjectExperience(new ProjectExperience { BaseInfoId = id, ProjectName = "项" + years[0], Position = "", Performance = "", Responsibility = "", StartTime = start, EndTime = end });
            }
            // Numbering follows end date, latest first. The ends are 2016, 2020 and 2019, so the
            // 2010 row (ends 2020) gets 1, the 2019 row gets 2 and the 2014 row (ends 2016) gets
            // 3. Sorting by start would give 2019, 2014, 2010, and insertion order would give
            // 2014, 2010, 2019, so neither passes.
            Assert.Equal(new[] { "司2010", "司2019", "司2014" }, bll.GetWorkExperience(1, 10, id).list.OrderBy(w => w.Order).Select(w => w.CompanyName));
            Assert.Equal(new[] { "校2010", "校2019", "校2014" }, bll.GetEducationExperience(1, 10, id).list.OrderBy(e => e.Order).Select(e => e.SchoolName));
            // Project rows carry the number in OrderNo rather than Order.
            Assert.Equal(new[] { "项2010", "项2019", "项2014" }, bll.GetProjectExperience(1, 10, id).list.OrderBy(p => p.OrderNo).Select(p => p.ProjectName));
        }

        [Fact]
        public void EducationAndProjectExperienceArePagedUpdatedAndDeleted()
        {
            int id = bll.Add(new CandidateBaseInfo { Name = "钱一" });
            // Education rows here have no dates; paging, update and delete still work by
            // ExperienceId.
            int school = bll.AddEducationExperience(new EducationExperience { BaseInfoId = id, SchoolName = "复旦大学", Major = "经济", Education = 5 });
            bll.AddEducationExperience(new EducationExperience { BaseInfoId = id, SchoolName = "交通大学", Major = "管理", Education = 6 });
            Assert.Equal(2, bll.GetEducationExperience(1, 10, id).rowcount);
            var education = bll.GetEducationExperience(1, 10, id).list.Single(e => e.ExperienceId == school);
            education.Major = "金融";
            Assert.True(bll.UpdateEducationExperience(education));
            Assert.Equal("金融", bll.GetEducationExperience(1, 10, id).list.Single(e => e.ExperienceId == school).Major);
            bll.DeleteEducationExperience(id, school);
            Assert.Equal(1, bll.GetEducationExperience(1, 10, id).rowcount);
            Assert.DoesNotContain(bll.GetEducationExperience(1, 10, id).list, e => e.ExperienceId == school);

            bll.AddProjectExperience(new ProjectExperience { BaseInfoId = id, ProjectName = "CRM", Position = "PM", Performance = "", Responsibility = "" });
            var project = Assert.Single(bll.GetProjectExperience(1, 10, id).list);
            // A lone project without dates is still numbered, starting at 1.
            Assert.Equal(1, project.OrderNo);
            project.ProjectName = "ERP";
            Assert.True(bll.UpdateProjectExperience(project));
            Assert.Equal("ERP", bll.GetProjectExperience(1, 10, id).list.Single().ProjectName);
            // Project rows are deleted by the resume id and ProjectId, which leaves rowcount 0 and
            // an empty list.
            bll.DeleteProjectExperience(id, project.ProjectId);
            Assert.Equal(0, bll.GetProjectExperience(1, 10, id).rowcount);
            Assert.Empty(bll.GetProjectExperience(1, 10, id).list);
        }

        [Fact]
        public void AResumeIsOpenedAndClosedForOneOpener()
        {
            // The DAL ResumeOpen class reads a row back by id, to see what the BLL calls stored.
            var dal = new ServerSide.DAL.ResumeOpen();
            int baseInfoId = Data.Unique(), opener = Data.Unique(), beOpen = Data.Unique();
            int id = bll.ResumeOpen(new ResumeOpen { BaseInfoIdId = baseInfoId, Opener = opener, BeOpen = beOpen, Status = 1 });
            Assert.Equal(opener, dal.GetModel(id).Opener);
            // ResumeClose gets a new object without the row id. The test expects it to remove the
            // row matching the same BaseInfoIdId, Opener and BeOpen values.
            bll.ResumeClose(new ResumeOpen { BaseInfoIdId = baseInfoId, Opener = opener, BeOpen = beOpen });
            Assert.Null(dal.GetModel(id));

            // ResumeOpenBLL offers the same pair as Add and Delete(baseInfoId, opener, beOpen);
            // Add is expected to set CreateTime.
            var resumes = new ResumeOpenBLL();
            id = resumes.Add(new ResumeOpen { BaseInfoIdId = baseInfoId, Opener = opener, BeOpen = beOpen, Status = 1 });
            Assert.NotNull(dal.GetModel(id).CreateTime);
            resumes.Delete(baseInfoId, opener, beOpen);
            Assert.Null(dal.GetModel(id));
        }
    }
}

/*
 * Checks the work and education history kept for each user. UserCompanyBLL lists companies with
 * the latest end date first and numbers OrderNo from 1 in that order. UserEducationBLL lists
 * schools with the latest start date first and fills in the education name. Save returns the row
 * id for new and existing rows alike, and Delete removes the row from the list.
 */
using System;
using System.Linq;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void CompaniesAreSavedOrderedLatestEndFirstAndDeleted()
        {
            var bll = new UserCompanyBLL();
            int userId = Data.Unique();
            int older = bll.Save(new UserCompany { UserId = userId, CompanyName = "旧公司", StartTime = new DateTime(2010, 1, 1), EndTime = new DateTime(2014, 1, 1) });
            int newer = bll.Save(new UserCompany { UserId = userId, CompanyName = "新公司", StartTime = new DateTime(2014, 2, 1), EndTime = new DateTime(2018, 1, 1) });
            Assert.Equal(new[] { newer, older }, bll.GetUserCompanyList(userId).Select(c => c.UserCompanyId));
            // OrderNo follows the listed order: 1 for the newer company, 2 for the older.
            Assert.Equal(new[] { 1, 2 }, bll.GetUserCompanyList(userId).Select(c => c.OrderNo));

            var changed = bll.GetUserCompanyList(userId).Last();
            changed.EndTime = new DateTime(2020, 1, 1);
            // Saving an existing row returns its own id. Moving its end to 2020 puts it ahead of
            // the other company.
            Assert.Equal(older, bll.Save(changed));
            Assert.Equal(new[] { older, newer }, bll.GetUserCompanyList(userId).Select(c => c.UserCompanyId));

            bll.Delete(older);
            Assert.Equal(newer, Assert.Single(bll.GetUserCompanyList(userId)).UserCompanyId);
        }

        [Fact]
        public void SchoolsAreSavedOrderedLatestStartFirstAndDeleted()
        {
            var bll = new UserEducationBLL();
            int userId = Data.Unique();
            int college = bll.Save(new UserEducation { UserId = userId, SchoolName = "大学", EducationId = (int)EducationEnum.RegularCollegeCourse, StartTime = new DateTime(2006, 9, 1) });
            int master = bll.Save(new UserEducation { UserId = userId, SchoolName = "研究生院", EducationId = (int)EducationEnum.Master, StartTime = new DateTime(2010, 9, 1) });
            var list = bll.GetUserEducationList(userId);
            Assert.Equal(new[] { master, college }, list.Select(e => e.UserEducationId));
            // EducationName is filled in from each row's EducationId.
            Assert.Equal(new[] { "硕士", "本科" }, list.Select(e => e.EducationName));

            bll.Delete(master);
            Assert.Equal(college, Assert.Single(bll.GetUserEducationList(userId)).UserEducationId);
        }
    }
}

/*
 * Exercises UserInfoBLL with UsersBLL and the industry, expectation, company and education BLLs.
 * An account registers through UsersBLL and then gets one UserInfo profile per role. Save creates
 * or updates a profile and builds the account's UserCode from the real name's initials.
 * GetUserDetail and GetUserRelationList join profiles with lookup names for cities, industries,
 * job types, languages and education. Data helpers seed users, cities, industries and job types
 * under fresh ids from Data.Unique, so each query can be narrowed to this test's rows.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class UserInfoTests
    {
        private readonly UserInfoBLL bll = new UserInfoBLL();
        private readonly UsersBLL users = new UsersBLL();

        [Fact]
        public void UserCodeIsInitialsDayAndThreeDigits()
        {
            string code = bll.BuildUserCode("张三丰");
            // The format is the name's pinyin initials, the two-digit day of month, then three
            // digits. For example 张三丰 on the 7th gives ZSF07 followed by three digits.
            Assert.Matches(new Regex("^ZSF" + DateTime.Now.ToString("dd") + "[0-9]{3}$"), code);
        }

        [Fact]
        public void SaveInsertsThenUpdatesTheProfileAndBuildsTheUserCode()
        {
            string phone = Data.Phone();
            int userId = users.Register(new Users { Phone = phone, Password = "pw" }).result.UserId;
            int userInfoId = bll.Save(new UserInfo { UserId = userId, RealName = "王小明", Position = "猎头顾问", UserRole = 1, Contact = "微信" });
            Assert.True(userInfoId > 0);
            var user = users.GetUser(userId);
            // Five digits follow the initials, two for the day and three more. Saving the profile
            // also moves the account to Status 2.
            Assert.Matches("^WXM[0-9]{5}$", user.UserCode);
            Assert.Equal(2, user.Status);

            // Saving again with the UserInfoId updates in place: the same id comes back and the
            // UserCode is not rebuilt.
            var again = new UserInfo { UserInfoId = userInfoId, UserId = userId, RealName = "王小明", Position = "合伙人", UserRole = 1, Contact = "电话" };
            Assert.Equal(userInfoId, bll.Save(again));
            Assert.Equal(user.UserCode, users.GetUser(userId).UserCode);

            // GetModel(phone, password) finds the profile through the account's credentials and
            // returns the updated fields; a wrong password gives null.
            var byPhone = bll.GetModel(phone, "pw");
            Assert.Equal(userInfoId, byPhone.UserInfoId);
            Assert.Equal("电话", byPhone.Contact);
            Assert.Equal("合伙人", byPhone.Position);
            Assert.Null(bll.GetModel(phone, "wrong"));

            var model = bll.GetModel(userInfoId);
            model.Summary = "十年猎头";
            bll.Update(model);
            Assert.Equal("十年猎头", bll.GetModel(userInfoId).Summary);
        }

        [Fact]
        public void ARoleIsAddedOnceAndOnlyTheUsersOwnRolesCount()
        {
            // Another user's Hr profile must not block this user's Hr role, since the duplicate
            // check is per user.
            Data.NewUserInfo("别人", role: (int)UserRoleType.Hr);
            // Registering with CompanyName and Position also creates a UserCompany entry, which is
            // checked at the end.
            int userId = users.Register(new Users { Phone = Data.Phone(), Password = "pw", CompanyName = "甲公司", Position = "HRD" }).result.UserId;
            // Each new role gets its own UserInfo row, so the two ids differ.
            int headhunter = bll.SaveUserRole(new UserInfo { UserId = userId, UserRole = (int)UserRoleType.Headhunter });
            int hr = bll.SaveUserRole(new UserInfo { UserId = userId, UserRole = (int)UserRoleType.Hr });
            Assert.NotEqual(headhunter, hr);
            // A second Hr profile for the same user throws the role-exists message.
            var error = Assert.Throws<Exception>(() => bll.SaveUserRole(new UserInfo { UserId = userId, UserRole = (int)UserRoleType.Hr }));
            Assert.Equal("用户身份已存在", error.Message);
            // With a UserInfoId, SaveUserRole changes that row's role instead of adding a row, and
            // returns the same id.
            Assert.Equal(headhunter, bll.SaveUserRole(new UserInfo { UserInfoId = headhunter, UserId = userId, UserRole = (int)UserRoleType.Candidate }));
            Assert.Equal((int)UserRoleType.Candidate, bll.GetModel(headhunter).UserRole);
            Assert.Equal("甲公司", new UserCompanyBLL().GetUserCompanyList(userId).First().CompanyName);
        }

        [Fact]
        public void UserDetailGathersIndustriesJobTypesExpectationsCompaniesAndSchools()
        {
            int city = Data.Unique(), industry = Data.Unique(), jobType = Data.Unique();
            Data.AddCity(city, "杭州");
            Data.AddIndustry(industry, "互联网");
            Data.AddJobType(jobType, "销售");
            int userInfoId = Data.NewUserInfo("陈七");
            int userId = bll.GetModel(userInfoId).UserId;
            // The industry string is stored as given; detail.Industry later returns it unchanged.
            new UserIndustryBLL().SaveUserIndustry(userInfoId, industry + ",5");
            var expect = new ExpectBLL();
            expect.SaveExpectCity(userInfoId, city.ToString());
            expect.SaveExpectIndustry(userInfoId, industry.ToString());
            expect.SaveExpectJobType(userInfoId, jobType.ToString());
            expect.SaveExpectLanguage(userInfoId, "2,0");
            expect.SaveExpectSalary(userInfoId, "20,30");
            expect.SaveExpectSkill(userInfoId, "Java,谈判");
            new UserCompanyBLL().Save(new UserCompany { UserId = userId, CompanyName = "乙公司", Position = "顾问", CityId = city, StartTime = new DateTime(2015, 1, 1) });
            new UserEducationBLL().Save(new UserEducation { UserId = userId, SchoolName = "浙江大学", EducationId = (int)EducationEnum.Master, StartTime = new DateTime(2010, 9, 1) });

            // The detail carries expectation ids with their resolved names, the user's companies
            // with city names and schools with education names. An unknown id gives null.
            var detail = bll.GetUserDetail(userInfoId);
            Assert.Equal("陈七", detail.RealName);
            Assert.Equal(industry + ",5", detail.Industry);
            Assert.Equal(city.ToString(), detail.ExpectCityIds);
            Assert.Equal("杭州", detail.ExpectCityNames);
            Assert.Equal("互联网", detail.ExpectIndustryNames);
            Assert.Equal("销售", detail.ExpectJobTypeNames);
            Assert.Equal("2,0", detail.ExpectLanguageIds);
            Assert.Equal("普通话,英语", detail.ExpectLanguageNames);
            Assert.Equal("20,30", detail.ExpectSalarys);
            Assert.Equal("Java,谈判", detail.ExpectSkills);
            Assert.Equal("杭州", Assert.Single(detail.UserCompanys).CityName);
            Assert.Equal("硕士", Assert.Single(detail.UserEducations).EducationName);
            Assert.Null(bll.GetUserDetail(-1));
        }

        [Fact]
        public void SoftDeletedIndustriesAndJobTypesLeaveTheProfile()
        {
            int userInfoId = Data.NewUserInfo("褚八");
            var industries = new ServerSide.DAL.UserIndustry();
            var jobTypes = new ServerSide.DAL.UserJobType();
            // These DAL deletes are soft: the profile's Industry and JobType strings list only
            // live rows, so 3 and 5 drop out and only 4 and 6 remain.
            industries.Delete(industries.Add(new UserIndustry { UserInfoId = userInfoId, IndustryId = 3 }));
            industries.Add(new UserIndustry { UserInfoId = userInfoId, IndustryId = 4 });
            jobTypes.Delete(jobTypes.Add(new UserJobType { UserInfoId = userInfoId, JobTypeId = 5 }));
            jobTypes.Add(new UserJobType { UserInfoId = userInfoId, JobTypeId = 6 });
            var profile = bll.GetModel(userInfoId);
            Assert.Equal("4", profile.Industry);
            Assert.Equal("6", profile.JobType);
        }

        [Fact]
        public void RelationListFiltersHeadhuntersByCityIndustryAndLanguage()
        {
            int city = Data.Unique(), industry = Data.Unique();
            Data.AddCity(city, "成都");
            Data.AddIndustry(industry, "医疗");
            var expect = new ExpectBLL();
            int first = Data.NewUserInfo("周一"), second = Data.NewUserInfo("周二");
            foreach (int userInfoId in new[] { first, second })
            {
                new UserCompanyBLL().Save(new UserCompany { UserId = bll.GetModel(userInfoId).UserId, CompanyName = "丙", CityId = city });
                expect.SaveExpectIndustry(userInfoId, industry.ToString());
            }
            expect.SaveExpectLanguage(first, "1,2");
            expect.SaveExpectLanguage(second, "3");

            // The third argument 2 is the role filter, which both seeded users pass. They match
            // the city through their company's CityId, and the later-created profile comes first.
            var byCity = bll.GetUserRelationList(1, 10, 2, city.ToString(), null, null);
            Assert.Equal(2, byCity.rowcount);
            Assert.Equal(new[] { second, first }, byCity.list.Select(u => u.UserInfoId));
            Assert.Equal("成都", byCity.list[0].CityName);
            Assert.Equal("医疗", byCity.list[0].IndustryName);
            Assert.Equal(2, bll.GetUserRelationList(1, 10, 2, null, industry.ToString(), null).rowcount);

            // Filter "2" matches first (languages 1,2) but not second (language 3), so each id in
            // the comma list is matched separately.
            var byLanguage = bll.GetUserRelationList(1, 10, 2, city.ToString(), industry.ToString(), "2");
            Assert.Equal(1, byLanguage.rowcount);
            Assert.Equal(first, Assert.Single(byLanguage.list).UserInfoId);
        }

        [Fact]
        public void RelationListIsEmptyWhenNoHeadhunterMatchesOrThePageIsPastTheLast()
        {
            int city = Data.Unique();
            Data.AddCity(city, "拉萨");
            new UserCompanyBLL().Save(new UserCompany { UserId = bll.GetModel(Data.NewUserInfo("赵五")).UserId, CompanyName = "丁", CityId = city });
            // A fresh city id that nobody uses matches no one: rowcount 0 and an empty list.
            var nobody = bll.GetUserRelationList(1, 10, 2, Data.Unique().ToString(), null, null);
            Assert.Equal(0, nobody.rowcount);
            Assert.Empty(nobody.list);
            // Page 9 of size 10 lies past the one match: rowcount still reports 1 while the list
            // is empty.
            var pastTheLast = bll.GetUserRelationList(9, 10, 2, city.ToString(), null, null);
            Assert.Equal(1, pastTheLast.rowcount);
            Assert.Empty(pastTheLast.list);
        }
    }
}

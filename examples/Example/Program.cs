/*
 * Runs one pass through the business layer: it registers a user, saves a headhunter profile, adds
 * a company, publishes a job and searches for it. Each step uses an id returned by the one before,
 * so the order matters. The exit code is 0 only when the search lists at least one job.
 */
using System;
using System.Linq;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;

namespace Example
{
    /// <summary>
    /// One caller of the library: a headhunter registers, fills in a profile, adds a company,
    /// publishes a job and finds it again.
    /// </summary>
    static class Program
    {
        static int Main()
        {
            // The number is built from the time of day down to hundredths of a second, so repeated
            // runs register new numbers: at 14:05:09.27 it is 13814050927.
            string phone = "138" + DateTime.Now.ToString("HHmmssff");
            var account = new UsersBLL().Register(new Users { Phone = phone, Password = "secret" });
            // UserId is read from result only when returncode is 0, BaseModel's success code.
            Console.WriteLine("Register {0}: returncode {1}, UserId {2}", phone, account.returncode, account.returncode == 0 ? account.result.UserId : 0);
            if (account.returncode != 0)
            {
                Console.WriteLine(account.message);
                return 1;
            }
            int userId = account.result.UserId;

            var profiles = new UserInfoBLL();
            int userInfoId = profiles.Save(new UserInfo { UserId = userId, RealName = "张三", Position = "猎头顾问", UserRole = (int)UserRoleType.Headhunter });
            var profile = profiles.GetModel(phone, "secret");
            Console.WriteLine("Profile {0}: {1}, {2}, user code {3}", userInfoId, profile.RealName, profile.Position, new UsersBLL().GetUser(userId).UserCode);

            var companies = new CompanyBLL();
            int companyId = companies.Add(new Company { CompanyName = "示例科技", UserId = userId, Phase = (int)CompanyPhase.A, Property = (int)CompanyProperty.Private });
            var company = companies.GetModel(companyId);
            Console.WriteLine("Company {0}: {1}, {2}, {3}", companyId, company.CompanyName, company.PropertyName, company.PhaseName);

            var jobs = new JobPositionBLL();
            bool saved = jobs.Save(new JobPosition { JobName = "销售总监", CompanyId = companyId, UserInfoId = userInfoId, Salary = 30000, Education = (int)EducationEnum.Master });
            Console.WriteLine("Job saved: {0}", saved);

            var found = jobs.SearchPosition(1, 10, "销售", null, null, null, 20000, 0);
            Console.WriteLine("Search for 销售 paying 20000 or more: {0} found", found.rowcount);
            foreach (var job in found.list)
                Console.WriteLine("  job {0}: {1} at {2}, salary {3}, published by {4}", job.JobId, job.JobName, job.CompanyName, job.Salary, job.UserPosition);
            // Only the items of the returned page are checked, not rowcount.
            return found.list.Any() ? 0 : 1;
        }
    }
}

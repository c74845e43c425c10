/*
 * Drives CompanyBLL against seeded city and industry rows. Add is expected to link the listed
 * industries and the owning user. GetModel fills in names for the industry ids, city, property and
 * phase. Update replaces the industry list, and Delete hides the company from both GetModel and
 * the name search.
 */
using System.Linq;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class CompanyTests
    {
        private readonly CompanyBLL bll = new CompanyBLL();

        [Fact]
        public void AddLinksIndustriesAndTheOwnerAndGetModelNamesThem()
        {
            int city = Data.Unique(), first = Data.Unique(), second = Data.Unique();
            Data.AddCity(city, "南京");
            Data.AddIndustry(first, "教育", 0, 1);
            Data.AddIndustry(second, "传媒", 0, 2);
            // A freshly registered user supplies the UserId; the profile for that user must
            // afterwards carry the new company's id and name.
            var user = new UsersBLL().Register(new Users { Phone = Data.Phone(), Password = "pw" }).result;
            // The fresh city id in the name keeps it distinct from companies left by earlier runs.
            string name = "丁公司" + city;
            int companyId = bll.Add(new Company { CompanyName = name, CityId = city, Industry = first + "," + second, UserId = user.UserId,
                Property = (int)CompanyProperty.Private, Phase = (int)CompanyPhase.A });

            var company = bll.GetModel(companyId);
            Assert.Equal(name, company.CompanyName);
            Assert.Equal(first + "," + second, company.Industry);
            // IndustryName holds the name for each id in Industry, joined with commas.
            Assert.Equal("教育,传媒", company.IndustryName);
            Assert.Equal("南京", company.CityName);
            Assert.Equal("私营/民营企业", company.PropertyName);
            Assert.Equal("A轮", company.PhaseName);
            var owner = new UsersBLL().GetUser(user.UserId);
            Assert.Equal(companyId, owner.CompanyId);
            Assert.Equal(name, owner.CompanyName);
        }

        [Fact]
        public void UpdateReplacesIndustriesAndDeleteHidesTheCompany()
        {
            int industry = Data.Unique();
            Data.AddIndustry(industry, "物流");
            string name = "戊公司" + industry;
            int companyId = bll.Add(new Company { CompanyName = name });
            // With no Industry set, IndustryName is empty rather than null.
            Assert.Equal("", bll.GetModel(companyId).IndustryName);

            var company = bll.GetModel(companyId);
            company.Industry = industry.ToString();
            company.Description = "仓储";
            bll.Update(company);
            company = bll.GetModel(companyId);
            Assert.Equal("物流", company.IndustryName);
            Assert.Equal("仓储", company.Description);
            // The name search matches part of a name: dropping the first character still finds
            // exactly this company.
            Assert.Equal(companyId, bll.GetCompanyWithName(name.Substring(1)).Single().CompanyId);

            bll.Delete(companyId);
            Assert.Null(bll.GetModel(companyId));
            Assert.Empty(bll.GetCompanyWithName(name));
        }
    }
}

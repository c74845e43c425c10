/*
 * Seeds city, industry and job type lookup rows under fresh ids through Data, then reads them back
 * through BaseDataBLL by id, by parent and type, and as ordered child lists.
 */
using System.Linq;
using Alnelia.ServerSide.BLL;
using Xunit;

namespace Alnelia.Tests
{
    public class BaseDataTests
    {
        private readonly BaseDataBLL bll = new BaseDataBLL();

        [Fact]
        public void CitiesAreFoundByIdAndByParentAndType()
        {
            int province = Data.Unique(), city = Data.Unique(), district = Data.Unique();
            Data.AddCity(province, "广东", 0, 1);
            Data.AddCity(city, "深圳", province, 2);
            Data.AddCity(district, "南山", province, 3);
            Assert.Equal("深圳", bll.GetCityName(city));
            // An unknown id gives an empty name, not null.
            Assert.Equal("", bll.GetCityName(-1));
            // The district has the same parent but type 3, so filtering on type 2 leaves only the
            // city.
            Assert.Equal(new[] { "深圳" }, bll.GetCityWithParentId(province, 2).Select(c => c.Name));
        }

        [Fact]
        public void IndustriesAndJobTypesAreListedByParentInOrder()
        {
            int parent = Data.Unique(), first = Data.Unique(), second = Data.Unique();
            Data.AddIndustry(first, "银行", parent, 2);
            Data.AddIndustry(second, "保险", parent, 1);
            // The second industry has OrderNo 1, so it is listed first although it was inserted
            // last.
            Assert.Equal(new[] { "保险", "银行" }, bll.GetIndustryList(parent).Select(i => i.IndustryName));
            // The names come back as 保险,银行 although the ids are passed first then second, so they
            // follow OrderNo rather than the input order. An empty id string gives an empty
            // result.
            Assert.Equal("保险,银行", bll.GetIndustryNames(first + "," + second));
            Assert.Equal("", bll.GetIndustryNames(""));

            Data.AddJobType(first, "前端", parent, 1);
            Assert.Equal(new[] { "前端" }, bll.GetJobTypeWithParentId(parent).Select(j => j.JobTypeName));
        }
    }
}

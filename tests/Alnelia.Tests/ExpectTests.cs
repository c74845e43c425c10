using Alnelia.ServerSide.BLL;
using Xunit;

namespace Alnelia.Tests
{
    public class ExpectTests
    {
        [Fact]
        public void LanguageNamesFollowTheEnumOrder()
        {
            Assert.Equal("粤语,法语", new ExpectBLL().GetExpectLanguageNames("3,1"));
        }
    }
}

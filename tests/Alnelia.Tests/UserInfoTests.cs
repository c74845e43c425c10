using System;
using System.Text.RegularExpressions;
using Alnelia.ServerSide.BLL;
using Xunit;

namespace Alnelia.Tests
{
    public class UserInfoTests
    {
        [Fact]
        public void UserCodeIsInitialsDayAndThreeDigits()
        {
            string code = new UserInfoBLL().BuildUserCode("张三丰");
            Assert.Matches(new Regex("^ZSF" + DateTime.Now.ToString("dd") + "[0-9]{3}$"), code);
        }
    }
}

/*
 * Checks that JPushRegisterBLL keeps one registration per user. A second Add for the same
 * UserInfoId returns the first id and replaces its RegisterId. GetList then shows a single row.
 */
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class PushRegisterTests
    {
        [Fact]
        public void ASecondRegistrationReplacesTheDeviceAndKeepsTheId()
        {
            var bll = new JPushRegisterBLL();
            int user = Data.Unique();
            int id = bll.Add(new JPushRegister { UserInfoId = user, RegisterId = "device-1" });
            // The user key comes from Data.Unique, so GetList for it is expected to return only
            // this test's row.
            Assert.Equal(id, bll.Add(new JPushRegister { UserInfoId = user, RegisterId = "device-2" }));
            Assert.Equal("device-2", bll.Get(id).RegisterId);
            var list = bll.GetList(user);
            Assert.Equal("device-2", Assert.Single(list).RegisterId);
        }
    }
}

/*
 * Tests registration through UsersBLL. A registered user can be read back and updated, and an
 * email given as the phone lands in Email, not Telephone. An empty phone, a null password or a
 * phone already used each give returncode 1, a fixed message and no result.
 */
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

namespace Alnelia.Tests
{
    public class AccountTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets its own UsersBLL.
        /// </summary>
        private readonly UsersBLL bll = new UsersBLL();

        [Fact]
        public void RegisterGivesTheNewUserWhichCanBeReadAndUpdated()
        {
            string phone = Data.Phone();
            var answer = bll.Register(new Users { Phone = phone, Password = "pw" });
            Assert.Equal(0, answer.returncode);
            Assert.Equal("", answer.message);
            var user = bll.GetUser(answer.result.UserId);
            Assert.Equal(phone, user.Phone);
            Assert.Equal(phone, user.Telephone);
            Assert.Equal("", user.Email);

            user.RealName = "赵六";
            bll.UserUpdate(user);
            Assert.Equal("赵六", bll.GetUser(user.UserId).RealName);
        }

        [Fact]
        public void AnEmailGivenAsThePhoneFillsEmail()
        {
            string email = "hr" + Data.Unique() + "@example.com";
            var user = bll.GetUser(bll.Register(new Users { Phone = email, Password = "pw" }).result.UserId);
            Assert.Equal(email, user.Email);
            Assert.True(string.IsNullOrEmpty(user.Telephone));
        }

        [Fact]
        public void RegisterRefusesAMissingPhoneOrPasswordAndATakenPhone()
        {
            string phone = Data.Phone();
            Assert.Equal(0, bll.Register(new Users { Phone = phone, Password = "pw" }).returncode);
            foreach (var refused in new[] {
                new { User = new Users { Phone = "", Password = "pw" }, Message = "手机号不能为空" },
                new { User = new Users { Phone = Data.Phone(), Password = null }, Message = "密码不能为空" },
                new { User = new Users { Phone = phone, Password = "other" }, Message = "手机号已存在" } })
            {
                var answer = bll.Register(refused.User);
                Assert.Equal(1, answer.returncode);
                Assert.Equal(refused.Message, answer.message);
                Assert.Null(answer.result);
            }
        }
    }
}

using System.Threading;
using Alnelia.ServerSide.BLL;
using Alnelia.ServerSide.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alnelia.Tests
{
    /// <summary>
    /// Rows the tests write through the BLL, each with numbers no other test uses.
    /// </summary>
    static class Data
    {
        private static int last = 1000;

        public static int Unique()
        {
            return Interlocked.Increment(ref last);
        }

        public static string Phone()
        {
            return "139" + Unique().ToString("00000000");
        }

        /// <summary>A registered user with a profile in the given role; returns the UserInfoId.</summary>
        public static int NewUserInfo(string realName, string englishName = null, int role = (int)UserRoleType.Headhunter)
        {
            var user = new Users { Phone = Phone(), Password = "secret", EnglishName = englishName };
            int userId = new UsersBLL().Register(user).result.UserId;
            if (englishName != null)
                new UsersBLL().UserUpdate(user);
            return new UserInfoBLL().Save(new UserInfo { UserId = userId, RealName = realName, UserRole = role });
        }
    }
}

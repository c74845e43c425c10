/*
 * Stores a user's industries by splitting a comma-separated id string and adding one UserIndustry
 * row per id.
 */
namespace Alnelia.ServerSide.BLL
{
    using System;
    using Model;

    public class UserIndustryBLL
    {
        readonly DAL.UserIndustry dal = new DAL.UserIndustry();

        public void SaveUserIndustry(int userInfoId, string industrys)
        {
            // Empty pieces are dropped, so "3,,5," adds rows for 3 and 5. A non-numeric piece
            // makes int.Parse throw, after the ids before it were already added.
            string[] ids = industrys.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string sub in ids)
            {
                UserIndustry model = new UserIndustry()
                {
                    UserInfoId = userInfoId,
                    IndustryId = int.Parse(sub),
                };
                dal.Add(model);
            }
        }
    }
}

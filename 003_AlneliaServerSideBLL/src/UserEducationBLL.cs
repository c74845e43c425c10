/*
 * Saves, deletes and lists one user's education entries through DAL.UserEducation. After every
 * save it renumbers all of that user's entries, so OrderNo follows how recently each entry ended.
 */
namespace Alnelia.ServerSide.BLL
{
    using System.Collections.Generic;
    using System.Linq;
    using Model;

    public class UserEducationBLL
    {
        readonly DAL.UserEducation dal = new DAL.UserEducation();

        public void Delete(int userEducationId)
        {
            dal.Delete(userEducationId);
        }

        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public List<UserEducation> GetUserEducationList(int userId)
        {
            return dal.GetUserEducationList(userId);
        }

        public int Save(UserEducation model)
        {
            int result = 0;
            // A nonzero id means the row exists, so it is updated and its own id is returned. Zero
            // means insert, and the id comes from dal.Add.
            if (model.UserEducationId != 0)
            {
                dal.Update(model);
                result = model.UserEducationId;
            }
            else
            {
                result = dal.Add(model);
            }
            // Renumbering runs after either branch and reloads the list, so the saved row gets its
            // place.
            UserEducationOrder(model.UserId);
            return result;
        }

        public void UserEducationOrder(int userId)
        {
            List<UserEducation> list = GetUserEducationList(userId);
            // Later EndTime comes first, and ties go to the later StartTime. For example, with two
            // rows sharing the latest end, the one that started later gets 1, the other gets 2,
            // and the earlier-ending row gets 3.
            list = list.OrderByDescending(m => m.EndTime).ThenByDescending(m => m.StartTime).ToList();   
            // OrderNo is 1-based and every row is updated, even if its number is unchanged. An
            // empty list writes nothing.
            for (int i = 0; i <= list.Count - 1; i++)
            {
                UserEducation userEducation = list[i];
                userEducation.OrderNo = i+1;
                dal.Update(userEducation);
            }
        }
    }
}

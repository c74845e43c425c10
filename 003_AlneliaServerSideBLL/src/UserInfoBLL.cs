/*
 * Holds the business logic for a user's role profile (UserInfo) and its link to the base Users
 * record. Save copies personal fields onto Users, then inserts or updates the UserInfo row matched
 * by user and role. SaveUserRole either creates a role row plus a starter work entry, or changes
 * the role of an existing row. GetModel and GetUserDetail load a UserInfo and attach industries
 * and job types. GetUserDetail also gathers expectations and the user's company and education
 * histories, all through the DAL instances held as fields.
 */
namespace Alnelia.ServerSide.BLL
{
    using System;
    using Model;
    using Alnelia.Framework;

    public class UserInfoBLL
    {
        private DAL.UserInfo dal = new DAL.UserInfo();
        private DAL.Users userdal = new DAL.Users();
        private DAL.UserIndustry userIndal = new DAL.UserIndustry();
        private DAL.UserJobType userJobdal = new DAL.UserJobType();

        private readonly DAL.ExpectCity expectCityDal = new DAL.ExpectCity();

        private readonly DAL.ExpectIndustry expIndDal = new DAL.ExpectIndustry();

        private readonly DAL.ExpectJobType expJobTypeDal = new DAL.ExpectJobType();

        private readonly DAL.ExpectSkill expSkillDal = new DAL.ExpectSkill();

        private readonly DAL.ExpectSalary expSalaryDal = new DAL.ExpectSalary();

        private readonly DAL.UserCompany ucDal = new DAL.UserCompany();

        private readonly DAL.UserEducation ueDal = new DAL.UserEducation();

        private readonly DAL.ExpectLanguage expLanDal = new DAL.ExpectLanguage();

        /// <summary>
        /// Used only to turn language ids into names in GetUserDetail.
        /// </summary>
        private readonly ExpectBLL expBll = new ExpectBLL();

        public int Save(UserInfo model)
        {
            // A zero UserId is rejected before anything is read or written.
            if (model.UserId == 0)
            {
                throw new Exception("UserId不存在");
            }
            return AspectF.Define.Return(() =>
            {  
                #region 
                Users user = userdal.GetModel(model.UserId);
                user.BirthDate = model.BirthDate;
                user.CardTemplate = model.CardTemplate;
                user.CompanyId = model.CompanyId;
                user.Email = model.Email;
                user.IDCardBack = model.IDCardBack;
                user.IDCardRightSite = model.IDCardRightSite;
                user.IdentityCard = model.IdentityCard;
                user.Position = model.Position;
                user.CompanyName = model.CompanyName;
                user.RealName = model.RealName; 
                user.ModifyTime = DateTime.Now;
                user.Status = 2;
                // A user code is generated only when none exists yet and a real name is now
                // present, so later saves keep the first code.
                if (string.IsNullOrEmpty(user.UserCode)&& !string.IsNullOrEmpty(user.RealName))
                {
                    user.UserCode = BuildUserCode(user.RealName);
                }
                userdal.Update(user);
                #endregion

                #region 用户角色表
                int userInfoId = 0;
                // The UserInfo row is matched by the pair of UserId and UserRole. On update, the
                // returned id is the caller's model.UserInfoId. On insert, it comes from dal.Add.
                if (dal.Exists(model.UserId, model.UserRole))
                {
                    model.ModifyTime = DateTime.Now;
                    dal.Update(model);
                    userInfoId = model.UserInfoId;
                }
                else
                {
                    model.CreateTime = DateTime.Now;
                    userInfoId = dal.Add(model);
                }
                return userInfoId;
                #endregion
            }, null,false);
        }

        public int SaveUserRole(UserInfo model)
        {
            if (model.UserId == 0)
            {
                throw new Exception("userId不存在");
            }
            // A UserInfoId of zero means create a new role, and a second row for the same UserId
            // and UserRole is refused with an exception.
            if (model.UserInfoId == 0)
            {
                if (dal.Exists(model.UserId, model.UserRole))
                {
                    throw new Exception("用户身份已存在");
                }
                // A fresh object is built, so only UserId, UserRole and CreateTime are stored;
                // other fields on the incoming model are ignored.
                UserInfo userInfo = new UserInfo();
                userInfo.UserId = model.UserId;
                userInfo.UserRole = model.UserRole;
                userInfo.CreateTime = DateTime.Now;
                int result = dal.Add(userInfo);
                // Each new role also gets one UserCompany entry with OrderNo 1, copied from the
                // Users record's company name and position. The method still returns the new
                // UserInfo id.
                Users user = userdal.GetModel(model.UserId);
                var userCompany = new UserCompany();
                userCompany.CompanyName =user.CompanyName;
                userCompany.Position = user.Position;
                userCompany.OrderNo = 1;
                userCompany.UserId = model.UserId;
                ucDal.Add(userCompany);
                return result;
            }
            // For an existing id, only UserRole and ModifyTime of the stored row change. A missing
            // row throws.
            UserInfo existing = dal.GetModel(model.UserInfoId);
            if (existing == null)
            {
                throw new Exception("该角色不存在");
            }
            existing.UserRole = model.UserRole;
            existing.ModifyTime = DateTime.Now;
            dal.Update(existing);
            return existing.UserInfoId;
        }

        public UserInfo GetModel(string phone, string password)
        {
            // The DAL matches on phone and password. No match returns null without loading
            // industries or job types.
            UserInfo userInfo = dal.GetModel(phone, password);
            if (userInfo == null)
                return null;
            userInfo.Industry = userIndal.GetUserIndustry(userInfo.UserInfoId);
            userInfo.JobType = userJobdal.GetUserJopType(userInfo.UserInfoId);
            return userInfo;
        }

        public UserInfo GetModel(int userInfoId)
        {
            UserInfo userInfo = dal.GetModelWithUserInfoId(userInfoId);
            if (userInfo == null)
                return null;
            userInfo.Industry = userIndal.GetUserIndustry(userInfo.UserInfoId);
            userInfo.JobType = userJobdal.GetUserJopType(userInfo.UserInfoId);
            return userInfo;
        }

        public UserDetail GetUserDetail(int userInfoId)
        {
            UserInfo userInfo = dal.GetModelWithUserInfoId(userInfoId);
            if (userInfo == null)
                return null;
            var result = new UserDetail();
            result.FillFromUserInfo(userInfo);
            result.Industry = userIndal.GetUserIndustry(result.UserInfoId);
            result.JobType = userJobdal.GetUserJopType(result.UserInfoId);

            string expectCityNames = string.Empty;
            // Each expectation DAL returns the ids and, through the out parameter, the matching
            // names; both are copied onto the result.
            result.ExpectCityIds = expectCityDal.GetExpectCitys(userInfoId,out expectCityNames);
            result.ExpectCityNames = expectCityNames;

            string expectIndustryNames = string.Empty;
            result.ExpectIndustryIds = expIndDal.GetExpectIndustrys(userInfoId,out expectIndustryNames);
            result.ExpectIndustryNames = expectIndustryNames;

            string expectJobTypeNames = string.Empty;
            result.ExpectJobTypeIds = expJobTypeDal.GetExpectJobTypes(userInfoId, out expectJobTypeNames);
            result.ExpectJobTypeNames = expectJobTypeNames;

            result.ExpectSalarys = expSalaryDal.GetExpectSalarys(userInfoId);

            result.ExpectSkills = expSkillDal.GetExpectSkills(userInfoId);

            // Languages come back as ids only, and ExpectBLL derives the names from those ids.
            result.ExpectLanguageIds = expLanDal.GetExpectLanguages(userInfoId);
            result.ExpectLanguageNames = expBll.GetExpectLanguageNames(result.ExpectLanguageIds);

            // Both histories are keyed by UserId, not UserInfoId, so every role of the same user
            // sees the same entries.
            result.UserCompanys = ucDal.GetUserCompanyList(userInfo.UserId);
            result.UserEducations = ueDal.GetUserEducationList(userInfo.UserId);
            return result;
        }

        /// <summary>
        /// 通用更新
        /// </summary>
        /// <param name="model"></param>
        public void Update(UserInfo model)
        {
            // Writes the caller's whole model, with only ModifyTime set here.
            model.ModifyTime = DateTime.Now;
            dal.Update(model);
        }

        public string BuildUserCode(string realName)
        {
            // The code is the spell code of the name, then the two-digit day of the month, then
            // the result of GenerateRandomNumber(3). For example, on the 7th, spell code X gives
            // X07 followed by that random part.
            string code = CommonUtil.GetSpellCode(realName);
            code  += DateTime.Now.ToString("dd");
            code += CommonUtil.GenerateRandomNumber(3);
            return code;
        }

        public BaseStandardModelItem<UserInfo> GetUserRelationList(int pageIndex, int pageSize, int status, string cityIds, string industryIds, string languageIds)
        {
            // Paging values and the string id filters pass straight to the DAL.
            return dal.GetUserRelationList(pageIndex, pageSize, status, cityIds, industryIds, languageIds);
        }
    }
}

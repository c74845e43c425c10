/*
 * Reads reference data for cities, industries and job types, each through its own DAL with no
 * extra logic. Two helpers turn ids into display names.
 */
using System;
using System.Collections.Generic;

namespace Alnelia.ServerSide.BLL
{
    public class BaseDataBLL
    {
        #region Sington
        private readonly DAL.City cityDal = new DAL.City();
        private readonly DAL.Education eduDal = new DAL.Education();
        private readonly DAL.Industry indDal = new DAL.Industry();
        private readonly DAL.JobType jobTypeDal = new DAL.JobType();
        #endregion Sington

        #region 城市
        /// <summary>
        /// 获取城市名称
        /// </summary>
        /// <param name="cityId"></param>
        /// <returns></returns>
        public string GetCityName(int cityId)
        {
            // An unknown cityId yields an empty string, not null.
            var model = cityDal.GetModel(cityId);
            if (model != null)
            {
                return model.Name;
            }
            return "";
        }

        /// <summary>
        /// 通过parentId,type获取城市列表
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<Model.City> GetCityWithParentId(int parentId, int type)
        {
            // parentId and type go to the DAL unchanged.
            return cityDal.GetCityWithParentIdAndType(parentId, type);
        }
        #endregion 城市

        #region 行业
        public List<Model.Industry> GetIndustryList(int parentId)
        {
            return indDal.GetIndustryWithParentId(parentId);
        }

        /// <summary>
        /// 获取行业集合
        /// </summary>
        /// <param name="industryIds">以逗号分割的字符串</param>
        /// <returns></returns>
        public string GetIndustryNames(string industryIds)
        {
            // industryIds is handed to the DAL as one comma-separated string, and the names come
            // back in the DAL's list order.
            var list = indDal.GetIndustryListWithIds(industryIds);
            string ret = string.Empty;
            foreach (var item in list)
            {
                // Appends "name," for each item, then trims the trailing comma. Industries IT and
                // Finance give "IT,Finance", and an empty list gives an empty string.
                ret += item.IndustryName + ",";
            }
            return ret.TrimEnd(',');
        }
        #endregion 行业

        #region 职位类别
        public List<Model.JobType> GetJobTypeWithParentId(int parentId)
        {
            return jobTypeDal.GetJobTypeWithParentId(parentId);
        }
        #endregion 职位类别
    }
}

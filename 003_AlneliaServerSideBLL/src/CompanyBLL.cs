/*
 * Writes and reads companies. Add and Update save the company, link the owning user to it, and
 * rebuild the company's industry rows from a comma-separated id list. GetModel fills a loaded
 * company with industry, city and enum display names. UsersBLL and BaseDataBLL are created on each
 * call rather than held as fields.
 */
using System;
using System.Collections.Generic;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    /// <summary>
    /// 公司
    /// </summary>
    public class CompanyBLL
    {
        #region Sington
        /// <summary>
        /// 公司Dal
        /// </summary>
        private readonly DAL.Company dal = new DAL.Company();
        /// <summary>
        /// 公司行业Dal
        /// </summary>
        private readonly DAL.CompanyIndustry idal = new DAL.CompanyIndustry();
        #endregion Sington
        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>公司标示</returns>
        public int Add(Model.Company model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    model.CreateTime = DateTime.Now;
                    // res is the new company id from dal.Add. It is used below both for the user's
                    // CompanyId and for the industry rows.
                    var res = dal.Add(model);

                    #region 更新用户所属公司Id
                    // A UserId of 0 skips linking, and an id with no matching user is skipped
                    // silently.
                    if (model.UserId != 0)
                    {
                        UsersBLL uBll = new UsersBLL();
                        var user = uBll.GetUser(model.UserId);
                        if (user != null)
                        {
                            user.CompanyId = res;
                            user.CompanyName = model.CompanyName;
                            uBll.UserUpdate(user);
                        }
                    }
                    #endregion 更新用户所属公司Id

                    #region 行业
                    if (!string.IsNullOrEmpty(model.Industry))
                    {
                        // Clears any industry rows for this id before re-adding, so the list is
                        // replaced rather than appended to. An empty Industry leaves existing rows
                        // untouched.
                        idal.DeleteWithCompanyId(res);
                        // Empty pieces are dropped, but every remaining piece must parse as an
                        // int. "3,,7" adds industries 3 and 7, while "3,x" throws FormatException
                        // from int.Parse after the delete has already run.
                        var industry = model.Industry.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        Model.CompanyIndustry companyIndustry;
                        foreach (var item in industry)
                        {
                            companyIndustry = new Model.CompanyIndustry();
                            companyIndustry.CompanyId = res;
                            companyIndustry.IndustryId = int.Parse(item);
                            idal.Add(companyIndustry);
                        }
                    }
                    #endregion 行业
                    return res;
                },
                isLog:true);
        }
        #endregion 增加

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">模型</param>
        public void Update(Model.Company model)
        {
            AspectF.Define
                .Do(() => 
                {
                    model.ModifyTime = DateTime.Now;
                    dal.Update(model);

                    #region 更新用户所属公司Id
                    // Links the user as in Add, but with the CompanyId already on the model
                    // instead of a freshly generated one.
                    if (model.UserId != 0)
                    {
                        UsersBLL uBll = new UsersBLL();
                        var user = uBll.GetUser(model.UserId);
                        if (user != null)
                        {
                            user.CompanyId = model.CompanyId;
                            user.CompanyName = model.CompanyName;
                            uBll.UserUpdate(user);
                        }
                    }
                    #endregion 更新用户所属公司Id

                    #region 行业
                    if (!string.IsNullOrEmpty(model.Industry))
                    {
                        // Works as in Add: an empty Industry keeps the company's current rows.
                        idal.DeleteWithCompanyId(model.CompanyId);
                        var industry = model.Industry.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        Model.CompanyIndustry companyIndustry ;
                        foreach (var item in industry)
                        {
                            companyIndustry = new Model.CompanyIndustry();
                            companyIndustry.CompanyId = model.CompanyId;
                            companyIndustry.IndustryId = int.Parse(item);
                            idal.Add(companyIndustry);
                        }
                    }
                    #endregion 行业
                });
        }
        #endregion 更新

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="companyId">标示</param>
        public void Delete(int companyId)
        {
            // Removes only the company row. Industry rows and users' CompanyId are not touched
            // here.
            AspectF.Define
                .Do(() => { dal.Delete(companyId); });
        }
        #endregion 删除

        #region Public function 
        #region 通过Id获取模型
        /// <summary>
        /// 通过Id获取模型
        /// </summary>
        /// <param name="companyId">标示</param>
        /// <returns>公司模型</returns>
        public Model.Company GetModel(int companyId)
        {
            return AspectF.Define
                .Return(() =>
                    {
                        // A missing company returns null before any enrichment work.
                        var model = dal.GetModel(companyId);
                        if (model == null)
                        {
                            return null;
                        }
                        //获取公司行业
                        BaseDataBLL dataBLL = new BaseDataBLL();
                        // Refills Industry from the industry table so that GetIndustryNames can
                        // turn that id string into names. An unknown CityId leaves CityName empty.
                        model.Industry = idal.GetIndustryStr(model.CompanyId);
                        model.IndustryName = dataBLL.GetIndustryNames(model.Industry);
                        model.CityName = dataBLL.GetCityName(model.CityId);
                        // Casts Property and Phase to their enums and maps each to its description
                        // via EnumHelper.
                        model.PropertyName = EnumHelper.GetEnumDescription((Model.CompanyProperty)model.Property);
                        model.PhaseName = EnumHelper.GetEnumDescription((Model.CompanyPhase)model.Phase);
                        return model;
                    });
        }
        #endregion 通过Id获取模型

        /// <summary>
        /// 名字筛选
        /// </summary>
        /// <param name="companyName"></param>
        /// <returns></returns>
        public List<Model.Company> GetCompanyWithName(string companyName)
        {
            return AspectF.Define.Return(() =>
                {
                    // Passes a fixed first argument of 5, together with the name, to the DAL
                    // search.
                    return dal.GetCompanyWithName(5, companyName);
                });
        }
        #endregion   Public function 
    }
}

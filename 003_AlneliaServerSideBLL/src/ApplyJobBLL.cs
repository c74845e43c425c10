/*
 * Runs each job-application operation on its DAL.ApplyJob inside AspectF.Define, and the insert
 * and model-update paths set a timestamp on the passed model before writing it.
 */
using System;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    /// <summary>
    /// 职位申请
    /// </summary>
    public class ApplyJobBLL
    {
        private readonly DAL.ApplyJob dal = new DAL.ApplyJob();

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(Model.ApplyJob model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    // CreateTime is set on the caller's own model, so the caller sees the stamp
                    // too. The int returned is whatever dal.Add yields.
                    model.CreateTime = DateTime.Now;
                    return dal.Add(model);
                });
        }

        /// <summary>
        /// 通过id删除
        /// </summary>
        /// <param name="applyJobId"></param>
        public void Delete(int applyJobId)
        {
            AspectF.Define.Do(() =>
                {
                    dal.Delete(applyJobId);
                });
        }


        #region 更新状态
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="model">模型</param>
        public void Delete(Model.ApplyJob model)
        {
            // Despite its Delete name, this overload stamps ModiyTime and saves the whole model
            // through dal.Update, so no row is removed.
            AspectF.Define.Do(() =>
            {
                model.ModiyTime = DateTime.Now;
                dal.Update(model);
            });
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="applyJobId">标示</param>
        /// <param name="status">状态</param>
        public void UpdateStatus(int applyJobId, int status) 
        {
            AspectF.Define
                .Do(() => 
                {
                    // This is a load, modify and save in which only Status changes and ModiyTime
                    // is not stamped. applyJobId must name an existing row, because the loaded
                    // model is used without a null check.
                    var model = dal.GetModel(applyJobId);
                    model.Status = status;
                    dal.Update(model);
                });
        }
        #endregion 更新状态
    }
}

/*
 * Adds and deletes appraisal rows through one DAL.Appraise instance, with each call wrapped in
 * AspectF.Define.
 */
using System;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class AppraiseBLL
    {
        #region Sington
        /// <summary>
        /// Appraise对象
        /// </summary>
        private readonly DAL.Appraise dal = new DAL.Appraise();
        #endregion Sington

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>评价标示</returns>
        public int Add(Model.Appraise model)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Stamps CreateTime on the caller's model before the insert. Add passes
                        // isLog: true, while Delete uses the default.
                        model.CreateTime = DateTime.Now;
                        return dal.Add(model);
                    },
                    isLog: true);

        }
        #endregion 增加

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="appraiseId"></param>
        public void Delete(int appraiseId)
        {
            // Removes by id only, with no existence check made here.
            AspectF.Define
                .Do(() => dal.Delete(appraiseId));
        }
        #endregion 删除
    }
}

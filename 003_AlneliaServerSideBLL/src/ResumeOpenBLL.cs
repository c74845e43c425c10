/*
 * Records and removes resume-open entries through one ResumeOpen DAL. Add stamps CreateTime before
 * inserting and returns the DAL's result. Delete passes the base info id, opener and opened ids
 * straight to DeleteWithResumeId.
 */
using System;
using Alnelia.ServerSide.Model;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class ResumeOpenBLL
    {
        private readonly Alnelia.ServerSide.DAL.ResumeOpen dal = new DAL.ResumeOpen();

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.ResumeOpen model)
        {
            return AspectF.Define.Return<int>(() => {
                model.CreateTime = DateTime.Now;
                return dal.Add(model);
            }, null, true, 300);
        }
        #endregion

        /// <summary>
        /// 更新是否公开简历
        /// </summary>
        public void Delete(int baseInfoId, int opener, int beOpen)
        {
            AspectF.Define.Do(() => {
                dal.DeleteWithResumeId(baseInfoId, opener, beOpen);
            }, null, false, 300);
        }
        
    }
}

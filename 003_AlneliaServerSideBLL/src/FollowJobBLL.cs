/*
 * Adds and removes job-follow records through one FollowJob DAL, running each call inside
 * AspectF.Define with the same trailing arguments. Add stamps CreateTime with the local clock
 * before inserting and returns the DAL's result.
 */
using Alnelia.Framework;
using Alnelia.ServerSide.Model;
using System;

namespace Alnelia.ServerSide.BLL
{
    /// <summary>
    /// 职位关注
    /// </summary>
    public class FollowJobBLL
    {
        private readonly Alnelia.ServerSide.DAL.FollowJob dal = new Alnelia.ServerSide.DAL.FollowJob();

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.FollowJob model)
        {
            return AspectF.Define.Return<int>(() => {
                model.CreateTime = DateTime.Now;
                return dal.Add(model);
            }, null, false, 300);
        }
        #endregion

        #region 删除一条数据
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int followJobId)
        {
            AspectF.Define.Do(() => {
                dal.Delete(followJobId);
            }, null, false, 300);
        }
        #endregion

        /// <summary>
        /// This Delete overload writes the given model back through dal.Update instead of removing
        /// a row, so whatever state the caller set on it is what gets persisted.
        /// </summary>
        public void Delete(Alnelia.ServerSide.Model.FollowJob model)
        {
            AspectF.Define.Do( () =>
            {
                dal.Update(model);
            }, null, false, 300);
        }
    }
}

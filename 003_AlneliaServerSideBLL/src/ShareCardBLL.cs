/*
 * Saves and loads share cards through one ShareCard DAL, each call inside AspectF.Define. Unlike
 * most Add methods in these files, Add sets no CreateTime, so any timestamp must come from the
 * caller or the DAL.
 */
using Alnelia.Framework;
using Alnelia.ServerSide.Common;
using Alnelia.ServerSide.Model;
using Alnelia.ServerSide.Model.DTO;

namespace Alnelia.ServerSide.BLL
{
    public class ShareCardBLL
    {
        private readonly Alnelia.ServerSide.DAL.ShareCard dal = new DAL.ShareCard();

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Model.ShareCard model)
        {
            return AspectF.Define.Return<int>(() => {
                return dal.Add(model);
            }, null, true, 300);
        }
        #endregion

        #region 根据id获取一条数据
        /// <summary>
        /// 根据id获取一条数据
        /// </summary>
        public Model.ShareCard GetModel(int shareId)
        {
            return AspectF.Define.Return<Model.ShareCard>(() => {
                return dal.GetModel(shareId);
            }, null, false, 300);
        }
        #endregion
    }
}

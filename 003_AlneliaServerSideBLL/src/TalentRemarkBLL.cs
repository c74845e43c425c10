/*
 * Adds, lists and updates talent remarks through one TalentRemark DAL. Add stamps CreateTime and
 * Update stamps ModifyTime with the local clock before writing, each inside AspectF.Define.
 * GetTalentRemarkList calls the DAL directly with the page values and the talent id.
 */
using System;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class TalentRemarkBLL
    { 
        private readonly Alnelia.ServerSide.DAL.TalentRemark dal = new DAL.TalentRemark();

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.TalentRemark model)
        {
            return AspectF.Define.Return<int>(() => {
                model.CreateTime = DateTime.Now;
                return dal.Add(model);
            }, null, false, 300);
        }
        #endregion


        public BaseStandardModelItem<Model.TalentRemark> GetTalentRemarkList(int pageIndex, int pageSize, int talentId)
        {
            return dal.GetTalentRemarkList(pageIndex, pageSize, talentId);
        }

        #region//更新一条记录
        public void Update(Alnelia.ServerSide.Model.TalentRemark model)
        {
            AspectF.Define.Do(() =>
            {
                model.ModifyTime = DateTime.Now;
                dal.Update(model);
            }, null, false, 300);
        }
        #endregion

    }
}

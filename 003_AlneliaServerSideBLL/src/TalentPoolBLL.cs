/*
 * Saves talent records together with their recommender details. Save converts a TalentDTO into a
 * TalentPool and inserts it when TalentPoolId is 0, or updates it otherwise. In both cases it adds
 * a RecommendTalent row built from the DTO's Recommend fields. GetModel and
 * GetPageListWithAdvisorId read talents back.
 */
using Alnelia.ServerSide.Model;
using System;
using Alnelia.Framework;
using Alnelia.ServerSide.Model.DTO;

namespace Alnelia.ServerSide.BLL
{
    public class TalentPoolBLL
    {
        private readonly Alnelia.ServerSide.DAL.TalentPool dal = new DAL.TalentPool();
        private readonly Alnelia.ServerSide.DAL.RecommendTalent recDal = new DAL.RecommendTalent();
        #region 增加，更新一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Save(TalentDTO dto)
        {
            return AspectF.Define.Return<int>(() =>
            {
                // EntityAssembleFromModel maps the DTO onto a TalentPool; its TalentPoolId decides
                // insert versus update.
                var model = dto.EntityAssembleFromModel<TalentDTO, TalentPool>(); 
                int talentPoolId = 0;
                if (model.TalentPoolId == 0)
                {
                    model.CreateTime = DateTime.Now;

                    talentPoolId = dal.Add(model);
                }
                else
                {
                    model.ModifyTime = DateTime.Now;
                    dal.update(model);
                    talentPoolId = model.TalentPoolId;

                    // On update, old recommender data for this talent is cleared through
                    // recDal.Delete before the new row below is added; on insert nothing is
                    // cleared.
                    recDal.Delete(talentPoolId);
                }
                RecommendTalent rc = new RecommendTalent();
                rc.TalentPoolId = talentPoolId;
                rc.Name = dto.RecommendName;
                rc.Position = dto.RecommendPosition;
                rc.Phone = dto.RecommendPhone;
                rc.City = dto.RecommendCity;
                rc.Company = dto.RecommendCompany;
                rc.Email = dto.RecommendEmail;
                rc.Gender = dto.RecommendGender;
                recDal.Add(rc);
                // Returns the new id from dal.Add, or the DTO's own TalentPoolId on update.
                return talentPoolId;
            }, null, false, 300);
        }

        #endregion

        #region 根据id获取一条数据
        /// <summary>
        /// 根据id获取一条数据
        /// </summary>
        public Model.TalentPool GetModel(int talentPoolId)
        {
            return AspectF.Define.Return<TalentPool>(() => {
                return dal.GetModel(talentPoolId);
            }, null, false, 300);
        }
        #endregion

        /// <summary>
        /// startTime and endTime default to null and are passed to dal.GetList as given, with the
        /// advisor id and paging values.
        /// </summary>
        public BaseStandardModelItem<TalentPool> GetPageListWithAdvisorId(int pageIndex, int pageSize, int advisorId, DateTime? startTime = null, DateTime? endTime = null)
        {
            return AspectF.Define.Return<BaseStandardModelItem<TalentPool>>(() =>
            {
                return this.dal.GetList(pageIndex, pageSize, advisorId, startTime, endTime);
            }, null, false, 300);
        }
    }
}

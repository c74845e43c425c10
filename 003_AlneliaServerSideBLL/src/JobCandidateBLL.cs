/*
 * Manages job candidate records keyed by a job and a talent through one JobCandidate DAL. Add
 * refuses a JobId/TalentId pair that already exists. Update and Authorize stamp ModifyTime before
 * writing, and the two paged reads hand pageIndex, pageSize and a job or user id straight to the
 * DAL. Every method except Authorize runs its body inside AspectF.Define.
 */
using System;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.BLL
{
    public class JobCandidateBLL
    {
        private readonly Alnelia.ServerSide.DAL.JobCandidate dal = new DAL.JobCandidate();

        #region 添加一条数据
        /// <summary>
        /// 添加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.JobCandidate model)
        {
            return AspectF.Define.Return<int>(() => {
                // A duplicate JobId/TalentId pair throws an Exception rather than returning an id.
                // This wrapper passes true as its third argument, where Update and the reads pass
                // false.
                if (! dal.Exists(model.JobId, model.TalentId))
                {
                    model.CreateTime = DateTime.Now;
                    return dal.Add(model);
                }
                else
                {
                    throw new Exception("该推荐已存在");
                }
            }, null, true, 300);
        }
        #endregion

        #region 更新一条数据
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(Model.JobCandidate model)
        {
            AspectF.Define.Do(() => {
                model.ModifyTime = DateTime.Now;
                dal.Update(model);
            }, null, false, 300);
        }
        #endregion

        #region 获取一条职位推荐
        public JobCandidate GetModel(int jobCandidateId)
        {
            return AspectF.Define.Return<JobCandidate>(() => {
                return dal.GetModel(jobCandidateId);
            }, null, false, 300);
        }
        #endregion

        /// <summary>
        /// 获取职位推荐信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public BaseStandardModelItem<JobCandidate> GetJobCandidateWithJobId( int pageIndex, int pageSize, int jobId)
        {
            return AspectF.Define.Return<BaseStandardModelItem<JobCandidate>>(() =>
            {
                return this.dal.GetJobCandidateWithJobId(pageIndex, pageSize, jobId);
            }, null, false, 300);
        }


        /// <summary>
        /// 获取职位推荐信息
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="userInfoId"></param>
        /// <returns></returns>
        public BaseStandardModelItem<JobCandidate> GetJobCandidateWithUserInfo(int pageIndex, int pageSize, int userInfoId)
        {
            return AspectF.Define.Return<BaseStandardModelItem<JobCandidate>>(() =>
            {
                return this.dal.GetJobCandidateWithUserInfoId(pageIndex, pageSize, userInfoId);
            }, null, false, 300);
        }

        /// <summary>
        /// Sets the candidate's Status to 2 and saves it with a fresh ModifyTime. An id of 0
        /// returns without touching the DAL, while an id with no stored row throws an Exception.
        /// </summary>
        public void Authorize(int jobCandidateId)
        {
            if (jobCandidateId == 0)
            {
                return;
            }
            JobCandidate model = this.dal.GetModel(jobCandidateId);
            if (model == null)
            {
                throw new Exception("信息不存在");
            }
            model.Status = 2;//释放授权
            model.ModifyTime = DateTime.Now;
            this.dal.Update(model);
        }
    }
}

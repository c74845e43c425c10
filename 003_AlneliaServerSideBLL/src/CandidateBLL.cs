/*
 * Manages candidate résumés. Base info has plain insert, update, delete and lookup. The
 * expectation, work, education and project sections are edited through methods that first load the
 * parent résumé by BaseInfoId, throw an Exception if it is absent, and refresh its ModifyTime via
 * Update before writing the section row. After work, education or project adds and updates, every
 * entry in that section is renumbered newest-first, while deletes skip renumbering. Résumé opens
 * are recorded and removed separately, and nearly every call runs inside AspectF.Define.
 */
using System;
using System.Linq;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.BLL
{
    /// <summary>
    /// 候选人
    /// </summary>
    public class CandidateBLL
    {
        #region Sington
        /// <summary>
        /// 候选人表DaL
        /// </summary>
        private readonly DAL.CandidateBaseInfo baseDal = new DAL.CandidateBaseInfo();
        /// <summary>
        /// 候选人期望表Dal
        /// </summary>
        private readonly DAL.Expectation exDal = new DAL.Expectation();
        /// <summary>
        /// 工作经验Dal
        /// </summary>
        private readonly DAL.WorkExperience wDal = new DAL.WorkExperience();
        /// <summary>
        /// 教育经历Dal
        /// </summary>
        private readonly DAL.EducationExperience expDal = new DAL.EducationExperience();
        /// <summary>
        /// 项目经验
        /// </summary>
        private readonly DAL.ProjectExperience peDal = new DAL.ProjectExperience();
        /// <summary>
        /// 打开简历
        /// </summary>
        private readonly DAL.ResumeOpen openDal = new DAL.ResumeOpen();

        #endregion Sington

        #region 候选人基本信息

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>候选人标示</returns>
        public int Add(Model.CandidateBaseInfo model)
        {
            // Stamps CreateTime on the caller's model and returns the id that baseDal.Add yields.
            return AspectF.Define
                .Return(() => 
                    {
                        model.CreateTime = DateTime.Now;
                        return baseDal.Add(model);
                    },
                    isLog: true);
        }
        #endregion 增加

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">模型</param>
        public void Update(Model.CandidateBaseInfo model)
        {
            AspectF.Define
                .Do(() => 
                    {
                        // Every section write below calls this method, so ModifyTime on the base
                        // row tracks edits made anywhere in the résumé.
                        model.ModifyTime = DateTime.Now;
                        baseDal.Update(model);
                    });
        }
        #endregion 更新

        #region 删除
        /// <summary>
        /// 候选人基本信息删除
        /// </summary>
        /// <param name="baseInfoId">候选人标示</param>
        public void Delete(int baseInfoId)
        {
            AspectF.Define
                .Do(() => 
                {
                    // Only the base row is deleted here. Expectation, experience and open records
                    // are not touched by this method.
                    baseDal.Delete(baseInfoId);
                });
        }
        #endregion 删除

        #region 通过Id获取模型
        /// <summary>
        /// 通过Id获取模型
        /// </summary>
        /// <param name="baseId">标示</param>
        /// <returns>候选人模型</returns>
        public Model.CandidateBaseInfo GetModel(int baseId)
        {
            return AspectF.Define
                .Return(() => 
                {
                    // Returns baseDal.GetModel's result as is. The section methods treat null as a
                    // missing résumé.
                    return baseDal.GetModel(baseId);
                });
        }
        #endregion 通过Id获取模型
        #endregion 候选人基本信息

        #region 期望
        /// <summary>
        /// 候选人期望表增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>期望表标示</returns>
        public int AddExpectation(Model.Expectation model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    // The existence check comes first, so a bad BaseInfoId throws before any row
                    // is written.
                    var baseModel = GetModel(model.BaseInfoId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    // Update stamps ModifyTime itself. The parent row is saved before the section
                    // row is written.
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    // Inserts without checking whether this candidate already has an expectation.
                    return exDal.Add(model);
                }, 
                isLog: true);
        }

        /// <summary>
        /// 候选人期望表更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateExpectation(Model.Expectation model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    var baseModel = GetModel(model.BaseInfoId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);
                    // Returns exDal.Update's bool unchanged.
                    return exDal.Update(model);
                }, 
                isLog: true);
        }

        /// <summary>
        /// 获取候选人期望
        /// </summary>
        /// <param name="baseId">标示</param>
        /// <returns>获取候选人期望模型</returns>
        public Model.Expectation GetExpectation(int baseId)
        {
            return AspectF.Define
                .Return(() => 
                {
                    // Looks up by the candidate's id, not by an expectation id.
                    return exDal.GetModelWithBaseInfoId(baseId);
                }, 
                isLog: true);
        }
        #endregion 期望

        #region 候选人工作经验

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>工作经验标示</returns>
        public int AddWorkExperience(Model.WorkExperience model)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Uses the same guard as AddExpectation: a missing résumé throws,
                        // otherwise its ModifyTime is refreshed first.
                        var baseModel = GetModel(model.BaseInfoId);
                        if (baseModel == null)
                        {
                            throw new Exception("该简历不存在");
                        }
                        baseModel.ModifyTime = DateTime.Now;
                        Update(baseModel);

                        // Inserts before renumbering so the new entry is included in the ordering.
                        // The returned id comes from Add and is not affected by the renumber.
                        int workExperienceId = wDal.Add(model);
                        WorkExperienceOrder(model.BaseInfoId);
                        return workExperienceId;
                    },
                    isLog: true);
        }
        #endregion 增加

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns></returns>
        public bool UpdateWorkExperience(Model.WorkExperience model)
        {
            return AspectF.Define
                .Return<bool>(() => 
                {
                    var baseModel = GetModel(model.BaseInfoId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    var res = wDal.Update(model);
                    // Renumbers after saving, because a changed StartTime or EndTime can move this
                    // entry. The result returned is Update's bool from before the renumber.
                    WorkExperienceOrder(model.BaseInfoId);
                    return res;
                },
                isLog: true);
        }
        #endregion 更新

        #region 工作经历排序
        /// <summary>
        /// 工作经历排序
        /// </summary>
        /// <param name="baseInfoId">候选人标示</param>
        private void WorkExperienceOrder(int baseInfoId)
        {
            // Fetches page 1 with a page size of 999, and only what that page returns is
            // renumbered.
            var list = wDal.GetWorkExperienceWithBaseInfoId(1, 999, baseInfoId);
            // Example: A ends latest and started earlier, B has the same end but started later,
            // and C ended earlier. The EndTime tie falls to StartTime, giving B=1, A=2, C=3.
            var ordered = list.list.OrderByDescending(p => p.EndTime).ThenByDescending(m => m.StartTime).ToList();
            // Numbers rows 1, 2, 3… latest end first, then latest start, saving each row separately.
            for (int i = 0; i <= list.list.Count - 1; i++)
            {
                // ordered and list.list hold the same entries, so the bound taken from
                // list.list.Count matches ordered.
                var item = ordered[i];
                item.Order = i + 1;
                // Each entry is saved even when its Order did not change, with one DAL update per
                // row.
                wDal.Update(item);
            }
        }
        #endregion 工作经历排序

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="baseId">候选人标示</param>
        /// <param name="workExperienceId">工作经验标示</param>
        public void DeleteWorkExperience(int baseId, int workExperienceId)
        {
            AspectF.Define
                .Do(() => 
                {
                    // The candidate id is used only for the existence check and the timestamp. The
                    // entry itself is removed by workExperienceId alone.
                    var baseModel = GetModel(baseId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    // No renumber follows, so removing entry 2 of 1, 2, 3 leaves Orders 1 and 3
                    // until the next add or update.
                    wDal.Delete(workExperienceId);
                },
                isLog: true);
        }
        #endregion 删除

        #region 基本信息
        /// <summary>
        /// 获取候选人工作经验
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">page大小</param>
        /// <param name="baseInfoId">候选人标示</param>
        /// <returns>获取候选人工作经验</returns>
        public Alnelia.Framework.BaseStandardModelItem<Model.WorkExperience> GetWorkExperience(
         int pageIndex,
         int pageSize,
         int baseInfoId)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Forwards the paging arguments unchanged, unlike the fixed 1 and 999 used
                        // for renumbering.
                        return wDal.GetWorkExperienceWithBaseInfoId(pageIndex, pageSize, baseInfoId);
                    },
                    isLog: true);
        }
        #endregion 基本信息

        #endregion 候选人工作经验

        #region 候选人教育经历
        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        public int AddEducationExperience(Model.EducationExperience model)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Uses the same guard and parent timestamp as the other section writes.
                        var baseModel = GetModel(model.BaseInfoId);
                        if (baseModel == null)
                        {
                            throw new Exception("该简历不存在");
                        }
                        baseModel.ModifyTime = DateTime.Now;
                        Update(baseModel);

                        // Inserts, then renumbers by EndDate and StartDate so the new entry takes
                        // its place. Returns the id from Add.
                        int educationExperienceId = expDal.Add(model);
                        EducationExperienceOrder(model.BaseInfoId);
                        return educationExperienceId;
                    },
                    isLog: true);

        }
        #endregion 增加

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateEducationExperience(Model.EducationExperience model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    var baseModel = GetModel(model.BaseInfoId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    var res = expDal.Update(model);
                    // Renumbers after the save, since edited dates can change this entry's
                    // position.
                    EducationExperienceOrder(model.BaseInfoId);
                    return res;
                },
                isLog: true);
        }
        #endregion 更新

        #region 教育经历排序
        /// <summary>
        /// 教育经历排序
        /// </summary>
        /// <param name="baseInfoId">候选人标示</param>
        private void EducationExperienceOrder(int baseInfoId)
        {
            // Follows the same scheme as WorkExperienceOrder, but on EndDate and StartDate with
            // the education DAL. Only the first page of up to 999 entries is renumbered.
            var list = expDal.GetEducationExperienceWithBaseInfoId(1, 999, baseInfoId);
            var ordered = list.list.OrderByDescending(p => p.EndDate).ThenByDescending(m => m.StartDate).ToList();
            for (int i = 0; i <= list.list.Count - 1; i++)
            {
                var item = ordered[i];
                item.Order = i + 1;
                // Makes one update per entry, writing the new Order back.
                expDal.Update(item);
            }
        }
        #endregion 教育经历排序

        #region 候选人基本信息
        /// <summary>
        /// 获取候选人教育经历
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">page大小</param>
        /// <param name="baseInfoId">候选人标示</param>
        /// <returns>候选人教育经历帮助类</returns>
        public Framework.BaseStandardModelItem<Model.EducationExperience> GetEducationExperience(
         int pageIndex,
         int pageSize,
         int baseInfoId)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Forwards the paging arguments to the DAL.
                        return expDal.GetEducationExperienceWithBaseInfoId(pageIndex, pageSize, baseInfoId);
                    }, 
                    isLog: true);
        }
        #endregion 候选人基本信息

        #region 删除
        /// <summary>
        /// 删除教育经历
        /// </summary>
        /// <param name="baseId">候选人标示</param>
        /// <param name="educationExperienceId">教育经历标示</param>
        public void DeleteEducationExperience(int baseId, int educationExperienceId)
        {
            AspectF.Define
                .Do(() => 
                {
                    var baseModel = GetModel(baseId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    // As with work entries, the remaining education entries keep their old Order
                    // numbers.
                    expDal.Delete(educationExperienceId);
                }, 
                isLog: true);
        }
        #endregion 删除
        #endregion 候选人教育经历

        #region 打开简历
        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        /// <returns>打开简历标示</returns>
        public int ResumeOpen(Model.ResumeOpen model)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Each open is a new row stamped with CreateTime, and the method returns
                        // the id from openDal.Add.
                        model.CreateTime = DateTime.Now;
                        return openDal.Add(model);
                    },
                    isLog: true);

        }
        #endregion 增加

        #region 关闭
        public void ResumeClose(Model.ResumeOpen model)
        {
            AspectF.Define
                .Do(() => 
                    {
                        // Removes by the model's BaseInfoIdId, Opener and BeOpen values rather
                        // than by record id, so the caller need not keep the id that ResumeOpen
                        // returned.
                        openDal.DeleteWithResumeId(model.BaseInfoIdId, model.Opener, model.BeOpen);
                    });

        }
        #endregion 关闭
        #endregion 打开简历

        #region 候选人项目经验

        #region 增加
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="model">模型</param>
        public int AddProjectExperience(Model.ProjectExperience model)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Uses the same parent guard and timestamp, after which the project entry
                        // is inserted and renumbered.
                        var baseModel = GetModel(model.BaseInfoId);
                        if (baseModel == null)
                        {
                            throw new Exception("该简历不存在");
                        }
                        baseModel.ModifyTime = DateTime.Now;
                        Update(baseModel);

                        var res = peDal.Add(model);
                        ProjectExperienceOrder(model.BaseInfoId);
                        return res;
                    },
                    isLog: true);
        }
        #endregion 增加

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool UpdateProjectExperience(Model.ProjectExperience model)
        {
            return AspectF.Define
                .Return(() => 
                {
                    var baseModel = GetModel(model.BaseInfoId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);

                    var res = peDal.Update(model);
                    // Renumbers after the save and returns peDal.Update's result.
                    ProjectExperienceOrder(model.BaseInfoId);
                    return res;
                },
                isLog: true);
        }
        #endregion 更新

        #region 项目经验排序
        /// <summary>
        /// 项目经验排序
        /// </summary>
        /// <param name="baseInfoId">候选人标示</param>
        private void ProjectExperienceOrder(int baseInfoId)
        {
            // Uses the same single page of up to 999 entries, ordered by EndTime and then
            // StartTime.
            var list = peDal.GetProjectExperienceWithBaseInfoId(1, 999, baseInfoId);
            var ordered = list.list.OrderByDescending(p => p.EndTime).ThenByDescending(m => m.StartTime).ToList();
            for (int i = 0; i <= list.list.Count - 1; i++)
            {
                var item = ordered[i];
                // Project entries store their position in OrderNo, not Order.
                item.OrderNo = i + 1;
                peDal.Update(item);
            }
        }
        #endregion 项目经验排序

        #region 删除
        /// <summary>
        /// 删除项目经验
        /// </summary>
        /// <param name="baseId">候选人标示</param>
        /// <param name="projectExperienceId">项目经验标示</param>
        public void DeleteProjectExperience(int baseId, int projectExperienceId)
        {
            AspectF.Define
                .Do(() => 
                {
                    var baseModel = GetModel(baseId);
                    if (baseModel == null)
                    {
                        throw new Exception("该简历不存在");
                    }
                    baseModel.ModifyTime = DateTime.Now;
                    Update(baseModel);
                    // Saves the parent first, then deletes the project entry. The remaining
                    // entries keep their OrderNo values.
                    peDal.Delete(projectExperienceId);
                }, 
                isLog: true);
        }
        #endregion 删除

        #region 项目经验
        /// <summary>
        /// 获取项目经验
        /// </summary>
        /// <param name="pageIndex">第几页</param>
        /// <param name="pageSize">page大小</param>
        /// <param name="baseInfoId">候选人标示</param>
        /// <returns>获取候选人项目经验</returns>
        public Alnelia.Framework.BaseStandardModelItem<Model.ProjectExperience> GetProjectExperience(
         int pageIndex,
         int pageSize,
         int baseInfoId)
        {
            return AspectF.Define
                .Return(() => 
                    {
                        // Passes the paging arguments through unchanged.
                        return peDal.GetProjectExperienceWithBaseInfoId(pageIndex, pageSize, baseInfoId);
                    }, 
                    isLog: true);
        }
        #endregion 项目经验

        #endregion 候选人项目经验

    }
}

/*
 * Stores, loads and searches job positions. Save inserts or updates a JobPosition depending on
 * whether dal.GetModel finds its JobId, then rewrites its job type links in JobTypeRelation; Add,
 * Update and SaveJobType do these steps separately. GetJobPosition enriches one job with an
 * education name, candidate counts and its job types. SearchPosition turns filter arguments into
 * an SQL condition string for dal.SearchPosition, cleaning id lists with ToIdList, and Recommend
 * calls it with a user's own industry, job types and city.
 */
using System;
using System.Linq;
using Alnelia.Framework;
using Alnelia.ServerSide.Model;

namespace Alnelia.ServerSide.BLL
{
    public class JobPositionBLL
    {
        /// <summary>
        /// dal, openDal, canDal and redal serve positions, headhunter openings, candidates and job
        /// type links respectively.
        /// </summary>
        private readonly Alnelia.ServerSide.DAL.JobPosition dal = new DAL.JobPosition();
        private readonly Alnelia.ServerSide.DAL.JobOpenHeadhunter openDal = new DAL.JobOpenHeadhunter();
        private readonly Alnelia.ServerSide.DAL.JobCandidate canDal = new DAL.JobCandidate();
        private readonly Alnelia.ServerSide.DAL.JobTypeRelation redal = new DAL.JobTypeRelation();
        private readonly Alnelia.ServerSide.DAL.ExpectCity expectCityDal = new DAL.ExpectCity();
        private readonly Alnelia.ServerSide.DAL.ExpectIndustry expIndDal = new DAL.ExpectIndustry();

        /// <summary>
        /// 职位保存
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public bool Save(JobPosition job)
        {
            return AspectF.Define.Return<bool>(() => {
                // A JobId with no stored row takes the insert branch; otherwise the job is updated
                // in place.
                var model = dal.GetModel(job.JobId);
                if (model == null)
                {
                    job.CreateTime = DateTime.Now;
                    job.AuditTime = DateTime.Now;
                    // New jobs start at Status 1, with CreateTime and AuditTime both set to now.
                    job.Status = 1;
                    int jobId = dal.Add(job);
                    #region 添加职位类型
                    //添加职位类型
                    if (!string.IsNullOrEmpty(job.JobType))
                    {
                        // The relations use the id returned by dal.Add, and the delete clears any
                        // links already stored under it. For example, JobType "2,5" adds two
                        // JobTypeRelation rows with JobTypeId 2 and 5.
                        redal.DeleteWithJobId(jobId);
                        string[] jobTypeIds = job.JobType.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string jobTypeId in jobTypeIds)
                        {
                            Alnelia.ServerSide.Model.JobTypeRelation jtr = new Model.JobTypeRelation();
                            jtr.JobId = jobId;
                            jtr.JobTypeId = int.Parse(jobTypeId);
                            redal.Add(jtr);
                        }
                    }
                    #endregion
                }
                else
                {
                    job.ModifyTime = DateTime.Now;
                    dal.Update(job);
                    // On every update, this job's JobOpenHeadhunter rows are removed through
                    // openDal, whether or not JobType changed.
                    openDal.DeleteWithJobId(job.JobId);
                    #region 添加职位类型
                    //添加职位类型
                    if (!string.IsNullOrEmpty(job.JobType))
                    {
                        // An empty JobType on update keeps the stored type links, since this
                        // delete only runs when there are ids to write.
                        redal.DeleteWithJobId(model.JobId);
                        string[] jobTypeIds = job.JobType.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string jobTypeId in jobTypeIds)
                        {
                            Alnelia.ServerSide.Model.JobTypeRelation jtr = new Model.JobTypeRelation();
                            jtr.JobId = model.JobId;
                            jtr.JobTypeId = int.Parse(jobTypeId);
                            redal.Add(jtr);
                        }
                    }
                    #endregion
                }
                return true;
            }, () => {
                return false;
            }, true, 300);
        }

        /// <summary>
        /// 获取职位信息不含投资机构，猎头信息
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public JobPosition Get(int jobId)
        {
            // Returns the dal.GetModel row directly, outside AspectF.Define and without the names
            // and counts GetJobPosition adds.
            return dal.GetModel(jobId);
        }

        /// <summary>
        /// 新增职位
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(JobPosition model)
        {
            // Add only sets Status 1 and CreateTime and inserts; it writes no job type links,
            // which SaveJobType handles.
            model.Status = 1;
            model.CreateTime = DateTime.Now;
            return dal.Add(model);
        }

        /// <summary>
        /// 修改职位
        /// </summary>
        /// <param name="model"></param>
        public void Update(JobPosition model)
        {
            model.ModifyTime = DateTime.Now;
            dal.Update(model);
        }

        /// <summary>
        /// 保存职位类型
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="jobType"></param>
        public void SaveJobType(int jobId, string jobType)
        {
            //添加职位类型
            if (!string.IsNullOrEmpty(jobType))
            {
                // Same delete-then-add rewrite as Save. A null or empty jobType leaves the stored
                // links alone, and a non-integer entry makes int.Parse throw after the delete has
                // run.
                redal.DeleteWithJobId(jobId);
                string[] jobTypeIds = jobType.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string jobTypeId in jobTypeIds)
                {
                    var model = new Model.JobTypeRelation();
                    model.JobId = jobId;
                    model.JobTypeId = int.Parse(jobTypeId);
                    redal.Add(model);
                }
            }
        }

        /// <summary>
        /// 获取职位信息，包含投资机构，猎头信息
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public JobPosition GetJobPosition(int jobId)
        {
            return AspectF.Define.Return<JobPosition>(() => {
                // GetJobInfo is used here instead of GetModel; a null result is returned at once,
                // before any enrichment.
                JobPosition job = this.dal.GetJobInfo(jobId);
                if (job == null)
                {
                    return job;
                }
                // The stored Education value is cast to EducationEnum and its description copied
                // into EducationName.
                job.EducationName = EnumHelper.GetEnumDescription((EducationEnum)job.Education);
                // Candidates are fetched as page 1 with size 9999 so they can be counted.
                // Recommend takes the DAL's rowcount, while Interview and Offer count Tag values
                // only among the rows returned, at most 9999.
                BaseStandardModelItem<JobCandidate> canList = this.canDal.GetJobCandidateWithJobId(1, 9999, job.JobId);
                if (canList != null)
                {
                    job.Recommend = canList.rowcount;
                    job.Interview = canList.list.Count(p => p.Tag == (int)JobCandidateTagEnum.Interview);
                    job.Offer = canList.list.Count(p => p.Tag == (int)JobCandidateTagEnum.Offer);
                }

                // JobType is replaced by the string redal.GetJopType builds from the relation
                // rows.
                job.JobType = redal.GetJopType(jobId);
                return job;
            }, null, true, 300);
        }

        public BaseStandardModelItem<JobPosition> GetJobPositionWithUser( int pageIndex, int pageSize, int userInfoId)
        {
            return AspectF.Define.Return<BaseStandardModelItem<JobPosition>>(() =>
            {
                return this.dal.GetJobPositionWithUser(pageIndex, pageSize, userInfoId);
            }, null, false, 300);
        } 

        /// <summary>
        /// Builds an SQL condition string and passes it to dal.SearchPosition. The id list
        /// arguments are reduced to integers by ToIdList, and jobName has each single quote doubled
        /// before it goes into a LIKE pattern. With no filter at all the condition stays empty.
        /// </summary>
        public BaseStandardModelItem<JobPosition> SearchPosition(int pageIndex, int pageSize, string  jobName, string  industry, string jobType, string  cityId, int priceLower, int priceUpper)
        {
            return AspectF.Define.Return<BaseStandardModelItem<JobPosition>>(() =>
            { 
                string condition = string.Empty;
                string join = string.Empty;
                jobType = ToIdList(jobType);
                cityId = ToIdList(cityId);
                industry = ToIdList(industry);

                // The inner join keeps only jobs with at least one matching JobTypeRelation row;
                // jobType "3,5" becomes jr.JobTypeId in (3,5).
                if (!string.IsNullOrEmpty(jobType))
                {
                    join += string.Format("inner join JobTypeRelation as jr with(nolock) on job.JobId = jr.JobId and jr.JobTypeId in ({0}) ", jobType);
                }

                if (!string.IsNullOrEmpty(cityId))
                {
                    // This left join does not drop rows by itself; the city filter comes from the
                    // job.CityId in (...) clause added below.
                    join += string.Format(" left join ExpectCity as ec with(nolock) on ec.RelationId = job.JobId and ec.CityId in ({0})", cityId);
                }
                if (!string.IsNullOrEmpty(industry))
                {
                    // The same list fills both {0} placeholders. The left join to ExpectIndustry
                    // removes no rows, while the inner join keeps only jobs whose company has a
                    // matching CompanyIndustry row.
                    join += string.Format(" left join ExpectIndustry as ei with(nolock) on ei.RelationId = job.JobId and ei.IndustryId in ({0})\r\n                                            inner join CompanyIndustry as ci with(nolock) on ci.CompanyId = job.CompanyId and ci.IndustryId in ({0})", industry);
                }
                string query = string.Empty;
                if (!string.IsNullOrEmpty(cityId))
                {
                    query += string.Format(" and job.CityId in ({0}) ", cityId);
                    
                }
                if (!string.IsNullOrEmpty(jobName))
                {
                    query += string.Format(" and job.JobName like '%{0}%' ", jobName.Replace("'", "''"));
                }

                // Zero means no bound. For example, 5000 and 0 gives Salary >= 5000, and 0 and
                // 9000 gives Salary <= 9000. 5000 and 9000 gives between 5000 and 9000, and 0 and
                // 0 adds nothing.
                if (priceLower != 0 || priceUpper != 0)
                {
                    if (priceUpper == 0)
                    {
                        query += string.Format(" and job.Salary >= {0} ", priceLower);
                    }
                    else if (priceLower == 0)
                    {
                        query += string.Format(" and job.Salary <= {0} ", priceUpper);
                    }
                    else
                    {
                        query += string.Format(" and job.Salary between {0} and {1} ", priceLower, priceUpper);
                    }

                }
                 
                if (!string.IsNullOrEmpty(join) || !string.IsNullOrEmpty(query))
                {
                    // Joins and filters go into a subquery that selects distinct JobIds of rows
                    // with IsDel = 0, so several matching relation rows do not repeat a job. The
                    // resulting string starts with " and ".
                    condition = string.Format(@" and job.JobId in ( select distinct job.JobId from JobPosition as job with(nolock) {0} where job.IsDel = 0 {1}) ", join, query);
                }
                return this.dal.SearchPosition(pageIndex, pageSize, condition);
            }, null, true, 300);
        }

        /// <summary>
        /// Splits on commas, trims each part, keeps only parts that parse as int and rejoins them
        /// with commas. For example, " 4, x,,7" becomes "4,7", and input with no valid id becomes
        /// an empty string, which turns that filter off. Null or empty input comes back unchanged,
        /// and id only receives TryParse's output.
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return ids;
            }
            int id;
            return string.Join(",", ids.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim())
                .Where(s => int.TryParse(s, out id))
                .ToArray());
        }

        /// <summary>
        /// 根据用户信息，查找推荐的职位
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="userInfoId"></param>
        /// <returns></returns>
        public BaseStandardModelItem<JobPosition> Recommend( int pageIndex, int pageSize, int userInfoId)
        {
            // A new UserInfoBLL is created on each call to load the user; an unknown userInfoId
            // yields an empty result object instead of a search.
            UserInfoBLL userBLL = new UserInfoBLL();
            UserInfo user = userBLL.GetModel(userInfoId);
            if (user == null)
            {
                return new BaseStandardModelItem<JobPosition>();
            }


            // No name or salary filter is applied, and a CityId of 0 is passed as an empty string
            // so no city filter is added.
            return SearchPosition(pageIndex, pageSize, null, user.Industry, user.JobType, user.CityId == 0 ? "" : user.CityId.ToString(), 0, 0);
        } 
    }
}

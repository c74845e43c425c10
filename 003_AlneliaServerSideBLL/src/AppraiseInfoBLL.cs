/*
 * Saves an appraisal, then splits its comma-separated tag lists into separate Appraise rows
 * through a second DAL. Favourable tags get Type 0 and bad-post tags get Type 1.
 */
using System;

namespace Alnelia.ServerSide.BLL
{
    public class AppraiseInfoBLL
    {
        #region Sington
        private readonly DAL.AppraiseInfo dal = new DAL.AppraiseInfo();
        private readonly DAL.Appraise adal = new DAL.Appraise();
        #endregion Sington


        #region 保存
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="model">模型</param>
        public void Save(Model.AppraiseInfo model) 
        {
            // The AppraiseInfo row is written first and no AspectF wrapper is used. Nothing here
            // undoes rows already written if a later tag insert throws.
            dal.Add(model);
            if (!string.IsNullOrEmpty(model.Favourable))
            {
                // Split(',') keeps empty pieces, so "good,,fast," yields four tags, two of them
                // empty strings, and each one is saved as its own row.
                var tags = model.Favourable.Split(',');
                Model.Appraise appraise;
                foreach (var item in tags)
                {
                    appraise = new Model.Appraise();
                    appraise.Appraiser = model.Appraiser;
                    appraise.Assessment = model.Assessment;
                    appraise.CreateTime = DateTime.Now;
                    appraise.Tag = item;
                    appraise.Type = 0;
                    appraise.IsDel = false;
                    adal.Add(appraise);
                }
            }

            if (!string.IsNullOrEmpty(model.Badpost))
            {
                var tags = model.Badpost.Split(',');
                Model.Appraise appraise;
                foreach (var item in tags)
                {
                    appraise = new Model.Appraise();
                    appraise.Appraiser = model.Appraiser;
                    appraise.Assessment = model.Assessment;
                    appraise.CreateTime = DateTime.Now;
                    appraise.Tag = item;
                    // This is the same loop as above, differing only in Type = 1 for bad-post
                    // tags.
                    appraise.Type = 1;
                    appraise.IsDel = false;
                    adal.Add(appraise);
                }
            }
        }
        #endregion 保存
    }
}

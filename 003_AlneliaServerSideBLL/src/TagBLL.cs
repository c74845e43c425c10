/*
 * Adds checked tags and saves tag changes through one Tag DAL. Add throws an Exception for an
 * empty TagName, and for a tag whose RelationId, Type and TagName already exist. Otherwise it
 * stamps CreateTime and inserts.
 */
using System;
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class TagBLL
    {
        private readonly Alnelia.ServerSide.DAL.Tag dal = new DAL.Tag();

        #region 增加一条數據

        public int Add(Model.Tag model)
        {
            return AspectF.Define.Return<int>(() =>
            {
                if (string.IsNullOrEmpty(model.TagName))
                {
                    throw new Exception("标签名称不能为空");
                }
                if (dal.Exists(model.RelationId, model.Type, model.TagName))
                {
                    throw new Exception("标签已经存在");
                }
                model.CreateTime = DateTime.Now;
                return dal.Add(model);
            }, null, false, 300);
        }

        /// <summary>
        /// Delete writes the model back with dal.Update rather than removing a row, so the caller's
        /// changes to it are what gets saved.
        /// </summary>
        public void Delete(Model.Tag model)
        {
            AspectF.Define.Do(() => {
                dal.Update(model);
            }, null, false, 300);
        }
        #endregion

        #region 获取一个分页数据

        public BaseStandardModelItem<Model.Tag> GetTagList(int pageIndex, int pageSize, int relationId, int type)
        {
            return dal.GetTagList(pageIndex, pageSize, relationId, type);
        }

        #endregion

    }
}

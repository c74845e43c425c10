/*
 * Keeps push registration ids per user through one JPushRegister DAL. Add looks up an existing row
 * by UserInfoId and either inserts the model or updates that row; Get and GetList read rows back.
 */
using System;
using System.Collections.Generic;
using Alnelia.ServerSide.Model;
using Alnelia.Framework; 
using Alnelia.ServerSide.Model.DTO;

namespace Alnelia.ServerSide.BLL
{
    public class JPushRegisterBLL
    {
        private readonly Alnelia.ServerSide.DAL.JPushRegister dal = new DAL.JPushRegister();

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Alnelia.ServerSide.Model.JPushRegister model)
        {
            return AspectF.Define.Return<int>(() => {
                // Add works as an upsert keyed on UserInfoId. When a row exists, only its
                // RegisterId is replaced and the existing JPushRegisterId is returned. The other
                // fields of the passed model and the stored CreateTime stay as they were.
                Alnelia.ServerSide.Model.JPushRegister pushModel = dal.GetModelWithUserInfoId(model.UserInfoId);
                if (pushModel == null)
                {
                    model.CreateTime = DateTime.Now;
                    return dal.Add(model);
                }
                else
                {
                    pushModel.RegisterId = model.RegisterId; 
                    dal.Update(pushModel);
                    return pushModel.JPushRegisterId;
                }
            }, null, false, 300);
        }
        #endregion

        public Alnelia.ServerSide.Model.JPushRegister Get(int jPushRegisterId)
        {
            return AspectF.Define.Return<Model.JPushRegister>(() => {
                return dal.GetModel(jPushRegisterId);
            }, null, false, 300);
        }

        /// <summary>
        /// 获取推送注册信息
        /// </summary>
        /// <param name="userInfoId"></param>
        /// <returns></returns>
        public List<JPushRegister> GetList(int userInfoId)
        {
            // Unlike Get and Add, this read is not run inside AspectF.Define.
            return dal.GetList(userInfoId);
        }

    }
}

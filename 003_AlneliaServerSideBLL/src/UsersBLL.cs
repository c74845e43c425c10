/*
 * Registers and maintains base user accounts. Register runs RegisterValidate, fills defaults and
 * contact fields, then inserts through DAL.Users. It reports the outcome in a BaseModel with
 * returncode 0 on success and 1 on any failure. GetUser and UserUpdate read and write single rows.
 */
namespace Alnelia.ServerSide.BLL
{
    using System;
    using Model;
    using Alnelia.Framework;

    public class UsersBLL
    {
        readonly DAL.Users dal = new DAL.Users();

        /// <summary>
        /// 注册验证
        /// </summary>
        /// <param name="model"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private bool RegisterValidate(Users model, out string message)
        {
            // Checks stop at the first failure, and message holds the reason. The phone lookup
            // runs last, so the DAL is queried only when both phone and password are present.
            message = string.Empty;
            if (model == null)
            {
                message = "对象为空";
                return false;
            }
            if (string.IsNullOrEmpty(model.Phone))
            {
                message = "手机号不能为空";
                return false;
            }
            if (string.IsNullOrEmpty(model.Password))
            {
                message = "密码不能为空";
                return false;
            }

            bool isExist = AspectF.Define.Return(() =>
            {
                return dal.Exists(model.Phone);
            });
            if (isExist)
            {
                message = "手机号已存在";
                return false;
            }
            return true;
        }

        public BaseModel<Users> Register(Users model)
        {
            string message;
            BaseModel<Users> result = new BaseModel<Users>();
            if (RegisterValidate(model, out message))
            {
                try
                {
                    model.UserId = AspectF.Define.Return(() =>
                    {
                        model.BuildAddModel();
                        if (model.Phone.IndexOf('@') > 0)
                        {
                            model.Email = model.Phone;
                        }
                        else
                        {
                            model.Telephone = model.Phone;
                        }
                        return dal.Add(model);
                    });
                    // On success, the returned model carries the UserId assigned by dal.Add.
                    result.returncode = 0;
                    result.message = string.Empty;
                    result.result = model;
                    return result;
                }
                catch (Exception ex)
                {
                    // Exceptions from the insert become returncode 1 with the exception message
                    // instead of propagating to the caller.
                    result.returncode = 1;
                    result.message = ex.Message;
                    result.result = null;
                    return result;
                }
            }
            else
            {
                // Validation failures never reach the DAL insert, and the result carries the
                // validation message.
                result.returncode = 1;
                result.message = message;
                return result;
            }
        }

        public Users GetUser(int userId)
        {
            return dal.GetModel(userId);
        }

        public void UserUpdate(Users model)
        {
            AspectF.Define.Do(() => 
            {
                // ModifyTime is refreshed on every update, and all other fields come from the
                // caller's model.
                model.ModifyTime = DateTime.Now;
                dal.Update(model);
            });
        }
    }
}

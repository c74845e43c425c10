/*
 * Stores a registration string for a user id; CreateTime is a non-nullable DateTime, so an unset
 * value reads as DateTime.MinValue, not null.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class JPushRegister
    {
        public int JPushRegisterId{get;set;}
        public string RegisterId{get;set;}
        public int UserInfoId{get;set;}
        public DateTime CreateTime{get;set;}
        public bool IsDel{get;set;}
    }
}

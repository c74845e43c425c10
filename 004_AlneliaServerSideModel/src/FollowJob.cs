/*
 * Records that a user id follows a job id, with a nullable creation time and a delete flag.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class FollowJob
    {
        public DateTime? CreateTime { get; set; }
        public int FollowJobId { get; set; }
        public bool IsDel { get; set; }
        public int JobId { get; set; }
        public int UserInfoId { get; set; }
    }
}

/*
 * Holds one application record that links a user id to a job id, with an integer Status and
 * nullable create and modify times.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class ApplyJob
    {
        public int ApplyJobId { get; set; }
        public DateTime? CreateTime { get; set; }
        public bool IsDel { get; set; }
        public int JobId { get; set; }
        public DateTime? ModiyTime { get; set; }
        public int Status { get; set; }
        public int UserInfoId { get; set; }
    }
}

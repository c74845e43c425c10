/*
 * Holds one work-history entry, keyed by ExperienceId and tied to a BaseInfoId, with optional
 * start and end times and an Order value; it has no logic.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class WorkExperience
    {
        public int ExperienceId { get; set; }

        public int BaseInfoId { get; set; }

        public string CompanyName { get; set; }

        public string Department { get; set; }

        public string Position { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public int Order { get; set; }

        public string Responsibility { get; set; }

        public bool IsDel { get; set; }
    }
}

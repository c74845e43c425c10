/*
 * Holds one education entry of a user, with nullable start and end times that read-only properties
 * turn into "yyyy-MM" text and a whole-month span.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class UserEducation
    {
        public int EducationId { get; set; }

        public string EducationName { get; set; }

        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Returns an empty string when EndTime is null; otherwise it gives year and month only, so
        /// 2019-07-15 becomes "2019-07".
        /// </summary>
        public string EndDate
        {
            get
            {
                if (EndTime != null)
                {
                    return EndTime.Value.ToString("yyyy-MM");
                }
                return "";
            }
        }

        public bool IsDel { get; set; }

        public string Major { get; set; }

        public int OrderNo { get; set; }

        public string SchoolName { get; set; }

        public DateTime? StartTime { get; set; }

        public string StartDate {
            get {
                if (StartTime != null)
                {
                    return StartTime.Value.ToString("yyyy-MM");
                }
                return "";
            }
        }

        public int UserEducationId { get; set; }

        public int UserId { get; set; }

        public int UserInfoId { get; set; }

        /// <summary>
        /// Plain settable strings; nothing in this class ties StartDatePost or EndDatePost to
        /// StartTime and EndTime.
        /// </summary>
        public string StartDatePost { get; set; }

        public string EndDatePost { get; set; }

        /// <summary>
        /// Counts calendar months and ignores days: start 2015-09, end 2019-06 gives (2019 - 2015)
        /// * 12 + 6 - 9 = 45. If either time is null it is 0, and an end before the start gives a
        /// negative count.
        /// </summary>
        public int Mounth {
            get {
                if (this.StartTime != null && this.EndTime != null)
                {
                    return (this.EndTime.Value.Year - this.StartTime.Value.Year) * 12
                        + this.EndTime.Value.Month - this.StartTime.Value.Month;
                }
                return 0;

            }
        }
    }
}

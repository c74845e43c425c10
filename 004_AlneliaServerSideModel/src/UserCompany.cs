/*
 * Holds one work-history entry for a user, with nullable start and end times and three read-only
 * properties derived from them: two year-month strings and a month count.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class UserCompany
    {
        public int	CityId	{get;set;}
        public string	CityName	{get;set;}
        public int	CompanyId	{get;set;}
        public string	CompanyName	{get;set;}
        public DateTime?	EndTime	{get;set;}
        public bool	IsDel	{get;set;}
        public int	OrderNo	{get;set;}
        public string	Position	{get;set;}
        public DateTime?	StartTime	{get;set;}
        public int	UserCompanyId	{get;set;}
        public int	UserId	{get;set;}
        public int	UserInfoId	{get;set;}
        /// <summary>
        /// These Post strings are settable and independent; the read-only StartDate and EndDate are
        /// computed only from StartTime and EndTime.
        /// </summary>
        public string StartDatePost { get; set; }
        public string EndDatePost { get; set; }
        public string StartDate { 
            get{
                if (StartTime != null)
                {
                    // Formats as a four-digit year and two-digit month, for example 2019-03, so
                    // the day and the time of day are dropped.
                    return StartTime.Value.ToString("yyyy-MM");
                }
                // Returns an empty string, not null, when no start time is set.
                return "";
                
            }
        }
        public string EndDate { 
            get{
                if (EndTime != null)
                {
                    return EndTime.Value.ToString("yyyy-MM");
                }
                return "";
                
            }
        }
        /// <summary>
        /// Counts calendar months from start to end and ignores days: a start of 2018-11 and an end
        /// of 2019-02 gives (2019-2018)*12 + 2 - 11 = 3. It returns 0 if either time is null, and a
        /// negative number if the end comes before the start.
        /// </summary>
        public int Mounth { 
            get{
                if (StartTime != null && EndTime != null)
                {
                    return (EndTime.Value.Year - StartTime.Value.Year) * 12 + EndTime.Value.Month - StartTime.Value.Month;

                }
                return 0;

            }
        }

    }
}

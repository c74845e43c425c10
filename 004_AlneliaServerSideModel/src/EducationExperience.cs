/*
 * Records one school entry for the profile with this BaseInfoId: a major, an integer education
 * level, optional start and end dates, and a sort order.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class EducationExperience
    {
        public int ExperienceId{get;set;}
        public int BaseInfoId{get;set;}
        public string SchoolName{get;set;}
        public string Major{get;set;}
        public int Education{get;set;}
        public DateTime? StartDate{get;set;}
        public DateTime? EndDate{get;set;}
        public int Order{get;set;}
        public bool IsDel{get;set;}
    }
}

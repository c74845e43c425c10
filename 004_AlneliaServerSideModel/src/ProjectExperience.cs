/*
 * Records one project for the profile with this BaseInfoId: company, project name and position,
 * descriptive text about responsibility and performance, optional start and end times, and a sort
 * order.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class ProjectExperience
    {
        public int BaseInfoId{get;set;}
        public string CompanyName{get;set;}
        public string Description{get;set;}
        public DateTime? EndTime{get;set;}
        public bool IsDel{get;set;}
        public int OrderNo{get;set;}
        public string Performance{get;set;}
        public string Position{get;set;}
        public int ProjectId{get;set;}
        public string ProjectName{get;set;}
        public string Responsibility{get;set;}
        public DateTime? StartTime{get;set;}
    }
}

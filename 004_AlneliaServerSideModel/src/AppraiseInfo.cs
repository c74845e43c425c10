/*
 * Carries an appraisal between two user ids, with yes/no answers and free-text favourable and bad
 * remarks.
 */
using System;

namespace Alnelia.ServerSide.Model
{
    public class AppraiseInfo
    {
        public int AppraiseInfoId{get;set;}
        public int Appraiser{get;set;}
        public int Assessment{get;set;}
        /// <summary>
        /// NextTime and NextTimePost are separate properties, and setting one does not update the
        /// other.
        /// </summary>
        public DateTime? NextTime{get;set;}
        public string NextTimePost { get; set; }
        public bool IsCommunicate{get;set;}
        public bool IsCooperate{get;set;}
        public bool IsDel{get;set;}
        public string Favourable{get;set;}
        public string Badpost { get; set; }
    }
}

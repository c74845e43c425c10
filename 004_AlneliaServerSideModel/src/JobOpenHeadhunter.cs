/*
 * Links one job position id to an OpenId, with a delete flag.
 */
namespace Alnelia.ServerSide.Model
{
    public class JobOpenHeadhunter
    {
        public int OpenId{get;set;}
        public int JobPositionId{get;set;}
        public bool IsDel{get;set;}
    }
}

/*
 * Holds three integer ids that pair a UserInfoId with a JobTypeId.
 */
namespace Alnelia.ServerSide.Model
{
    public class UserJobType
    { 
        public int JobTypeId { get; set; }

        public int UserInfoId { get; set; }

        public int UserJobTypeId { get; set; }
    }
}

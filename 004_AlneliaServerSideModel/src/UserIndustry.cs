/*
 * Holds three integer ids that pair a UserInfoId with an IndustryId.
 */
namespace Alnelia.ServerSide.Model
{
    public class UserIndustry
    {
        public int IndustryId { get; set; }

        public int UserIndustryId { get; set; }

        public int UserInfoId { get; set; }
    }
}

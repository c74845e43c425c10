/*
 * Declares JobOpenHeadhunterBLL as an empty class with no fields or methods.
 */
using Alnelia.Framework;

namespace Alnelia.ServerSide.BLL
{
    public class JobOpenHeadhunterBLL
    {
    }
}

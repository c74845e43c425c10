/*
 * Stores one salary as an int, together with a RelationId and an OrderNo.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectSalary
    {
        public int ExpectSalaryId{get;set;}
        public bool IsDel{get;set;}
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
        public int Salary{get;set;}
    }
}

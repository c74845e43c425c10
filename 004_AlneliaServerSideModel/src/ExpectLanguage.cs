/*
 * Pairs a language id with a RelationId and an OrderNo; unlike ExpectCity or ExpectIndustry, it
 * carries no name field.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectLanguage
    {
        public int ExpectLanguageId{get;set;}
        public bool IsDel{get;set;}
        public int LanguageId{get;set;}
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
    }
}

/*
 * Pairs a city id and name with a RelationId and an OrderNo, one instance per expected city.
 */
namespace Alnelia.ServerSide.Model
{
    public class ExpectCity
    {
        public int CityId{get;set;}
        public string CityName { get; set; }
        public int ExpectCityId{get;set;}
        public bool IsDel{get;set;}
        public int OrderNo{get;set;}
        public int RelationId{get;set;}
    }
}

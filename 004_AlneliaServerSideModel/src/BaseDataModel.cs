/*
 * Forms a tree of id-name nodes; Child stays null until assigned, so a leaf may hold null instead
 * of an empty list.
 */
using System.Collections.Generic;

namespace Alnelia.ServerSide.Model
{
    public class BaseDataModel
    {
        public List<BaseDataModel> Child{get;set;}
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Maps one row of the Appraise table through LINQ to SQL attributes, recording appraiser and
 * assessed ids, a type, tag, score, timestamps and a delete flag.
 */
using System;
using System.Data.Linq.Mapping;
namespace Alnelia.ServerSide.Model
{
    [Table(Name = "Appraise")]
    public class Appraise
    {
        /// <summary>
        /// The database assigns this key on insert, so a new instance keeps 0 here until the change
        /// is submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int	AppraiseId	{get;set;}
        [Column(Name = "Appraiser")]
        public int	Appraiser	{get;set;}
        [Column(Name = "Assessment")]
        public int	Assessment	{get;set;}
        [Column(Name = "Type")]
        public int	Type{get;set;}
        [Column(Name = "Tag")]
        public string Tag { get; set; }
        [Column(Name = "Score")]
        public int	Score	{get;set;}
        [Column(Name = "CreateTime")]
        public DateTime?	CreateTime	{get;set;}
        [Column(Name = "ModifyTime")]
        public DateTime?	ModifyTime	{get;set;}
        [Column(Name = "IsDel")]
        public bool	IsDel	{get;set;}
        
    }
}

namespace Alnelia.ServerSide.DAL
{
    /// <summary>
    /// Data access for the Education lookup table. Education names are given by EducationEnum, and
    /// the table is read only inside the job queries' joins, so nothing is called here.
    /// </summary>
    public class Education
    {
    }
}

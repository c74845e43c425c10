namespace Alnelia.ServerSide.Model
{
    /// <summary>
    /// The stage a candidate has reached for a job, stored in JobCandidate.Tag; 0 is untreated.
    /// </summary>
    public enum JobCandidateTagEnum
    {
        Interview = 1,
        Offer = 2
    }
}

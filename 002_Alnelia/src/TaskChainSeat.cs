/// <summary>
/// 任务链位置
/// </summary>
public enum TaskChainSeat
{
    /// <summary>
    /// 任务链之前
    /// </summary>
    Before,
    /// <summary>
    /// 任务链之后
    /// </summary>
    After,
}

namespace SOLRITRA.Utils.Enums
{
    /// <summary>
    /// 统计类型
    /// </summary>
    public enum StaffQueryType
    {
        /// <summary>
        /// 员工账单统计
        /// </summary>
        Bills = 0,
        /// <summary>
        /// 员工统计
        /// </summary>
        Summary = 1
    }
}

namespace Tools
{
    /// <summary>
    /// layer.msg 图标样式
    /// </summary>
    public enum Icon
    {
        Success = 1,
        Error = 2
    }
}

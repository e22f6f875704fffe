namespace ByteDance.Union
{
    /// <summary>
    /// 广告方向
    /// </summary>
    public enum AdOrientation
    {
        Vertical,
        Horizontal
    }
}

/*
 * Gets the dislike choice, as a position and a value, or a cancel.
 */
namespace ByteDance.Union
{
    /// <summary>
    /// 关闭原因的反馈监听
    /// </summary>
    public interface IDislikeInteractionListener
    {
        void OnSelected(int position, string value);

        void OnCancel();
    }
}

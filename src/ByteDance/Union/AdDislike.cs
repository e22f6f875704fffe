/*
 * Wraps an Android ad object held as an AndroidJavaObject and forwards two calls to it by Java
 * method name: showing the dislike dialog, and registering a listener, which is first wrapped in a
 * DislikeInteractionCallback before being handed over.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 关闭原因的反馈监听
    /// </summary>
    public sealed class AdDislike
    {
        private readonly AndroidJavaObject ad;

        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        /// <summary>
        /// 展示关闭原因（注意弹窗和插屏广告使用）
        /// </summary>
        public void ShowDislikeDialog()
        {
            this.ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// 设置关闭原因监听器（注意弹窗和插屏广告使用）
        /// </summary>
        /// <param name="listener">将该对象传递给广告，通过回调监听关闭原因</param>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            var l = new DislikeInteractionCallback(listener);
            this.ad.Call("setDislikeInteractionCallback", l);
        }
    }
}

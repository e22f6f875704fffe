/*
 * AndroidJavaProxy implements the named Java callback interface, and each call from Java is passed
 * on to the listener given at construction.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// Java端回调的代理，转给监听器
    /// </summary>
    internal sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        private readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
            : base("com.bytedance.sdk.openadsdk.TTAdDislike$DislikeInteractionCallback")
        {
            this.listener = listener;
        }

        /// <summary>
        /// AndroidJavaProxy dispatches Java calls by method name, so these lowercase names must
        /// match the Java interface's methods exactly.
        /// </summary>
        public void onSelected(int position, string value)
        {
            this.listener.OnSelected(position, value);
        }

        public void onCancel()
        {
            this.listener.OnCancel();
        }
    }
}

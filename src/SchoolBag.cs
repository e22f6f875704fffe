using UnityEngine;
/// <summary>
/// 书包 使用物体：找到仓库钥匙1之后就自动出现
/// </summary>
public class SchoolBag : MonoBehaviour
{
    public void Action()
    {
        // Only the image is hidden. The object and its other components stay active.
        GetComponent<UnityEngine.UI.Image>().enabled = false;
    }
}

/// <summary>
/// 关卡类型：Cut 单画面，Wheel 可左右移动背景
/// </summary>
public enum LevelType
{
    Cut,
    Wheel
}

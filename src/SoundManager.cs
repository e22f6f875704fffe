/*
 * Plays sounds from one clip array indexed by the numeric value of SoundType, with music on one
 * source and effects on another.
 */
using UnityEngine;

/// <summary>
/// 声音类型（clips按此顺序）
/// </summary>
public enum SoundType
{
    bgm, GameCompelter, GameOver, playButton, CloseWindows, ZaZhi, Fire, MuTong, MiFeng, DragPassword, PasswordWrn,
    JuanZi, Ji, ChangRain, CutTree, SaoZhou, SaoZhouKuCao, Change, LstShake, Shake, LastBgm
}

/// <summary>
/// 声音管理器
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public AudioSource bgmSource;       //背景音乐
    public AudioSource effectSource;    //音效
    public AudioClip[] clips;           //按SoundType顺序的声音

    public void PlayBgm(SoundType type, bool loop)
    {
        // The array must follow the enum order; LastBgm, the twenty-first value, needs index 20.
        // This replaces any music that is playing.
        bgmSource.clip = clips[(int)type];
        bgmSource.loop = loop;
        bgmSource.Play();
    }

    public void PlayEffect(SoundType type)
    {
        // PlayOneShot lets effects overlap without stopping one another.
        effectSource.PlayOneShot(clips[(int)type]);
    }
}

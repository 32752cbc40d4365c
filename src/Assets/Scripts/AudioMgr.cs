/*
 * Loads audio clips from Resources under "Audios/" and gives each one its own AudioSource
 * component on this GameObject, so that every sound can be started or stopped by enum type or by
 * food number. LoadAudioBegin runs first: it starts the timer coroutine and loads the four long
 * tracks. LoadAllAudios then loads the short effects and the two food sets. The play methods only
 * act when the matching flag is 1: m_Music for the in-game track and one-shot playback, m_Loud for
 * effects, extension tracks and looping constant tracks. A key missing from a map makes any play
 * or stop call do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

//音乐数据管理器
public class AudioMgr : MonoBehaviour {

    /// <summary>
    /// Having a key here marks a type as loaded, and LoadAudioByName and PreLoadAudioByName use
    /// that to skip a second load.
    /// </summary>
    [HideInInspector]//所有音乐剪辑
    public Dictionary<MusicType,AudioClip> m_AllClipMap=new Dictionary<MusicType, AudioClip>();

    /// <summary>
    /// LoadAudioByName fills this with one AudioSource per MusicType, each added to this GameObject
    /// with its clip already assigned.
    /// </summary>
    [HideInInspector]//永久状态的音乐
    public Dictionary<MusicType, AudioSource> m_ConstSourceMap= new Dictionary<MusicType, AudioSource>();

    /// <summary>
    /// Keys run from 10000 to 10025 and are filled by LoadFoodNormalAudio.
    /// </summary>
    [HideInInspector]//食物正常状态的音乐
    public Dictionary<int, AudioSource> m_foodNormalSourceMap = new Dictionary<int, AudioSource>();//加载进场景

    [HideInInspector]//食物吃掉状态的音乐
    public Dictionary<int, AudioSource> m_foodEatSourceMap = new Dictionary<int, AudioSource>();//加载进场景

    /// <summary>
    /// The value in the in-use map is the number of seconds left. DynamicEffectTime counts it down
    /// and moves the source back to the idle list when it reaches zero.
    /// </summary>
    List<AudioSource> m_DyReSourceList = new List<AudioSource>();//空闲动态音效
    Dictionary<AudioSource,float> m_DyUsingSourceMap = new Dictionary<AudioSource,float>();//使用中动态音效

    string m_AudioPath = "Audios/";//音效资源路径
    /// <summary>
    /// Used both as the coroutine's tick interval and as the amount taken off each remaining time
    /// per tick.
    /// </summary>
    private float fCorouTime = 0.1f;

    /// <summary>
    /// 1 means on. It gates the in-game track and PlayConstMusicOnce, but not the MainTitle stop
    /// and revert methods.
    /// </summary>
    [HideInInspector]//是否打开音乐
    public int m_Music = 1;//平台音乐

    /// <summary>
    /// 1 means on. It gates effects, the extension tracks and PlayConstMusicLoop.
    /// </summary>
    [HideInInspector]//是否打开音效
    public int m_Loud = 1;//特殊音乐

    //播放永久性音乐循环
    public void PlayConstMusicLoop(MusicType EnumType)
    {
        // Looping constant music is gated by the effects flag, not by m_Music.
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(EnumType))
            {
                m_ConstSourceMap[EnumType].loop = true;
                m_ConstSourceMap[EnumType].Play();
            }
        }
      
    }

    //停播永久性音乐循环
    public void StopConstMusic(MusicType EnumType)
    {
        if (m_ConstSourceMap.ContainsKey(EnumType))
        {
            m_ConstSourceMap[EnumType].loop = false;
            m_ConstSourceMap[EnumType].Stop();
        }
    }

    //打破当前永久性音乐
    public bool DesctionAudio(MusicType EnumType)
    {
        //播放当前音乐是否停止播放--检测
        if (m_ConstSourceMap.ContainsKey(EnumType))
        {
            // Returns true only when the type has a source and that source has finished or was
            // never started. An unknown type returns false, the same as a playing one.
            if (m_ConstSourceMap[EnumType].isPlaying)
            {
                return false;
            }
            else
            {
                return true;
            }
        }else
        { 
            return false; 
        }
    }

    //加载全部音乐片段
    public void LoadAllAudios()
    {
        //1-短暂的音乐
        LoadAudioByName(MusicType.Click);
        // Types already loaded by LoadAudioBegin or an earlier call return early, so calling this
        // method again adds no duplicate AudioSources for these types.
        LoadAudioByName(MusicType.CountDown);
        LoadAudioByName(MusicType.Win);
        LoadAudioByName(MusicType.Fail);
        LoadAudioByName(MusicType.Over);
        LoadAudioByName(MusicType.Clip0);
        LoadAudioByName(MusicType.Clip1);
        LoadAudioByName(MusicType.Chew);
        LoadAudioByName(MusicType.Combo);
        LoadAudioByName(MusicType.Unlock);
        LoadAudioByName(MusicType.Splash);
        LoadAudioByName(MusicType.Hot);
        LoadAudioByName(MusicType.Mush);
        LoadAudioByName(MusicType.Hit);
        LoadAudioByName(MusicType.Spark);
        LoadAudioByName(MusicType.Burpe);
        LoadAudioByName(MusicType.Serving);

        //4-加载食物正常状态的音效
        LoadFoodNormalAudio();
        //5-加载食物吃掉状态的音效
        LoadFoodEatAudio();
    }

    //开始预加载
    public void LoadAudioBegin()
    {
        //动态开启检测
        StartCoroutine("DynamicEffectTime");

        //2-重要的常驻音乐
        LoadAudioByName(MusicType.MainTitle);
        // These tracks are loaded before CanvasMgr.StartLoadAudio calls RevertConstCurrentMusic;
        // without them, the MainTitle lookup there would find no source.
        LoadAudioByName(MusicType.InGame);
        LoadAudioByName(MusicType.Extend0);
        LoadAudioByName(MusicType.Extend1);
    }

    //动态音效检测协程
    IEnumerator DynamicEffectTime()
    {
        while (true)
        {
            // Worked example with a 0.1 s tick: a stored value of 0.25 becomes 0.15, then 0.05,
            // then -0.05. On that third tick the source moves to the idle list.
            for (int i = 0; i < m_DyUsingSourceMap.Count;i++)
            {
                float remainTime = m_DyUsingSourceMap.ElementAt(i).Value - this.fCorouTime;//每 x 秒检测一次使用中的动态音乐是否已经销毁
                AudioSource _audioSrc = m_DyUsingSourceMap.ElementAt(i).Key;

                if (remainTime <= 0)
                {
                    m_DyReSourceList.Add(_audioSrc);//重新加入空闲列表中
                    m_DyUsingSourceMap.Remove(_audioSrc);//在使用中列表中删掉该对象
                }else
                { 
                    m_DyUsingSourceMap[_audioSrc] = remainTime; 
                }
            }
            // The wait matches the amount subtracted above, so each stored value behaves as
            // seconds.
            yield return new WaitForSeconds(this.fCorouTime);//每 x 秒检测一次使用中的动态音乐是否已经销毁
        }
    }

    //停掉当前正在播放的音乐
    public void StopConstCurrentMusic()
    {
        // There is no flag check here. The caller decides from the saved settings whether to call
        // this or RevertConstCurrentMusic.
        if (m_ConstSourceMap.ContainsKey(MusicType.MainTitle))
        {
            m_ConstSourceMap[MusicType.MainTitle].Stop();
        }
    }

    //回复当前正在播放的音乐
    public void RevertConstCurrentMusic()
    {
        if (m_ConstSourceMap.ContainsKey(MusicType.MainTitle))
        {
            m_ConstSourceMap[MusicType.MainTitle].Play();
            m_ConstSourceMap[MusicType.MainTitle].loop = true;
        }
    }

    //回复当前游戏内音乐
    public void RevertBattleCurrentMusic()
    {
        // Both play and stop of the in-game track do nothing while music is off. A track that is
        // already playing when m_Music turns 0 therefore cannot be stopped through this pair.
        if (m_Music == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.InGame))
            {
                m_ConstSourceMap[MusicType.InGame].Play();
                m_ConstSourceMap[MusicType.InGame].loop = true;
            }
        }
    }

    //停掉游戏内音乐
    public void StopBattleCurrentMusic()
    {
        if (m_Music == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.InGame))
            {
                m_ConstSourceMap[MusicType.InGame].Stop();
            }
        }
    }

    //播放扩展音乐1
    public void RevertLoosenOneCurrentMusic()
    {
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.Extend0))
            {
                // Extension tracks are always played once, because loop is cleared before each
                // Play.
                m_ConstSourceMap[MusicType.Extend0].loop = false;
                m_ConstSourceMap[MusicType.Extend0].Play();
            }
        }
    }
    //停掉扩展音乐1
    public void StopLoosenOneCurrentMusic()
    {
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.Extend0))
            {
                m_ConstSourceMap[MusicType.Extend0].Stop();
            }
        }
    }
    //播放扩展音乐2
    public void RevertLoosenTwoCurrentMusic()
    {
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.Extend1))
            {
                m_ConstSourceMap[MusicType.Extend1].loop = false;
                m_ConstSourceMap[MusicType.Extend1].Play();
            }
        }
    }
    //停掉扩展音乐2
    public void StopLoosenTwoCurrentMusic()
    {
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(MusicType.Extend1))
            {
                m_ConstSourceMap[MusicType.Extend1].Stop();
            }
        }
    }


    //播放永久性音乐一次
    public void PlayConstMusicOnce(MusicType EnumType)
    {
        if (m_Music == 1)
        {
            if (m_AllClipMap.ContainsKey(EnumType))
            {
                m_ConstSourceMap[EnumType].loop = false;
                m_ConstSourceMap[EnumType].Play();
            }
        }      
    }

    //预加载音乐
    private void PreLoadAudioByName(MusicType EnumType)
    {
        // This stores only the clip and creates no AudioSource. A type loaded here first will then
        // be skipped by LoadAudioByName's early return.
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            return;//如果该音乐已存在则不往下执行
        }

        // The path is the enum name under "Audios/", for example "Audios/Click". The "as" cast
        // yields null when no AudioClip exists at that path.
        AudioClip _clip = Resources.Load(m_AudioPath + EnumType.ToString()) as AudioClip;//加载资源文件

        //资源放入总数据
        m_AllClipMap[EnumType] = _clip;
    }

    //加载音乐
    public void LoadAudioByName(MusicType EnumType)
    {
        // The early return makes repeated loads harmless, because each type gets at most one
        // AudioSource through this method.
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            return;//如果该音乐已存在则不往下执行
        }

        AudioClip _clip = Resources.Load(m_AudioPath + EnumType.ToString()) as AudioClip;//加载资源文件

        //资源放入总数据
        m_AllClipMap[EnumType]=_clip;

        //创建资源盒子
        AudioSource _audioSrc = this.gameObject.AddComponent<AudioSource>();
        // This stops the new source from playing on its own, so a sound starts only through the
        // play methods.
        _audioSrc.playOnAwake = false;

        //资源盒子存储
        m_ConstSourceMap[EnumType] = _audioSrc;

        //初始拖拽载入
        _audioSrc.clip = _clip;
    }

    //动态食物正常状态音效
    public void LoadFoodNormalAudio()
    {
        //1-先清除掉容器中保存的音效
        m_foodNormalSourceMap.Clear();
        //2-设置编号从0-N【左闭右开】
        for (int i = 0; i < 26; i++)
        {
            // i runs from 0 to 25, so the keys are 10000 to 10025, and the clip path is, for
            // example, "Audios/Normal/10000". Clear above does not remove components added by an
            // earlier call, so each call adds 26 more AudioSources.
            int foodNum = i + 10000;//10000 - 10026 序号
            //动态获取加载音频数据
            AudioClip _clip = Resources.Load(m_AudioPath + "Normal/"+foodNum, typeof(AudioClip)) as AudioClip;

            //创建资源盒子
            AudioSource _audioSrc = this.gameObject.AddComponent<AudioSource>();
            _audioSrc.playOnAwake = false;

            //资源盒子存储
            m_foodNormalSourceMap[foodNum] = _audioSrc;

            //初始拖拽载入
            _audioSrc.clip = _clip;
        }
    }

    //动态食物吃食状态音效
    public void LoadFoodEatAudio()
    {
        //1-先清除掉容器中保存的音效
        m_foodEatSourceMap.Clear();
        //2-设置编号从0-N【左闭右开】
        for (int i = 0; i < 26; i++)
        {
            int foodNum = i + 10000;//10000 - 10026 序号
            //动态获取加载音频数据
            AudioClip _clip = Resources.Load(m_AudioPath + "Eat/" + foodNum, typeof(AudioClip)) as AudioClip;

            //创建资源盒子
            AudioSource _audioSrc = this.gameObject.AddComponent<AudioSource>();
            _audioSrc.playOnAwake = false;

            //资源盒子存储
            m_foodEatSourceMap[foodNum] = _audioSrc;

            //初始拖拽载入
            _audioSrc.clip = _clip;
        }
    }

    //动态播放
    public void PlayDynamicAudioByName(MusicType EnumType)
    {
        // The loop setting is left as it is, so a type last started by PlayConstMusicLoop will
        // keep looping.
        if (m_Loud == 1)
        {
            if (m_ConstSourceMap.ContainsKey(EnumType))
            {
                m_ConstSourceMap[EnumType].Play();
            }
        }

    }

    //根据食物获取食物正常状态的音效
    public void PlayDynamicFoodNormalAudioByName(int foodNum)
    {
        if (m_Loud == 1)
        {
            if (m_foodNormalSourceMap.ContainsKey(foodNum))
            {
                m_foodNormalSourceMap[foodNum].Play();
            }
        }
    }

    //根据食物获取食物吃掉状态的音效
    public void PlayDynamicFoodEatAudioByName(int foodNum)
    {
        if (m_Loud == 1)
        {
            if (m_foodEatSourceMap.ContainsKey(foodNum))
            {
                m_foodEatSourceMap[foodNum].Play();
            }
        }
    }

    //卸载音乐
    void UnloadAudioByName(MusicType EnumType)
    {
        //对已存在的音乐进行卸载
        if (m_AllClipMap.ContainsKey(EnumType))
        {
            // This frees the clip's sample data and removes the key, but the AudioSource in
            // m_ConstSourceMap stays and still holds this clip.
            AudioClip clip = m_AllClipMap[EnumType];
            clip.UnloadAudioData();//卸载资源
            clip = null;
            m_AllClipMap.Remove(EnumType);//在数据集里销毁音乐
        }
    }

}

/*
 * Plays, stops, pauses and resumes sounds by indexing audioSources with an AudioType value, so
 * enum order and inspector slot order must match. A slot whose isMusicList entry is true is gated
 * by the music setting; every other slot is gated by the sound setting. pause records what it
 * paused, so resume restarts just those sources.
 */
using UnityEngine;

//音频播放，全局只有一个实例
public class AudioController : MonoInstance<AudioController>
{
	// AudioList的大小最好是和AudioType的个数相同
	public const int AudioCount = 22;
	
	// 注意游戏的音频播放列表的顺序和这个audioSources数组里面的AudioSource一一对应.
	// 所以，要在游戏界面上面播放声音就直接绑定一个AudioSource组件到这个数组中去，这样就可以播放了
	public AudioSource[] audioSources = new AudioSource[AudioCount];

    // 保存当前音效的暂停状态,主要是用作暂停恢复操作而已
    bool[] isCurrentPlaying = new bool[AudioCount];

    /// <summary>
    /// Only entry 0 is music; the list holds 22 entries, one per slot of AudioCount.
    /// </summary>
    public static bool[] isMusicList = new bool[] { true, 
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false,
        false, 
        
    };

   

    public bool isPlayFlyUp = false; //是否播放起飞声音
    public bool isPlayEngine = false;//是否播放飞机的引擎声音
    public bool isPlayBattleScene = false;//是否播放战斗场景
    public bool hasPlayAddSpeed = false;//是否播放加速声音
    public bool isPlayMaxSpeed = false;//是否播放了全速加速的声音


    // 播放相应的音频
	public void play(AudioType audioType)
    {
        // Types outside the array, or empty slots, are ignored silently.
        int nidx = (int) audioType;
        if (nidx < 0 || nidx >= audioSources.Length)
        {
            return;
        }

        bool flag = true;
        AudioSource source = audioSources[nidx];
        bool isM = isMusicList[nidx];

        if (flag && source != null )
        {
            if (isM)
            {
                if (GameData.isMusic == true)
                {
                    source.Play();
                }
            }
            else
            {
                if (GameData.isSound == true)
                {
                    source.Play();
                }
                
            }
        }
    }
	
	// 停音频(一般游戏切换之类的时候才停掉)
	public void stop(AudioType audioType)
	{
		int nidx = (int)audioType;
		if (nidx < 0 || nidx >= audioSources.Length)
		{
			return;
		}
		
		AudioSource source = audioSources[nidx];
		if (source != null)
		{
			source.Stop();
		}
	}
	
	//暂停正在播放的声音，用作切换场景，或者手机状态切换的时候播放
	public void pause()
	{
        for (int i = 0; i < audioSources.Length;i++)
        {
            if (audioSources[i] != null)
            {
                // Button_Press, AddSpeed and MaxSpeed are never paused or marked, so resume leaves
                // them alone.
                if (audioSources[i].isPlaying && i != (int)AudioType.Button_Press && i != (int)AudioType.AddSpeed && i != (int)AudioType.MaxSpeed)
                {
                    audioSources[i].Pause();
                    isCurrentPlaying[i] = true;
                }
                else
                {
                    isCurrentPlaying[i] = false;
                }
            }
        }
	}
	
	//恢复音频播放
	public void resume()
	{
        // Clears these flags so the speed sounds count as not yet played after a resume.
        hasPlayAddSpeed = false;
        isPlayMaxSpeed = false;
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (audioSources[i] != null && isCurrentPlaying[i] == true)
            {
                audioSources[i].Play();
            }
        }
	}
	
	//停掉所有正在播放的音频
	public void stopAll()
	{
        // Clears every playback flag as well as stopping each source, returning the controller to
        // its starting state; reset does only this.
        isPlayEngine = false;
        isPlayFlyUp = false;
        isPlayBattleScene = false;
        hasPlayAddSpeed = false;
        isPlayMaxSpeed = false;
		for (int i = 0; i < audioSources.Length; i++)
		{
			if (audioSources[i] != null)
			{
				audioSources[i].Stop();
			}
		}
	}

	// 重置播放器的状态，以便回到初始化状态
	public void reset()
	{
		stopAll();
	}
	
}

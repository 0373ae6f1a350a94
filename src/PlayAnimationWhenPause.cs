/*
 * Advances AnimationStates by real elapsed time, so they keep playing while game time is paused.
 * Three lists are kept in step by index: the state, its end callback, and its seconds left.
 * playAnimation appends to all three, and stopAnimation removes the same index from all three.
 * Update adds the real-time delta to each state's time. It stops a non-looping animation once its
 * time left drops below zero, resetting the state and invoking the callback.
 */
using UnityEngine;

// use when game paused , animation won't playback as expect.
public class PlayAnimationWhenPause : MonoBehaviour 
{
    /// <summary>
    /// Called with the finished state after it has been reset.
    /// </summary>
    public delegate void AnimtionEndMethod(AnimationState anim);
    private System.Collections.Generic.List<AnimationState> animList = new System.Collections.Generic.List<AnimationState>();

    private System.Collections.Generic.List<AnimtionEndMethod> animEndDelegateList = new System.Collections.Generic.List<AnimtionEndMethod>();
    //when anim is overdue,the anim should end
    private System.Collections.Generic.List<float> animTimeLeftList = new System.Collections.Generic.List<float>();

    /// <summary>
    /// Real time at the previous Update, used to measure each frame's delta.
    /// </summary>
    private float lastRealTime;

    private static PlayAnimationWhenPause _instance;
    public static PlayAnimationWhenPause instance
    {
        get
        {
            if(_instance == null)
            {
                Debug.LogError("PlayAnimationWhenPause instance is null, please assgin it to a gameobject");
            }
            return _instance;
        }
    }
    /// <summary>
    /// A second instance logs an error and is not registered, but it is not destroyed either.
    /// </summary>
    void Awake()
    {
        if(_instance != null)
        {
            Debug.LogError("PlayAnimationWhenPause should be singleton");
            return;
        }
        _instance = this;
        lastRealTime = Time.realtimeSinceStartup;
    }

    void OnDestroy()
    {
        if(_instance == this)
        {
            _instance = null;
        }
    }

    /// <summary>
    /// Time left is length minus the current time. For example, a 2 s clip at 0.5 s has 1.5 s to
    /// run. A state already in the list is ignored, so no second callback is added.
    /// </summary>
    public void playAnimation(AnimationState anim)
    {
        if(playAnimImp(anim))
        {
            animTimeLeftList.Add(anim.length - anim.time);
            animEndDelegateList.Add(null);
        }
    }

    public void playAnimation(AnimationState anim,AnimtionEndMethod method)
    {
        if(playAnimImp(anim))
        {
            animTimeLeftList.Add(anim.length - anim.time);
            animEndDelegateList.Add(method);
        }
    }

    /// <summary>
    /// Removes from all three lists at the same index before calling onAnimEnd, so the callback
    /// sees the lists already updated.
    /// </summary>
    public void stopAnimation(AnimationState anim)
    {
        for(int i=0;i<animList.Count;++i)
        {
            if(animList[i] == anim)
            {
                AnimtionEndMethod endMethod = animEndDelegateList[i];
                animList.RemoveAt(i);
                animEndDelegateList.RemoveAt(i);
                animTimeLeftList.RemoveAt(i);
                onAnimEnd(anim,endMethod);
                return;
            }
        }
    }

    /// <summary>
    /// Forces the state on with full weight and registers it; returns false for a duplicate.
    /// </summary>
    private bool playAnimImp(AnimationState anim)
    {
        if(animList.Contains(anim))
        {
            return false;
        }
        anim.enabled = true;
        anim.weight = 1;
        animList.Add(anim);
        return true;
    }

    // Update is called once per frame
    void Update () 
    {
        float timeoffset = Time.realtimeSinceStartup - lastRealTime;
        lastRealTime = Time.realtimeSinceStartup;
        // Walks backwards because stopAnimation removes entry i while the loop is running.
        for(int i=animList.Count-1;i>=0;--i)
        {
            // when it is a continuous animtion would not try to stop it
            if(animTimeLeftList[i] < 0 && !isContinuousAnim(animList[i]))
            {
                stopAnimation(animList[i]);
            }
            else
            {
                animList[i].time += timeoffset;
                animTimeLeftList[i] -= timeoffset;
            }
        }
    }

    /// <summary>
    /// Looping and ping-pong states are never stopped by time; only stopAnimation ends them.
    /// </summary>
    private bool isContinuousAnim(AnimationState anim)
    {
        return anim.wrapMode == WrapMode.Loop || anim.wrapMode == WrapMode.PingPong;
    }

    void onAnimEnd(AnimationState anim , AnimtionEndMethod endMetod)
    {

        anim.time = 0f;
        anim.enabled = false;
        anim.weight = 0f;
        if(endMetod != null)
        {
            endMetod(anim);
        }
    }
}

/*
 * Stores a sale start time through GameData and counts down from allTime hours. Times are whole
 * seconds (ticks / 10^7), and GetTimeLeft subtracts the elapsed seconds from allTime * 3600,
 * clamped at 0: allTime 2 after 1000 s gives 6200.
 */
using UnityEngine;
using System;

public class SaleTiming : MonoBehaviour
{
    public float timeLeft;
    public float allTime;

    public static SaleTiming instance;
    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
    public void StartCountTime()
    {
        GameData.startSaleTime = System.DateTime.Now.Ticks / 10000000;
        GameData.setStartSaleTime(GameData.startSaleTime);
        GameData.saveData();
    }
    public float GetTimeLeft()
    {
        float interval = System.DateTime.Now.Ticks / 10000000 - GameData.readStartSaleTime();
        timeLeft = (allTime * 3600f) - interval;
        if (timeLeft < 0)
            timeLeft = 0;
        return timeLeft;
    }
}

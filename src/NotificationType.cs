/*
 * Enumerates notification kinds between NULL at -1 and END at 5.
 */
using UnityEngine;

public enum NotificationType
{
    NULL = -1,
    Energy,
    DailyReward,
    HintLogin,
    Maintenance,      
    Sale,   
    END
}

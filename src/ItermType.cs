/*
 * Enumerates item kinds; NULL is 0, so default(ItermType) equals NULL.
 */
using UnityEngine;

public enum ItermType
{
    NULL,
    FullEnergy,
    Oil,
    Autolanding,
    UnlimitedEnergy
}

/*
 * Declares serializable water quality levels, running from Low at 0 up to High at 2.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [Serializable]
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}

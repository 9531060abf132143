/*
 * Declares Beautify preset levels, spaced by ten with Custom at 999, and a desktop or mobile
 * quality choice.
 */
using UnityEngine;

namespace BeautifyEffect
{
    public enum BEAUTIFY_PRESET
    {
        Disabled = 0,
        Soft = 10,
        Medium = 20,
        Strong = 30,
        Exaggerated = 40,
        Custom = 999
    }

    public enum BEAUTIFY_QUALITY { Desktop, Mobile }

}

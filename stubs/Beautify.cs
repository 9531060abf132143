// Stand-in for the Beautify screen effect, an outside package: a behaviour switched on and off
// through enabled; it draws nothing.
using UnityEngine;

namespace BeautifyEffect
{
    public class Beautify : MonoBehaviour { }
}

// Stand-in for the touch-control package's touchpad (a device): it holds the sensitivity that
// General sets; no touches are read here.
using UnityEngine;

namespace TouchControlsKit
{
    public class TouchpadBase : MonoBehaviour
    {
        public float sensitivity = 1;
    }
}

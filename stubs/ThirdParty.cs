// Engine stand-in for two third-party pieces the scripts use: the virtual joystick and the fog effect.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public bool enable = true;
}

namespace UnityStandardAssets.ImageEffects
{
    public class GlobalFog : MonoBehaviour
    {
        public float height = 1f;
    }
}

// Camera rig stand-in: the Standard Assets camera scripts that the game sets; there is no camera
// to move here, so they only hold what the game writes.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class FreeLookCam : MonoBehaviour
    {
        public float m_MoveSpeed = 1f;
    }

    public class ProtectCameraFromWallClip : MonoBehaviour { }
}

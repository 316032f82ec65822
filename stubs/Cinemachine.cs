// Stand-in for Cinemachine's virtual camera (Cinemachine.CinemachineVirtualCamera): it keeps the
// Priority that decides which camera is live. Nothing is rendered.
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        public int Priority = 10;
    }
}

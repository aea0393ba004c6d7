// Stand-in for the Invector third-person controller asset: the camera's instance and target, and
// the namespace that Onload names.
using UnityEngine;

namespace Invector.vCamera
{
    public class vThirdPersonCamera : MonoBehaviour
    {
        public static vThirdPersonCamera instance;
        public Transform currentTarget;

        void Awake()
        {
            instance = this;
        }
    }
}

namespace Invector.CharacterController
{
    public class vThirdPersonController : MonoBehaviour { }
}

// Stand-in for Anima2D, the bone animation package: the two components the scripts look for.
using UnityEngine;

namespace Anima2D
{
    public class Bone2D : MonoBehaviour { }

    public class SpriteMeshInstance : MonoBehaviour
    {
        public Material sharedMaterial;
    }
}

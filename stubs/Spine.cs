// Stand-in for the Spine runtime for Unity (no registry serves it for this host): the skeleton only
// holds the name of the animation it would play.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName;
    }
}

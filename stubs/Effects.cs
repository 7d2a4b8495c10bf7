// Plain stand-ins for the effects that the scripts touch: the post-processing profile, the
// NoiseAndScratches image effect, the cakeslice outline, PathologicalGames' shockwave EventTrigger
// and the DOTween namespace. They hold the values the scripts set and draw nothing.
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostProcessingModel
    {
        public bool enabled = true;
    }

    public class PostProcessingProfile
    {
        public PostProcessingModel antialiasing = new PostProcessingModel();
        public PostProcessingModel ambientOcclusion = new PostProcessingModel();
        public PostProcessingModel screenSpaceReflection = new PostProcessingModel();
        public PostProcessingModel motionBlur = new PostProcessingModel();
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class NoiseAndScratches : MonoBehaviour
    {
    }
}

namespace cakeslice
{
    public class Outline : MonoBehaviour
    {
        public int color;
        public bool eraseRenderer;
    }
}

namespace PathologicalGames
{
    /// <summary>
    /// range grows toward endRange as the host widens it.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        public Vector3 range;
        public Vector3 endRange;
    }
}

namespace DG.Tweening
{
    public static class DOTween
    {
    }
}

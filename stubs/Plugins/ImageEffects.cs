// Stand-in for Unity's standard-assets image effects: the blur is a plain component that draws nothing.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : MonoBehaviour
    {
        public int downsample = 1;
        public float blurSize = 3f;
        public int blurIterations = 2;
        public Shader blurShader;
    }
}

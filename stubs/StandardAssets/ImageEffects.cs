// Stand-in for Unity's Standard Assets image effects BlurEffect and MotionBlur (nothing is drawn
// here): they keep the settings the game gives them.
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
    public int iterations = 3;
    public float blurSpread = 0.6f;
    public Shader blurShader;
}

public class MotionBlur : MonoBehaviour
{
}

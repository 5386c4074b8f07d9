// Replacement for the vignetting camera image effect the code adds: it keeps its settings and draws nothing.
using UnityEngine;

public class Vignetting : MonoBehaviour
{
    public Shader vignetteShader;
    public Shader separableBlurShader;
    public Shader chromAberrationShader;
    public float intensity;
    public float blur;
    public float blurSpread;
}

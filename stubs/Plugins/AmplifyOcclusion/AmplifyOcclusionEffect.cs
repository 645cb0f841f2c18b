// Stand-in for Amplify Occlusion: the ambient occlusion camera effect, a component that can be switched on and off and draws nothing.
/// <summary>
/// Ambient occlusion effect of a camera (nothing is rendered here).
/// </summary>
public class AmplifyOcclusionEffect : UnityEngine.MonoBehaviour
{
}

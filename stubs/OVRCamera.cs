// Stand-in for the Oculus Rift SDK's OVRCamera: no device, only the flag the scripts set.
public class OVRCamera : UnityEngine.MonoBehaviour
{
    public bool freezeRotation;
}

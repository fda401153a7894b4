/// <summary>
/// An empty Unity component that has only a parameterless constructor and does nothing else.
/// </summary>
public class BytesConverter : UnityEngine.MonoBehaviour
{
	public BytesConverter ()
	{
	}
}

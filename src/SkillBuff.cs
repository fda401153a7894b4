/// <summary>
/// A Unity MonoBehaviour whose Start and Update callbacks contain no code.
/// </summary>
public class SkillBuff: UnityEngine.MonoBehaviour
{   
	void Start ()
	{
	}

	void Update ()
	{
	}
}

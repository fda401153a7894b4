using UnityEngine;
/// <summary>
/// 粒子特效播放后 隐藏
/// </summary>
public class UIParticleEffectHide : MonoBehaviour {
	
	private ParticleSystem ps;
	
	/// <summary>
	/// 延迟隐藏的时间
	/// </summary>
	public float delayHideTime = 1;
	// Use this for initialization
	void Awake () {
		ps = GetComponent<ParticleSystem>();
	}
	
	public void Play()
	{
		if(null != ps)
		{
			gameObject.SetActive(true);
			ps.Play(true);
			TDDebug.LogUI("play particle "+Time.time);
		}
		// Hide is scheduled even without a ParticleSystem, in place of one an earlier Play left
		// pending. Activation comes first, since an inactive object cannot play.
		CancelInvoke();
		Invoke("HideEffect", delayHideTime);
	}
	
	void HideEffect()
	{
		gameObject.SetActive(false);
	}
	
	public void Stop()
	{
		if(null != ps)
		{
			ps.Stop(true);
		}
	}
}

/*
 * Per-skill cast timings and a hit sound ID, one row per skillId.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class SkillPVEControlTemplateVO{
	public	int	skillId;
	public	int	releaseTime;
	public	int	flyTime;
	public	int	placeTime;
	public	int	hitSoundID;
	
}

/*
 * Runs the goal point that enemies try to reach. Every frame it looks for moving enemies inside a
 * radius around itself and tells each one it has arrived. The enemy then calls PlayOnHurt, which
 * lowers this point's hp. When hp reaches zero, the battle is lost and the point fades out.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class EndPointAI : ActorAIBase {

	public float guardAngle = -180;

	public static int END_POINT_RANGE = 200;//弹射距离

	public static int maxHeart = 10;
	/// <summary>
	/// Static, so it is shared by every end point; each InitData resets it to the wave's end hp.
	/// </summary>
	public static int heart = 10;
	
	public void Init(int endPointId)
	{
		InitData (endPointId);
		LoadActorAsset (endPointId);
	}
	
	protected override void InitData(int actorId)
	{
		base.InitData (0);

		actorInfoBackUp.myId = actorInfo.myId = actorId;
		// The goal's hp comes from the current wave's endHP, not from a template.
		actorInfo.maxHp = actorInfo.curHp = heart = LevelManagerBattle.waveData.endHP;
		actorHeight = 250;
	}
	
	protected override void InitAtt()
	{
		transform.rotation = Quaternion.AngleAxis(180f, Vector3.up);
		
		ChangeState(ActorStatus.Idle);
		
		base.InitAtt ();
		
		ShowLife();
	}
	
	public void StartBattle()
	{
		FaceToAngle(guardAngle);
		ShowLife();
	}
	
	protected override void Update()
	{
		UpdateTimer ();
		UpdateState ();
		UpdateTurnActor ();

		CheckEnemyInCircle ();
	}
	
	/// <summary>
	/// Casts every entry of the enemy list to EnemyAI; only enemies still moving are checked, so
	/// one already attacking the goal is not triggered again.
	/// </summary>
	private void CheckEnemyInCircle()
	{
		List<ActorAIBase> enemyList = LevelManagerBattle.GetEnemyList ();
		
		foreach (EnemyAI enemyAI in enemyList) {
			if(enemyAI.IsMoving() && CheckPointInRange(enemyAI.transform.position, transform.position, END_POINT_RANGE))
				enemyAI.ReachEndPoint(this);
		}
	}
	
	/// <summary>
	/// Uses cheap tests before the exact circle test. If dx+dz &lt; range, the point is surely
	/// inside. If either axis exceeds range, it is surely outside. Example with range 200, dx 150,
	/// dz 100: the sum 250 and the axis checks decide nothing, and 32500 &lt; 40000 gives true.
	/// </summary>
	public bool CheckPointInRange(Vector3 aimpos,Vector3 oPos,int range)
	{
		float dx = Mathf.Abs (aimpos.x - oPos.x);
		float dz = Mathf.Abs (aimpos.z - oPos.z);
		if (dx + dz < range) {
			return true;
		} else if (dx > range || dz > range ) {
			return false;
		} else if ( dx * dx + dz * dz > range * range ){
			return false;
		} 
		return true;
	}
	
	protected override void UpdateDisappear()
	{
		// Fades from opaque to invisible over one second, then hides the object and stops updates.
		SetAlpha(1f - stateTimer);
		if(stateTimer > 1f)
		{
			HideActorObject();
			canUpdate = false;
		}
	}
	
	public bool PlayOnHurt(int damage)
	{
		TDDebug.LogAI("EndPoint PlayOnHurt " + damage, DebugLevel.Info);

		actorInfo.curHp -= damage;
		if(actorInfo.curHp < 0) 
			actorInfo.curHp = 0;
		
		// heart keeps the lowest remaining hp as an int.
		if (heart > actorInfo.curHp) {
			heart = (int)actorInfo.curHp;
		}

		AudioMgr.PlaySound (10000);
		LevelManagerBattle.ShowEndPointHurtEffect ();

		ShowLife();

		// Returns false once the goal is destroyed, after reporting the loss; otherwise it returns
		// true.
		if(actorInfo.curHp <= 0f)
		{
			LevelManagerBattle.instance.WinLose(false);

			ChangeState(ActorStatus.Disappear);
			EffectController.PlayEffect(70022, this, EffectPlayType.RELEASE);
			return false;
		}
		
		ChangeState(ActorStatus.BeHurt);
		EffectController.PlayEffect(70021, this, EffectPlayType.RELEASE);
		return true;
	}
	
	public void ShowLife()
	{
		if (HpSliderMgr.instance != null) {
			HpSliderMgr.instance.ShowHpSlider(gameObject, actorInfo.curHp, actorInfo.maxHp, 300f, ESliderType.SliderEndPointHp);
		}
	}
	
	private void OnMouseClickEvent()
	{
		if(curState == ActorStatus.Idle)
		{
			// Picks one of three click sounds from the frame count.
			AudioMgr.PlaySound(10001 + Time.frameCount % 3);
		}
	}
}

/*
 * Serializable data record for one battle wave, the widest of the battle tables here.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleNormalSetVO{
	/// <summary>
	/// nextWaveID and hardWaveID hold other waveID values, so rows can chain to one another by id.
	/// </summary>
	public	int	waveID;
	public	int	chapter;
	public	int	levelID;
	public	string	levelInfoName;
	public	int	nextWaveID;
	public	int	isXtreme;
	public	int	xtremeWave;
	public	int	hardWaveID;
	public	string	waveDesc;
	public	string	mapID;
	public	int	activeLevel;
	public	int	heroCountLimit;
	public	int	manaCap;
	public	int	startMana;
	public	int	powerCast;
	public	int	rePlayTimes;
	public	int	gameMode;
	public	int	time;
	public	int	defenseModeNPC;
	public	int	npcLv;
	/// <summary>
	/// monster, spoils and speakIds are kept as strings, not ints, so any parsing of them happens
	/// wherever they are read.
	/// </summary>
	public	string	monster;
	public	string	spoils;
	public	int	exp;
	public	int	money;
	public	int	endHP;
	public	string	speakIds;
	public	int	atkRatio;
	public	int	hpRatio;
	public	int	newMonsterID;
	
}

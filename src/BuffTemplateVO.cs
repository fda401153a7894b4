/*
 * Serializable data record for a buff: show, end and icon IDs, name and description with their
 * IDs, a type, percent and number values, timing fields, and stack and isBuff flags.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BuffTemplateVO{
	public	int	buffId;
	public	int	showId;
	public	int	showEndId;
	public	int	iconId;
	public	string	name;
	public	string	nameId;
	public	string	desc;
	public	string	descId;
	public	int	type;
	public	int	percentValue;
	public	int	numberValue;
	/// <summary>
	/// startTime, interval and amount are stored as raw ints; they carry no unit here.
	/// </summary>
	public	int	startTime;
	public	int	interval;
	public	int	amount;
	public	int	attribute;
	public	int	stack;
	public	int	isBuff;
	
}

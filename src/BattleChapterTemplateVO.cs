/*
 * Serializable data record for a battle chapter: its level ID, name and description strings, three
 * gift sets each with a starGift string, and a level type.
 */
using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class BattleChapterTemplateVO{
	public	int	ID;
	public	int	levelID;
	public	string	chapterInfoName;
	public	string	chapterInfoDesc;
	public	int	chapterGiftSet1;
	public	string	starGift1;
	public	int	chapterGiftSet2;
	public	string	starGift2;
	public	int	chapterGiftSet3;
	public	string	starGift3;
	public	int	levelType;
	
}

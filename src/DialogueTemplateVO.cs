using System;//Serializable需要用到
using UnityEngine;

[Serializable]
public class DialogueTemplateVO{
	public	int	ID;
	public	int	dialogueID;
	public	string	speakerNameID;
	public	string	speakerName;
	public	int	speakerPhotoID;
	public	string	textTypeID;
	public	string	textID;
	public	int	position;
	public	int	choiceA;
	public	string	choiceATextID;
	public	int	choiceB;
	public	string	choiceBTextID;
	public	int	choiceC;
	public	string	choiceCTextID;
	
}

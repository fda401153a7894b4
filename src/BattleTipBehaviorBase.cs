/*
 * Serializable base holding a type code set at construction, plus empty overridable Init and
 * Update hooks that do nothing here.
 */
using UnityEngine;

[System.Serializable]
public class BattleTipBehaviorBase 
{
    public int type;
    public BattleTip tipCtrl;
    public Transform tipTransfrom;
    public float tipTimer = 0;


    public BattleTipBehaviorBase(int t)
    {
        type = t;
    }

    public virtual void Init(BattleTip _tip)
    {

    }

    public virtual void Update(float deltaTime)
    {

    }

}

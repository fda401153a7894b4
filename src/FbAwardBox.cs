/*
 * Drives one star-reward chest button. A caller passes in the star threshold, the player's star
 * total and whether the reward was already taken; the box picks one of three states, swaps the
 * closed and opened chest visuals to match and keeps the state. A click stores this box in the
 * static openingBox and opens the reward panel with the stored values. PlayOpenEffect animates
 * only while this box is still the one stored there and is claimable. Awake goes through Init and
 * Reset, so both particle effects start stopped and hidden.
 */
using UnityEngine;

public class FbAwardBox : MonoBehaviour
{
    public UIWidget starImg;
    public UILabel lblStarNumber;
    public GameObject objNotOpen;
    public GameObject objAlreadyOpen;
    public UIParticleEffect effectReady;
    public UIParticleEffect effectOpen;

    private EmAwardState awardState = EmAwardState.NONE;  //宝箱状态
    private EmAwardState effectAwardState = EmAwardState.NONE;   //宝箱特效状态

    private int starNum = 0;
    private bool isElite = false;
    private bool isNightmare = false;
    private int levelOrChapterID = 0;
    private EmAwardLevel awardLevel = EmAwardLevel.EASY;

    /// <summary>
    /// 当前正在开启的宝箱
    /// </summary>
    public static FbAwardBox openingBox = null;
    void Awake()
    {
        Init();
    }

    private void Init()
    {
        if (null != effectReady)
        {
            effectReady.SetLayerWidget(starImg);
        }
        if (null != effectOpen)
        {
            effectOpen.SetLayerWidget(starImg);
        }

        Reset();
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
        // Clearing the state to NONE makes PlayCanGetEffect and PlayOpenEffect do nothing until
        // SetStarNumAndLevelID sets a real state again.
        awardState = EmAwardState.NONE;

        if (null != effectReady)
        {
            effectReady.Stop();
            effectReady.gameObject.SetActive(false);
        }
        if (null != effectOpen)
        {
            effectOpen.Stop();
            effectOpen.gameObject.SetActive(false);
        }
    }
    public void SetStarNumAndLevelID(bool iselite, bool isnightmare, int num, int levelid, EmAwardLevel awardLev, int totalnum, bool alreadyGet)
    {
        // A threshold of zero hides the whole box, but the fields below are still filled in.
        gameObject.SetActive(num != 0);        
        isElite = iselite;
        isNightmare = isnightmare;
        awardLevel =  awardLev;
        starNum = num;
        levelOrChapterID = levelid;
        lblStarNumber.text = starNum.ToString();

        // alreadyGet wins over the star count. Otherwise the box is claimable once the total
        // reaches the threshold: totalnum 15 against num 15 gives CAN_GET, and 14 gives
        // CAN_NOT_GET.
        if (alreadyGet)
        {
            SetBoxPicAwardState(EmAwardState.ALREADY_GET);
        }
        else if (totalnum >= num)
        {
            SetBoxPicAwardState(EmAwardState.CAN_GET);
        }
        else
        {
            SetBoxPicAwardState(EmAwardState.CAN_NOT_GET);
        }
    }

    private void SetBoxPicAwardState(EmAwardState value)
    {
        // CAN_NOT_GET and CAN_GET show the same closed chest, and only the ready effect tells them
        // apart. NONE matches no case, so it leaves the visuals unchanged while still being
        // stored.
        switch (value)
        {
            case EmAwardState.CAN_NOT_GET:
            case EmAwardState.CAN_GET:
                objNotOpen.SetActive(true);
                objAlreadyOpen.SetActive(false);
                break;
            case EmAwardState.ALREADY_GET:
                objNotOpen.SetActive(false);
                objAlreadyOpen.SetActive(true);
                break;
        }

        awardState = value;
    }

    public void PlayCanGetEffect()
    {
        if (null != effectReady)
        {
            // Only a claimable box gets the ready glow; in any other state the call does nothing.
            if (awardState == EmAwardState.CAN_GET)
            {
                effectReady.gameObject.SetActive(true);
                effectReady.Play();
            }
        }
    }

    public void PlayOpenEffect()
    {
        // Two guards apply: the box must be the one whose click set openingBox, and it must still
        // be claimable.
        if (openingBox != this)
        {
            return;
        }
        if (awardState != EmAwardState.CAN_GET)
        {
            return;
        }
        if (null != effectReady)
        {
            effectReady.Stop();
            effectReady.gameObject.SetActive(false);
        }

        if (null != effectOpen)
        {
            effectOpen.gameObject.SetActive(true);
            effectOpen.Play();
        }
    }
    /// <summary>
    /// boxImage单击返回处理
    /// </summary>
   
    public void OnBtnOpenClicked()
    {
        // This is set before the panel opens, so a later PlayOpenEffect call recognises this box
        // as the one being opened.
        openingBox = this;
        UIPanelManagerMainCity.GetInstance().OpenPanel("FbStarAwardUIpanel", isElite, isNightmare, starNum, levelOrChapterID, awardLevel, awardState);
    }
}

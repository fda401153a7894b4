/// <summary>
/// The daily sign-in screen: the 7-day and the 30-day round, one label per day with its first reward and its
/// state, the days signed in each round, and a sign-in button per round that is enabled while today's sign-in
/// is open.
/// </summary>
public class SignInPanel : UIPanelCtrlBase
{
    public static SignInPanel instance;

    public UILabel days7Label;
    public UILabel[] days7Cells;
    public UIButton signIn7Btn;
    public UILabel days30Label;
    public UILabel[] days30Cells;
    public UIButton signIn30Btn;
    public UILabel resultLabel;

    void Awake()
    {
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        resultLabel.text = "";
        SignInLogic.OnPanelOpened();
    }

    public void RefreshPanel()
    {
        foreach (SignInInfo info in SignInLogic.signInDataList)
        {
            int[] states = SignInLogic.PraseSignInfo(info);
            UILabel[] cells = info.type == 1 ? days7Cells : days30Cells;
            int signedDays = 0;
            for (int i = 0; i < states.Length && i < cells.Length; i++)
            {
                cells[i].text = string.Format(StormLocalization.Get("SignIn_Day"), i + 1, GetRewardText(info.type, i + 1),
                    StormLocalization.Get("SignIn_State" + states[i]));
                if (states[i] == 1)
                {
                    signedDays++;
                }
            }

            bool canSignIn = info.status == 0 && info.progress > 0;
            if (info.type == 1)
            {
                days7Label.text = string.Format(StormLocalization.Get("SignIn_Days"), SignInLogic.GetSignInDays(info.type), states.Length);
                signIn7Btn.isEnabled = canSignIn;
            }
            else
            {
                // GetSignInDays reads the first entry for types 1 and 2, so the 30-day round counts its own days.
                days30Label.text = string.Format(StormLocalization.Get("SignIn_Days"), signedDays, states.Length);
                signIn30Btn.isEnabled = canSignIn;
            }
        }
    }

    /// <summary>
    /// The sign-in button of a round: 1 the 7-day round, 2 the 30-day one.
    /// </summary>
    public void OnSignInClick(int type)
    {
        SignInLogic.SignedIn(type);
    }

    public void OnSignInSucceed(SignInInfo info)
    {
        resultLabel.text = string.Format(StormLocalization.Get("SignIn_Succeed"), info.progress);
    }

    /// <summary>
    /// The first reward of a day: the currency (itemType1, a coin template id) and its count.
    /// </summary>
    private string GetRewardText(int type, int day)
    {
        int coinId, count;
        if (type == 1)
        {
            Days7CheckinsTemplateVO vo = Days7CheckinsTemplateVODataCenter.GetTemplateVO(day, true);
            if (vo == null) return "";
            coinId = vo.itemType1;
            count = vo.item1;
        }
        else
        {
            Days30CheckinsTemplateVO vo = Days30CheckinsTemplateVODataCenter.GetTemplateVO(day, true);
            if (vo == null) return "";
            coinId = vo.itemType1;
            count = vo.item1;
        }
        coinTemplateVO coin = coinTemplateVODataCenter.GetTemplateVO(coinId, true);
        return (coin == null ? "" : StormLocalization.Get(coin.typeID)) + " x" + count;
    }
}

/// <summary>
/// A row of the PVP, power, chapter star and tower star leaderboards.
/// </summary>
public class UIRankItemDetail : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel valueLabel;
    public RankData rankData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        rankData = data.mDataBase as RankData;
        RankInfo info = rankData.rankInfo;
        rankLabel.text = info.rank.ToString();
        nameLabel.text = info.name;
        lvLabel.text = "LV." + info.lv;
        valueLabel.text = info.rankValue.ToString();
    }
}

/// <summary>
/// A row of the club leaderboard.
/// </summary>
public class UIRankClubItemDetail : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel leaderLabel;
    public ClubRankInfoBean clubRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        // A cast with as: data of another type gives null, and the next line then throws.
        clubRankInfo = data.mDataBase as ClubRankInfoBean;
        rankLabel.text = clubRankInfo.rank.ToString();
        nameLabel.text = clubRankInfo.name;
        // The level after "LV.", so level 12 shows as "LV.12".
        lvLabel.text = "LV." + clubRankInfo.level;
        leaderLabel.text = clubRankInfo.leaderName;
    }
}

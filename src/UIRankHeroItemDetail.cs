/// <summary>
/// A row of the hero leaderboard: the role, its strongest hero and that hero's power.
/// </summary>
public class UIRankHeroItemDetail : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel heroNameLabel;
    public UILabel valueLabel;
    public HeroRankInfo heroRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        heroRankInfo = data.mDataBase as HeroRankInfo;
        rankLabel.text = heroRankInfo.rank.ToString();
        nameLabel.text = heroRankInfo.roleName;
        HeroTemplateVO hero = HeroTemplateVODataCenter.GetTemplateVO(heroRankInfo.heroId, true);
        heroNameLabel.text = hero != null ? StormLocalization.Get(hero.nameType) : string.Empty;
        valueLabel.text = heroRankInfo.power.ToString();
    }
}

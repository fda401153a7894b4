/// <summary>
/// A row of the world boss damage ranking.
/// </summary>
public class WorldBossRankItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel damageLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        BossRole role = (data.mDataBase as BossRankData).rankInfo;
        rankLabel.text = role.rank.ToString();
        nameLabel.text = role.name;
        damageLabel.text = role.damage.ToString();
    }
}

/// <summary>
/// A row of the equipment and ornament leaderboards.
/// </summary>
public class UIRankEquipmentItemDetail : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel nameLabel;
    public UILabel lvLabel;
    public UILabel valueLabel;
    public EquipOrnamentsRankInfo equipOrnamentRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        // A cast with as: data of another type gives null, and the next line then throws.
        equipOrnamentRankInfo = data.mDataBase as EquipOrnamentsRankInfo;
        rankLabel.text = equipOrnamentRankInfo.rank.ToString();
        nameLabel.text = equipOrnamentRankInfo.roleName;
        // The level after "LV.", so lv 30 shows as "LV.30".
        lvLabel.text = "LV." + equipOrnamentRankInfo.lv;
        // The score as plain digits, so 15230 shows as "15230".
        valueLabel.text = equipOrnamentRankInfo.score.ToString();
    }
}

/// <summary>
/// A tab of the leaderboard panel, made from a RankTemplateVO; the highlight shows while it is selected.
/// </summary>
public class UITotalRankItemDetail : UISuperGridItemCtrl
{
    public UILabel nameLabel;
    public UISprite selectedBg;
    public ERankingType rankingType;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        RankTemplateVO vo = data.mDataBase as RankTemplateVO;
        rankingType = (ERankingType)vo.rankID;
        nameLabel.text = StormLocalization.Get(vo.rankName);
        SetSelectedState(data.bSelectedState);
    }

    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
        selectedBg.gameObject.SetActive(selected);
    }
}

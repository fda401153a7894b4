/*
 * A shortcut button bound to a function ID set in the inspector. GetAndSetOpenState enables the
 * button and its collider only when the role has that function unlocked; otherwise it shows the
 * function template's click tip. It returns the enabled flag to the caller. OnBtnGotoClicked maps
 * the same function ID to a panel name, queues that panel for the city scene, and then starts the
 * city scene.
 */
using StormBQGame.NetCommon;
using UnityEngine;


public class FbEnhanceSuggestCtrl : MonoBehaviour
{
    private const string GO_TO_HERORECRUIT = "RecruitUIpanel";
    private const string GO_TO_TREASURE = "TreasureUIPanel";
    private const string GO_TO_HEROLEVELUP = "HeroInfoPanel";
    private const string GO_TO_EQUIPENHANCE = "EquipEnhanceAndRefiningPanel";

    private const EmFunctionID FUNC_ID_HERORECRUIT = EmFunctionID.GodClub;
    private const EmFunctionID FUNC_ID_TREASURE = EmFunctionID.LookForGod;
    private const EmFunctionID FUNC_ID_HEROLEVELUP = EmFunctionID.Hero;
    private const EmFunctionID FUNC_ID_EQUIPENHANCE = EmFunctionID.EquipmentStrengthen;

    public EmFunctionID functionType;

    public UIButton button;
    public UILabel lblOpenDes;
    public UILabel lblName;
    private string goToPanel;
    BoxCollider boxc;

    public bool GetAndSetOpenState()
    {
        // The components are looked up lazily, so the method still works if the inspector fields
        // were left empty.
        if (null == button)
        {
            button = GetComponent<UIButton>();
        }
        if (null == boxc)
        {
            boxc = GetComponent<BoxCollider>();
        }

        NewFunctionTemplateVO tempVO = null;
        button.isEnabled = RoleDataCenter.IsFunctionOpened((int)functionType);
        // The collider follows the button, so a locked button also stops taking touches.
        boxc.enabled = button.isEnabled;

        if (button.isEnabled)
        {
            lblOpenDes.gameObject.SetActive(false);
            lblName.gameObject.SetActive(true);
        }
        else
        {
            // The template is read only when the function is locked. A null template leaves the
            // tip label with whatever text it already had.
            tempVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionType);
            lblOpenDes.gameObject.SetActive(true);
            if (null != tempVO)
            {
                lblOpenDes.text = StormLocalization.Get(tempVO.clickTips);
            }
            lblName.gameObject.SetActive(true);//不管是否是在功能开启，都显示功能名称
        }

        return button.isEnabled;
    }

    public void OnBtnGotoClicked()
    {
        // A function type outside these four cases leaves goToPanel at its previous value, which
        // is null on the first click.
        switch (functionType)
        {
            case EmFunctionID.GodClub:
                goToPanel = GO_TO_HERORECRUIT;
                break;
            case EmFunctionID.LookForGod:
                goToPanel = GO_TO_TREASURE;
                break;
            case EmFunctionID.Hero:
                goToPanel = GO_TO_HEROLEVELUP;
                break;
            case EmFunctionID.EquipmentStrengthen:
                goToPanel = GO_TO_EQUIPENHANCE;
                break;
        }

        // Only the hero panel gets the extra arguments 2 and 0; the other panels use the shorter
        // overload.
        if (functionType == EmFunctionID.Hero)
        {
            Main.SetChangeScenePanel(goToPanel, 2, 0);
        }
        else
        {
            Main.SetChangeScenePanel(goToPanel);
        }

        Main.StartCityScene();
    }
}

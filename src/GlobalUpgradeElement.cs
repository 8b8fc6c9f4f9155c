/*
 * One row of the global upgrade menu. Clicks go through its DropMenu, and updateValues refreshes
 * the cost, description and tooltip from GlobalUpgradeManager for its type.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GlobalUpgradeElement : MonoBehaviour
{
    public DropMenu menu;
    public TMP_Text costLabel;
    double cost;
    public TMP_Text descLabel;

    public Image img;
    public GlobalUpgradeType type;

    private TooltipScript tooltip;

    // Start is called before the first frame update
    void Start()
    {
        tooltip = GetComponent<TooltipScript>();
    }

    public void upgradeButtonClicked()
    {
        menu.upgradeButtonPressed(this);
        updateValues();
    }


    public void updateValues()
    {
        cost = GlobalUpgradeManager.Cost(type);
        descLabel.text = GlobalUpgradeManager.Description(type);
        costLabel.text = MainScript.toString(cost);
        // Reads the component directly because DropMenu calls this right after Instantiate, before
        // Start has cached tooltip.
        GetComponent<TooltipScript>().text = GlobalUpgradeManager.Tooltip(type);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

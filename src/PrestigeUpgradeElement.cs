/*
 * One row of the prestige menu. Raise and lower clicks go through PrestigeMenu and then refresh,
 * and updateValues pulls the cost, description and tooltip for its type from Prestige.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class PrestigeUpgradeElement : MonoBehaviour
{
    public PrestigeMenu menu;
    public TMP_Text costLabel;
    double cost;
    public TMP_Text descLabel;

    public Image img;
    public PrestigeType type;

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
    public void decreaseButtonClicked()
    {
        menu.decreaseButtonPressed(this);
        updateValues();
    }

    public void updateValues()
    {
        cost = Prestige.Cost(type);
        descLabel.text = Prestige.Description(type);
        costLabel.text = MainScript.toString(cost);
		// Uses GetComponent because PrestigeMenu calls this right after Instantiate, before Start
		// has set tooltip.
		GetComponent<TooltipScript>().text = Prestige.Tooltip(type);
    }

    // Update is called once per frame
    void Update()
    {

    }
}

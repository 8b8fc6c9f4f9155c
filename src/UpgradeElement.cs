/*
 * One upgrade row: setup stores its upgrade type and owning producer UI, and updateValues fills
 * the description, formatted cost and tooltip text. A click is passed back to that producer UI
 * with this row as argument.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeElement : MonoBehaviour
{
    public TMP_Text descriptionLabel;
    public TMP_Text costLabel;
    public double cost;
    public Image button;
    public ElementUpgradeType myType;
    // Start is called before the first frame update
    ProducerUI myElementUI;
    TooltipScript tooltip;
    void Start()
    {
        tooltip = GetComponent<TooltipScript>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// setup must run before any click, since btnClicked uses the stored producer UI.
    /// </summary>
    public void setup(ElementUpgradeType t, ProducerUI prodUI){
        myType = t;
        myElementUI = prodUI;
    }

    public void updateValues(string descrip, double costo){
        cost = costo;
        this.descriptionLabel.text = descrip;
        costLabel.text = MainScript.toString(costo);
        GetComponent<TooltipScript>().text = UpgradeManager.Tooltip(myType);
    }

    public void btnClicked(){
        myElementUI.upgradeButtonPressed(this);
    }



}

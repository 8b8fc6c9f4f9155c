/*
 * Refreshes the top bar each frame from shared game state: money figures, efficiency as a
 * percentage and image fill, and the efficiency-bonus tooltip text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour
{
    public TMP_Text moneyLabel;
    public TMP_Text moneyXSec;
    public TMP_Text supermoneyLabel;
    public TMP_Text efficientLabel;
    public Image efficiencyImage;
    public TooltipScript tooltip;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        moneyLabel.text = MainScript.toString(MainScript.instance.money);
        supermoneyLabel.text = MainScript.toString(MainScript.instance.superMoney);
        double ef = EfficientProductionCalculator.main.efficiency;
        // An efficiency of 0.756 reads "Efficiency: 75.6%" and fills the image to 0.756.
        efficientLabel.text = "Efficiency: " + (ef * 100.0).ToString("0.0") + "%";
        efficiencyImage.fillAmount = (float)ef;
        moneyXSec.text = MainScript.toString(MoneyPerSecondCalculator.main.moneyPerSec) + "/s";
        // The bonus is a multiplier shown as its excess over one; 1.25 reads 25%.
        tooltip.text = "Current efficiency increase value by\n" +(SellableProduct.totalEffiencyBonus()*100-100).ToString("0") + "%\nEfficiency will drop if your storages are full";
    }
}

/*
 * Popup that explains a gift and applies it. set stores the gift type and writes its description;
 * either button then calls activateBonus, which passes a multiplier to the matching MainScript
 * effect, and destroys the popup. doubleEffectBTN spends one super currency for a multiplier of 2
 * when the player has it.
 */
using UnityEngine;
using TMPro;

public class GiftTooltip : MonoBehaviour
{
    public TMP_Text description;
    GiftType type;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void set(GiftType t) {
        type = t;
        string text = string.Empty;
        switch(t){
            case GiftType.oneMinuteEarnings:
                text = "Gain one minute of you current income";
                break;
            case GiftType.increaseWorkerSpeed:
                text = "Increase the worker speed by 50% for 25 sec.";
                break;
            case GiftType.superClick:
                // The per-click amount is worked out once here, from the current money per second
                // plus 1, and is not kept up to date.
                text = "Increases click effect by 100% and each click generate " + MainScript.toString(MoneyPerSecondCalculator.main.moneyPerSec + 1) + " money.\n Last 10 sec";
                break;
            case GiftType.superCurrency:
                text = "Gain 2 super currency";
                break;
        }
        description.text = text;
    }

    public void btnClicked() {
        activateBonus(1);
        Destroy(this.gameObject);
    }

    public void activateBonus(double bonus) {
        if (type == GiftType.increaseWorkerSpeed)
        {
            MainScript.instance.doubleWorkerEfficiency(bonus);
        }
        else if (type == GiftType.oneMinuteEarnings)
        {
            MainScript.instance.oneMinuteEarnings(bonus);
        }
        else if (type == GiftType.superClick)
        {
            MainScript.instance.superClick(bonus);
        }
        else {
            MainScript.instance.superMoney += 2;
            ZPlayerPrefs.SetInt("ExtraSuperMoney", ZPlayerPrefs.GetInt("ExtraSuperMoney") + 2);
            ZPlayerPrefs.SetInt("TotalSuperMoney", Prestige.TotalPoints());
        }
    }

    public void doubleEffectBTN() {
        if(MainScript.instance.superMoney >= 1){
            activateBonus(2);
            MainScript.instance.superMoney--;
        }else{
            activateBonus(1);
        }
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Prestige panel. Start keeps one shop object for the platform, builds one PrestigeUpgradeElement
 * per PrestigeType and begins refreshing the reset texts. The upgrade, refund, prestige reset and
 * hard reset buttons change MainScript's super currency and saves through Prestige, then refresh
 * the affected elements. Cash purchases are passed to IAP by index.
 */
using UnityEngine;
using TMPro;
using System;

public class PrestigeMenu : MonoBehaviour
{
    private bool isOpen;
    public GameObject mobileShop;
    public GameObject kongShop;
    public GameObject prefabOfTheUpgrade;
    public Transform upgradeElementContainer;
    public TooltipScript moneyGainReset;
    public TMP_Text reset;
    private string gameId = "mobile";
    public DateTime lastClick;

    /// <summary>
    /// True only while gameId is "mobile", which decides which shop Start keeps.
    /// </summary>
    private bool isMobile
    {
        get
        {
            return gameId == "mobile";
        }
    }

    public void openCloseMenu()
    {
        isOpen = !isOpen;
        GetComponent<Animator>().SetBool("open", isOpen);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (isMobile) {
            Destroy(kongShop);
        }
        else {
            Destroy(mobileShop);
        }            
        lastClick = DateTime.Now;
        foreach (PrestigeType type in System.Enum.GetValues(typeof(PrestigeType)))
        {
            GameObject elem = Instantiate(prefabOfTheUpgrade);
            elem.transform.SetParent(upgradeElementContainer);
            // SetParent keeps world scale, so each element's local scale is reset to one under the
            // container.
            elem.transform.localScale = Vector3.one;

            elem.GetComponent<PrestigeUpgradeElement>().type = type;
            elem.GetComponent<PrestigeUpgradeElement>().menu = this;
            elem.GetComponent<PrestigeUpgradeElement>().updateValues();
        }
        // Refreshes the reset texts after 1 second and then every 2 seconds.
        InvokeRepeating("updateString", 1, 2);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void updateString()
    {
        reset.text = "Reset all perks except those bought with super currency and gain\n" + MainScript.instance.gainedPrestige().ToString() + " super currency\n";
        // The estimated starting money after a reset: current total points minus 30, plus the
        // points this reset would grant, passed through PrestigePointsToMoney.
        moneyGainReset.text = "On the next reset you'll start with\n" + MainScript.toString(MainScript.PrestigePointsToMoney(Prestige.TotalPoints() - 30 + MainScript.instance.gainedPrestige())) + "\nmoney";
    }

    public void resetPrestige() {
        // Prestige.Reset returns the new super currency balance; every child element is then
        // refreshed and everything is saved.
        MainScript.instance.superMoney = Prestige.Reset();

        var elements = GetComponentsInChildren<PrestigeUpgradeElement>();
        foreach (var item in elements)
        {
            item.updateValues();
        }

        MainScript.instance.SaveAll();
    }
    public void upgradeButtonPressed(PrestigeUpgradeElement elem)
    {
        MainScript.instance.tryPrestigeUpgrade(elem.type);
        elem.updateValues();
    }
    public void decreaseButtonPressed(PrestigeUpgradeElement elem)
    {
        // DecreaseLevel returns the refund, which is credited back to super currency.
        MainScript.instance.superMoney += Prestige.DecreaseLevel(elem.type);
        elem.updateValues();
    }

    public void HardReset() {
        // A hard reset needs two clicks within one second; each click restarts the window.
        if ((DateTime.Now - lastClick).TotalSeconds < 1) {
            MainScript.instance.resetHARD();
        }
        lastClick = DateTime.Now;
    }

    /// <summary>
    /// Indexes 0 and 1 buy the small and big timeskip and 2 buys extra cash; any other index does
    /// nothing.
    /// </summary>
    public void BuyCashItem(int index) { // Buy Cash items
        if (index == 0) {
            IAP.BuyTimeskipSmall();
        }
        if (index == 1) {
            IAP.BuyTimeskipBig();
        }
        if (index == 2) {
            IAP.BuyExtraCash();
        }
    }
}

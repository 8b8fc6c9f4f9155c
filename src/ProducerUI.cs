/*
 * Panel for one ProducingElement. Start sets the sprites, builds one ingredient display per
 * product and starts two timed routines. Update drives the progress and ingredient fills every
 * frame, while Update200 refreshes the labels, recipe arrows and tooltip every 0.2 seconds. The
 * buttons pass workers, manual work, recipe changes and upgrades to the element or MainScript, and
 * play a click unless muted.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;

public class ProducerUI : MonoBehaviour
{
    public Image bgFillingImage;

    public Image myFillingImage;
    public TMP_Text workerLabel;
    public TMP_Text productionTimeLabel;
    public GameObject upgradePanel;
    public GameObject nextRecipe;
    public GameObject prevRecipe;
    public GameObject upgradeButton;

    public TooltipScript tooltip;

    public AudioSource audioEffect;
    public ProducingElement myElem;
    SellableProduct seller;
    /// <summary>
    /// Filled in setupRequiredItem in the same order as myElem.productAvaibles; Update indexes both
    /// lists with the same i.
    /// </summary>
    List<IngredientDisplayer> Ingredients = new List<IngredientDisplayer>();

    // Start is called before the first frame update
    void Start()
    {
        // Active but scaled to zero, so the panel is hidden while its objects stay active; opening
        // and closing only change the scale.
        upgradePanel.SetActive(true);
        upgradePanel.transform.localScale = Vector3.zero;
        myFillingImage.sprite = myElem.template.productedItem.GetComponent<SpriteRenderer>().sprite;
        bgFillingImage.sprite = myFillingImage.sprite;

        setupRequiredItem();
        seller = myElem.template.productedItem.GetComponent<SellableProduct>();
        audioEffect = GetComponent<AudioSource>();

        Invoke("deactivateButtons", 0.5f);
        // A delay of 0 runs the first refresh right away; the method then reschedules itself.
        Invoke("Update200", 0);
    }

    void deactivateButtons()
	{
        // New players, with a lifetime under 2000 and money under 1000, lose the upgrade button
        // for 120 seconds.
        if (MainScript.instance.lifeTime < 2000 && MainScript.instance.gameMoney < 1000)
        {
            upgradeButton.SetActive(false);
            Invoke("activateUpgrades", 120);
        }
    }

    void activateUpgrades(){
        upgradeButton.SetActive(true);
    }

    void setupRequiredItem()
    {
        Transform t = transform.Find("RequiredProductionElements");

        // Clears the existing children before adding one displayer per available product.
        foreach (Transform item in t.transform)
        {
            Destroy(item.gameObject);
        }

        foreach (var item in myElem.productAvaibles)
        {
            GameObject g = Instantiate(Resources.Load("Ingredient Displayer") as GameObject);
            g.transform.SetParent(t);
            Ingredients.Add(g.GetComponent<IngredientDisplayer>());
            g.GetComponent<IngredientDisplayer>().icon.sprite = item.GetComponent<SpriteRenderer>().sprite;
        }
    }

    void Update200()
    {
        workerLabel.text = myElem.workers.ToString();
        productionTimeLabel.text = myElem.productionTimeS.ToString("0.00");
        // At the production-time floor, the label gets a MAX suffix and Update shows the bar as
        // full.
        if (myElem.productionTimeS == MainScript.instance.MAXPROD)
        {
            productionTimeLabel.text += "(MAX)";
        }

        // Producers with a single recipe never show the arrows. Others show them once either
        // factory is bought, and otherwise keep their current state.
        if (myElem.recipes.Count == 1)
        {
            nextRecipe.SetActive(false);
            prevRecipe.SetActive(false);
        }else if(MainScript.instance.isCheeseBought || MainScript.instance.isMeatBought){
            nextRecipe.SetActive(true);
            prevRecipe.SetActive(true);
        }

        tooltip.text = "Bonus Spd:\n" + MainScript.toString(myElem.totalSpeed) + "%";
        tooltip.text += "\nFilling Bonus:\n" + MainScript.toString(myElem.storageBonusSpeed()*100) + "%";
        if (seller)
        {
            tooltip.text += "\nSelling Value:\n" + MainScript.toString(seller.effectiveValue);
        }
        // Reschedules itself, so this refresh repeats every 0.2 seconds.
        Invoke("Update200", 0.2f);
    }

    // Update is called once per frame
    void Update()
    {
        myFillingImage.fillAmount = (float)myElem.pctWorkDone;
        if (myElem.productionTimeS == MainScript.instance.MAXPROD)
        {
            myFillingImage.fillAmount = 1;
        }

        for (int i = 0; i < myElem.productAvaibles.Count; i++) {
            // Float division gives each ingredient's share of storage, for example 3 entered of 10
            // gives 0.3. The icons shake while the element is not ready to produce.
            Ingredients[i].fill.fillAmount = (float)myElem.enteredProduct[i] / myElem.storage;
            Ingredients[i].GetComponent<Animator>().SetBool("shake", !myElem.readyToProduce);            
        }
    }

    public void ChangeWorker(int val)
    {
        MainScript.instance.IncreaseWorker(myElem, val);
        playSound();
    }

    public void WorkButtonClicked()
    {
        myElem.DoWork();
        playSound();
    }

    public void UpgradeButtonClicked()
    {
        upgradePanel.transform.localScale = Vector3.one;
        upgradeButton.SetActive(false);
        playSound();
    }

    public void UpgradePanelClose()
    {
        upgradePanel.transform.localScale = Vector3.zero;
        upgradeButton.SetActive(true);
        playSound();
    }

    public void ChangeRecipe(int val)
    {
        // The recipe switch changes the template, so the sprites and seller are read again from
        // the new product.
        myElem.ChangeRecipe(val);
        myFillingImage.sprite = myElem.template.productedItem.GetComponent<SpriteRenderer>().sprite;
        bgFillingImage.sprite = myFillingImage.sprite;
        seller = myElem.template.productedItem.GetComponent<SellableProduct>();
        playSound();
    }

    public void upgradeButtonPressed(UpgradeElement element)
    {
        MainScript.instance.tryUpgrade(myElem, element.myType);
        updateStringUpgradeElementUI(element);
    }
    public void updateStringUpgradeElementUI(UpgradeElement element)
    {
        // The label shows the cost of the next level and the effect going from this level to the
        // next.
        int level = myElem.upgradeLevels.getLevelForType(element.myType);
        double price = UpgradeManager.UpgradeCost(element.myType, level);
        element.updateValues(UpgradeManager.UpgradeDescription(element.myType, level), price);
    }

    private void playSound(){
        if (!MainScript.muted) {
            audioEffect.Play();
        }
    }
}

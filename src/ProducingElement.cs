/*
 * Runs one production machine. Input items arrive by 2D trigger and are counted per distinct
 * input, up to 20 each. While the selected recipe's inputs are present, a countdown advances each
 * frame; when it expires, one of each input is consumed and outputQuantity pooled items are
 * emitted. Cycle length comes from workers, upgrades, prestige and storage fill, clamped by
 * MainScript.MAXPROD. Player clicks through DoWork shorten the countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ProducingElement : MonoBehaviour
{
    public List<ProductionTemplate> recipes;
    public Transform exitPoint;
    private int selectedRecipe = 0;
    public int workers;
    public GlobalUpgradeType t = GlobalUpgradeType.pizzaSpeed;
    public ElementUpgrader upgradeLevels = new ElementUpgrader();    
    private double productionTime;    
    /// <summary>
    /// One counter per entry of productAvaibles, index for index. SetupProduction keeps the two the
    /// same length.
    /// </summary>
    public int[] enteredProduct = new int[0];
    /// <summary>
    /// Click budget. It refills at 1 per second up to 5, and each effective click spends 0.2.
    /// </summary>
    public float possibleClicks = 5;

    public ProductionTemplate template
    {
        get { return recipes[selectedRecipe]; }
    }

    public bool readyToProduce
    {
        get { return CheckIfWorkorderPossible(); }
    }

    public int storage
    {
        get { return 20; }
    }

    private double filledBonus
    {
        get
        {
            return upgradeLevels.filledBonus;
        }
    }

    public List<GameObject> productAvaibles
    {
        get
        {
            List<GameObject> avaibleInput = new List<GameObject>();
            // Built from every recipe, not just the selected one. Slot indices therefore stay
            // stable when the recipe changes.
            foreach (var template in this.recipes)
            {
                foreach (var input in template.requiredItem)
                {
                    if (!avaibleInput.Contains(input))
                    { 
                        avaibleInput.Add(input);
                    }
                }
            }
            return avaibleInput;
        }
    }

    public double pctWorkDone
    {
        get
        {
            // productionTime counts down from the template time, so this goes from 0 to 1 as a
            // cycle progresses.
            return (template.productionTime-productionTime)/template.productionTime;
        }
    }

    public double workerBonus
    {
        get
        {
            double w = workers + Prestige.Effect(PrestigeType.prestige_Worker) + upgradeLevels.robotWorkers;
            // Example: 5 total workers at efficiency 1, with no storage effect or fill bonus, give
            // (5/5)^0.71 + 1 = 2.
            return (UpgradeManager.UpgradeEffect(ElementUpgradeType.storage, upgradeLevels.storageLevel)+1)* (storageBonusSpeed()+1) * (Math.Pow(w * MainScript.instance.workerEfficiency / 5, 0.71f)+1);
        }
    }

    public double productionTimeS
    {
        get {
            // Seconds per cycle. Example: a base time of 2, no speed prestige, workerBonus 2 and
            // global effect 1 give 1 s. It never goes below MAXPROD.
            return MainScript.Clamp(Prestige.Effect(PrestigeType.prestige_SpeedIncome) * template.productionTime / workerBonus / GlobalUpgradeManager.Effect(t), MainScript.instance.MAXPROD, 999999);
        }        
    }
    
    public double totalSpeed
    {
        // Percent faster than the base time: base 2 at 1 s shows 100.
        get { return (template.productionTime / (productionTimeS) - 1)*100; }
    }
    

    // Start is called before the first frame update
    void Start()
    {
        this.workers = ZPlayerPrefs.GetInt(this.name + " workers");
        this.upgradeLevels.name = this.name;
        this.upgradeLevels.Load();                
        SetupProduction();
    }

    void SetupProduction()
    {
        productionTime = this.template.productionTime;        
        // Resizes to the distinct-input count, copying old counts only for indices that still
        // exist.
        int[] newProductCompound = new int[productAvaibles.Count];
        for (int i = 0; i < this.enteredProduct.Length; i++)
        {
            if (i<newProductCompound.Length)
                newProductCompound[i] = this.enteredProduct[i];
        }
        enteredProduct = newProductCompound;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.template)
        {
            ProductionUpdate();
        }

        if (possibleClicks < 5)
            possibleClicks += Time.deltaTime;
        else
            possibleClicks = 5;
    }

    void ProductionUpdate()
    {
        if (this.readyToProduce)
        {
            // Scaled so that one cycle of template time drains in productionTimeS real seconds.
            productionTime -= (Time.deltaTime / productionTimeS) * template.productionTime;
            
            if (productionTime < 0)
            {
                productionTime = template.productionTime;
                ProductionReady();
            }
        }
    }
    
    void ProductionReady()
    {
        for (int i = 0; i < template.outputQuantity; i++)
        {
            // Items are spawned 0.1 s apart. Inputs are consumed immediately, not after the last
            // spawn.
            Invoke("produceObject", i / 10f);
        }        
        consumeItemAfterProduction();
    }

    public double storageBonusSpeed()
    {
        // With no inputs, the full fill bonus applies. Otherwise the bonus scales with the
        // selected recipe's slot.
        if (this.enteredProduct.Length < 1)
            return filledBonus;
        int storage_id = selectedRecipe;
        // With two input slots, recipe 0 gets no fill bonus and recipe n uses slot n − 1.
        if (this.enteredProduct.Length == 2)
        {
            if (this.selectedRecipe == 0)
                return 0;
            else
                storage_id--;
        }
        // Example: 10 of 20 stored gives half the fill bonus.
        double percentage = ((double)this.enteredProduct[storage_id]/this.storage);
        return percentage * filledBonus;
    }

    void produceObject()
    {
        GameObject temp = PoolingManager.Create(this.template.productedItem.name);
        temp.transform.SetParent(this.transform);
        temp.GetComponent<SpriteRenderer>().enabled = MainScript.showTexture;
        EfficientProductionCalculator.increaseProducted();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matched by name, which works because pooled clones carry their prefab's name.
        int input = productAvaibles.FindIndex(g => g.name == collision.name );
        if (input != -1)
        {
            PoolingManager.Delete(collision.gameObject);
            // Items arriving at a full slot of 20 are destroyed and counted as dumped, unless the
            // Keeping efficiency roll spares the count.
            if (this.enteredProduct[input] < this.storage)
                this.enteredProduct[input]++;
            else if (!Roll(UpgradeManager.UpgradeEffect(ElementUpgradeType.efficiencyLoss, upgradeLevels.getLevelForType(ElementUpgradeType.efficiencyLoss))))
                EfficientProductionCalculator.increaseDumped();
        }
    }

    void consumeItemAfterProduction()
    {
        foreach (var nec in template.requiredItem)
        {
            int index = productAvaibles.FindIndex(g => g.name == nec.name );
            this.enteredProduct[index]--;
        }
    }

    bool CheckIfWorkorderPossible()
    {        
        foreach (var nec in template.requiredItem)
        {
            int index = productAvaibles.FindIndex(g => g.name == nec.name );            
            // Each required input must have at least one stored. A recipe with no required items
            // is always ready.
            if (this.enteredProduct[index] <= 0)            
                return false;
        }
        return true;
    }

    public int ResignWorkers()
    {
        int w = workers;
        workers = 0;
        return w;
    }

    public void ChangeRecipe(int val)
    {
        // C# % keeps the sign, so with 3 recipes, stepping −1 from 0 gives −1, which wraps to 2.
        int recipe = (selectedRecipe+val) % this.recipes.Count;        
        selectedRecipe = recipe<0 ? recipes.Count-1 : recipe;
        SetupProduction();
    }

    bool Roll(double chanche)
    {
        // Returns true when the roll is at or below the given chance.
        double roll = UnityEngine.Random.Range(0f, 1f);
        if (roll <= chanche)
        {
            return true;
        }
        return false;
    }


    public void DoWork()
    {
        // While a click boost runs, every click pays one second of average income plus 1, even
        // when nothing can be produced.
        if (MainScript.instance.bonusClick != 1)
        {
            MainScript.increaseMoney( MoneyPerSecondCalculator.main.moneyPerSec + 1);
        }

        if (readyToProduce && possibleClicks >= 1)
        {
            // The click removes clickEffect × (1 + base time / 50) of countdown. With effect 1 and
            // a base of 10, that is 1.2, or 2.4 under the click boost.
            double bonus = GlobalUpgradeManager.Effect(GlobalUpgradeType.clickEffect) + GlobalUpgradeManager.Effect(GlobalUpgradeType.clickEffect) / 50 * template.productionTime;
            bonus *= MainScript.instance.bonusClick;
            bonus /= (Prestige.prestige_Efficiency+1);
            // A click worth more than a whole cycle completes it at once, instead of driving the
            // countdown negative.
            if (bonus > template.productionTime)
            {
                ProductionReady();
            }
            else
            {
                productionTime -= bonus;
            }
            possibleClicks -= 0.2f;            
        }
    }
}

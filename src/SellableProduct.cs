/*
 * Computes a product's sale value from its base value, global value upgrades, production
 * efficiency and prestige income multipliers.
 */
using System;
using UnityEngine;

public class SellableProduct : MonoBehaviour
{

    public double initialValue = 1;
    
    public double effectiveValue
    {
        get { return valueFor(initialValue); }
    }


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    private static double valueFor(double initial)
    {        
        // Example: an initial value of 1 with no upgrades and efficiency bonus 0 stays 1, while
        // one speed-prestige level doubles it to 2.
        double value = initial;
        value += GlobalUpgradeManager.Effect(GlobalUpgradeType.pizzaValue);
        value *= GlobalUpgradeManager.Effect(GlobalUpgradeType.pizzaValuePCT);
        value *= totalEffiencyBonus();
        value *= Prestige.Effect(PrestigeType.prestige_BonusIncome) + 1;
        // Offsets the slower cycles that the same prestige level causes in ProducingElement.
        value *= prestigeIncomeMod();
        return value;
    }


    private static double prestigeIncomeMod()
    {
        return Prestige.Effect(PrestigeType.prestige_SpeedIncome);
    }

    public static double totalEffiencyBonus()
    {
        // Grows with the square of measured efficiency and never drops below 1 when the upgrade
        // effect is non-negative.
        return GlobalUpgradeManager.Effect(GlobalUpgradeType.efficiencyBonus) * Math.Pow(EfficientProductionCalculator.main.efficiency, 2) + 1;
    }
}

/*
 * Keeps the permanent prestige upgrade levels as static state, loaded from ZPlayerPrefs when the
 * class is first used. MainScript spends superMoney on levels through Cost and IncreaseLevel, and
 * the levels feed income, worker and speed bonuses through Effect. TotalPoints values the levels
 * together with unspent superMoney; this total is what MainScript's cheat check and reset logic
 * compare against.
 */
using System;
using UnityEngine;

public static class Prestige
{
    /// <summary>
    /// Field initializers run on first access to the class, so the levels come from whatever is
    /// saved at that moment.
    /// </summary>
    private static int prestige_BonusIncome = ZPlayerPrefs.GetInt("prestige_BonusIncome", 0, true);
    private static int prestige_Worker = ZPlayerPrefs.GetInt("prestige_Worker", 0, true);
    private static int prestige_SpeedIncome = ZPlayerPrefs.GetInt("prestige_SpeedIncome", 0, true);
    public static int prestige_Efficiency = ZPlayerPrefs.GetInt("prestige_Efficiency", 0, true);
    private static int prestige_offline = ZPlayerPrefs.GetInt("prestige_offline", 0, true);

    private static void Load()
    {
        prestige_BonusIncome = ZPlayerPrefs.GetInt("prestige_BonusIncome", 0, true);
        prestige_Worker = ZPlayerPrefs.GetInt("prestige_Worker", 0, true);
        prestige_SpeedIncome = ZPlayerPrefs.GetInt("prestige_SpeedIncome", 0, true);
        prestige_Efficiency = ZPlayerPrefs.GetInt("prestige_Efficiency", 0, true);
        prestige_offline = ZPlayerPrefs.GetInt("prestige_offline", 0, true);
    }

    public static void UpdateSave()
    {
        ZPlayerPrefs.SetInt("prestige_BonusIncome", prestige_BonusIncome);
        ZPlayerPrefs.SetInt("prestige_Worker", prestige_Worker);
        ZPlayerPrefs.SetInt("prestige_SpeedIncome", prestige_SpeedIncome);
        ZPlayerPrefs.SetInt("prestige_Efficiency", prestige_Efficiency);
        ZPlayerPrefs.SetInt("prestige_offline", prestige_offline);
        // Requires MainScript.instance, so it must not run before MainScript.Start.
        ZPlayerPrefs.SetInt("superMoney", MainScript.instance.superMoney);
    }

    public static int TotalPoints()
    {
        // The weights times 10 (15, 20, 60) equal each level's Cost, so the sum is points spent
        // plus unspent superMoney. Example: 2 bonus-income levels, 1 worker level and 5 superMoney
        // give (3 + 2)·10 + 5 = 55. Efficiency and offline levels count 10 each.
        float sum = prestige_BonusIncome * 1.5f;
        sum += prestige_Worker * 2.0f;
        sum += prestige_SpeedIncome * 6;
        sum += prestige_Efficiency;
        sum += prestige_offline;
        sum *= 10;
        sum += MainScript.instance.superMoney;
        return (int)(sum);
    }

    public static int Reset()
    {
        // Returns the total from before zeroing; the zeroed levels and current superMoney are then
        // saved.
        int val = TotalPoints();      
        prestige_BonusIncome = 0;
        prestige_Worker = 0;
        prestige_SpeedIncome = 0;
        prestige_Efficiency = 0;        
        prestige_offline = 0;
        UpdateSave();
        return val;
    }

    public static double Effect(PrestigeType t)
    {
        return Effect(t, 0);
    }

    public static string Description(PrestigeType t)
    {
        switch (t)
        {
            case PrestigeType.prestige_BonusIncome:
                return "Bonus income" + "\n" +
                    (Effect(t, 0) * 100).ToString("0") + "%" + " > " + (Effect(t, 1) * 100).ToString("0") + "%";
            case PrestigeType.prestige_Worker:
                return "More Robots" + "\n" +
                    (Effect(t, 0)).ToString("0") + " > " + Effect(t, 1).ToString("0") + " Workers";
            case PrestigeType.prestige_SpeedIncome:
                return "Valuable production" + "\n" +
                    "x" + Effect(t, 0).ToString("0") + " > " + "x" + Effect(t, 1).ToString("0");

        }
        return "no string";
    }

    public static string Tooltip(PrestigeType t)
    {
        switch (t)
        {
            case PrestigeType.prestige_BonusIncome:
                return "Increases the revenue obtained by all type of resource.";                
            case PrestigeType.prestige_Worker:
                return "Grants an EXTRA workers to every structure.";
            case PrestigeType.prestige_SpeedIncome:
                return "Each upgrade doubles the income but halves all production speed. A must if you're at max speed";                

        }
        return "no string";
    }

    public static double Effect(PrestigeType t, int bonus)
    {
        switch (t)
        {

            case PrestigeType.prestige_BonusIncome:
                // Nearly linear at first, then steep. Level 5 gives about 0.5 (50%), while level
                // 20 gives 1.024 + 2 = 3.024.
                return Math.Pow(prestige_BonusIncome + bonus, 10) * Math.Pow(10.0, -13.0) + (prestige_BonusIncome + bonus) * 0.1;
            case PrestigeType.prestige_Worker:
                return prestige_Worker + bonus;
            case PrestigeType.prestige_SpeedIncome:
                // Doubles with each level. SellableProduct multiplies value by this, and
                // ProducingElement multiplies cycle time by it.
                return Math.Pow(2, prestige_SpeedIncome + bonus);
        }
        return 0;
    }

    public static void IncreaseLevel(PrestigeType t)
    {
        switch (t)
        {

            case PrestigeType.prestige_BonusIncome:
                prestige_BonusIncome++;
                break;
            case PrestigeType.prestige_Worker:
                prestige_Worker++;
                break;
            case PrestigeType.prestige_SpeedIncome:
                prestige_SpeedIncome++;
                break;
        }
    }

    public static int DecreaseLevel(PrestigeType t)
    {
        switch (t)
        {

            case PrestigeType.prestige_BonusIncome:
                if (prestige_BonusIncome > 0)
                {
                    prestige_BonusIncome--;
                    // Returns the flat per-level price as a refund amount, or 0 if the level is
                    // already zero or the type is not handled.
                    return Cost(t);
                }
                break;
            case PrestigeType.prestige_Worker:
                if (prestige_Worker > 0)
                {
                    prestige_Worker--;                    
                    return Cost(t);
                }
                break;
            case PrestigeType.prestige_SpeedIncome:
                if (prestige_SpeedIncome > 0)
                {
                    prestige_SpeedIncome--;                    
                    return Cost(t);
                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Only three types have a price. Any other type costs 0.
    /// </summary>
    public static int Cost(PrestigeType t)
    {
        switch (t)
        {

            case PrestigeType.prestige_BonusIncome:
                return 15;
            case PrestigeType.prestige_Worker:
                return 20;
            case PrestigeType.prestige_SpeedIncome:
                return 60;
        }
        return 0;
    }
}

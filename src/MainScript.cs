/*
 * Runs one play session of an idle production game. It holds money, workers, timed boosts and
 * factory unlocks, and persists them through ZPlayerPrefs. Start loads the saved values, then
 * schedules three callbacks: offline earnings once after 1 second, a save every 30 seconds, and a
 * cheat check every 2 seconds. Producing elements report income through increaseMoney, which feeds
 * both the balances here and MoneyPerSecondCalculator's one-second bucket. resetALL converts this
 * run's earnings into prestige points, wipes run state and reloads scene 0. resetHARD also clears
 * prestige levels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MainScript : MonoBehaviour
{
    /// <summary>
    /// Set in Start. The static helpers (increaseMoney, buyWorker, ShopEarnings) and Prestige
    /// dereference it, so they must not run before this Start.
    /// </summary>
    public static MainScript instance;
    public bool cheater;
    public static bool showTexture = true;
    public GameObject cheeseFactory;
    public GameObject meatFactory;
    /// <summary>
    /// freeWorkers is the unassigned part of totalWorkers. IncreaseWorker moves workers between
    /// this pool and elements, one-for-one.
    /// </summary>
    public int freeWorkers;
    public int totalWorkers;
    public double lifeTime;
    /// <summary>
    /// money is the spendable balance. gameMoney counts everything earned this run and is never
    /// reduced by spending. It is what gainedPrestige converts.
    /// </summary>
    public double money;
    public int superMoney;
    public double lastIncome;
    public static bool muted;
    public double currentPlayTime;
    public double gameMoney;
    public double meatPrice = 25000000000.0;
    public double cheesePrice = 50000000.0;

    public double workerEfficiency
    {
        get { return bonusProduction * GlobalUpgradeManager.Effect(GlobalUpgradeType.workerLevel) * GlobalUpgradeManager.Effect(GlobalUpgradeType.workerEffeciency); }
    }

    public double workerPrice
    {
        // Grows exponentially with the workers already owned. With 3 workers: 1.8^5.55 ≈ 26.1, so
        // the price is about 27.1.
        get { return 1 + Math.Pow(1.8, totalWorkers * 1.85); }
    }
    
    public double bonusClick = 1;
    public double bonusProduction = 1;
    float bonusClickEnd, bonusProductionEnd;

    public bool isCheeseBought
    {
        get { return cheeseFactory.activeSelf; }
    }

    public bool isMeatBought
    {
        get { return meatFactory.activeSelf; }
    }   

    public double _MAXPROD = 0.17;
    public double MAXPROD
    {
        // Used as the lower clamp on a producing element's cycle time. With bonusProduction 1 it
        // is 0.17 − 1/35 ≈ 0.141 s; during the 1.5 boost it drops to ≈ 0.127 s.
        get { return _MAXPROD - bonusProduction / 35.0; }
    }

    public double gainedPrestige()
    {
        double prev = ZPlayerPrefs.Getdouble("lifeTimeEarnings");
        double curr = gameMoney + prev;
        // The difference between the prestige for lifetime plus this run and the prestige for
        // lifetime alone. It is clamped so that rounding can never yield a negative gain.
        return Clamp(NumberToPrestige(curr) - NumberToPrestige(prev), 0, 999999);
    }

    private void Start()
    {
        instance = this;
        
        // These defaults are overwritten by LoadVariables below, which supplies its own defaults
        // of 5 money and 3 workers.
        freeWorkers = 3;
        totalWorkers = 3;
        money = 5;

        if (ZPlayerPrefs.GetInt("Cheese")==1)
            EnableCheeseFactory();
        else
            cheeseFactory.SetActive(false);

        if (ZPlayerPrefs.GetInt("Meat")==1)
            EnableMeatFactory();
        else
            meatFactory.SetActive(false);

        LoadVariables();

        ZPlayerPrefs.SetInt("TotalSuperMoney", Prestige.TotalPoints());

        // Only a fresh run (nothing earned yet) gets a head start, and only from points above 30.
        // For example, 40 total points give PrestigePointsToMoney(10) = 5 + 8 + 25 = 38.
        if (gameMoney == 0 && Prestige.TotalPoints() > 30)
            money = PrestigePointsToMoney(Prestige.TotalPoints() - 30);

        // Delayed by 1 second so that MoneyPerSecondCalculator.main and the Canvas MenuUI exist
        // when it runs.
        Invoke("offlineEarnings", 1);
        Invoke("SaveProgress", 30);

        CheckCheater();
    }

    public static double PrestigePointsToMoney(double points)
    {
        return 5 + Math.Pow(0.2 * points, 3) + Math.Pow(0.5 * points, 2);
    }

    void LoadVariables()
    {
        money = ZPlayerPrefs.Getdouble("Money", 5, true);
        superMoney = ZPlayerPrefs.GetInt("superMoney");
        freeWorkers = ZPlayerPrefs.GetInt("freeWorkers", 3, true);
        totalWorkers = ZPlayerPrefs.GetInt("totalWorkers", 3, true);
        currentPlayTime = ZPlayerPrefs.Getdouble("playTime");
        gameMoney = ZPlayerPrefs.Getdouble("currentGameEarnings");
        lifeTime = ZPlayerPrefs.Getdouble("lifeTimeEarnings");
        // Stored value 1 means sound on. A missing key defaults to 1, so the game starts unmuted.
        muted = ZPlayerPrefs.GetInt("sound", 1, true) == 1 ? false : true;
    }

    void Update()
    {
        updateGameMoney();
    }

    void updateGameMoney()
    {
        lastIncome = MoneyPerSecondCalculator.main.moneyPerSec;
        currentPlayTime += Time.deltaTime;
    }

    void SaveProgress()
    {
        SaveAll();
        Invoke("SaveProgress", 30);
    }

    public void SaveAll()
    {
        ZPlayerPrefs.Setdouble("playTime", currentPlayTime);
        // Stored as the binary form of DateTime. offlineEarnings parses it back with FromBinary to
        // measure time away.
        ZPlayerPrefs.SetString("lastPlay", DateTime.Now.ToBinary().ToString());
        ZPlayerPrefs.Setdouble("Money", money);

        ZPlayerPrefs.Setdouble("income", MoneyPerSecondCalculator.main.moneyPerSec);
        lastIncome = MoneyPerSecondCalculator.main.moneyPerSec;
        ZPlayerPrefs.SetInt("freeWorkers", freeWorkers);
        ZPlayerPrefs.SetInt("totalWorkers", totalWorkers);
        ZPlayerPrefs.Setdouble("currentGameEarnings", gameMoney);

        GlobalUpgradeManager.UpdateSave();
        
        Prestige.UpdateSave();

        ZPlayerPrefs.SetInt("sound", (muted ? 0 : 1));

        // Per-element worker counts are saved under "<object name> workers".
        // ProducingElement.Start reads the same key.
        foreach (var x in AllProducingElements)
        { 
            ZPlayerPrefs.SetInt(x.name + " workers", x.workers);
        }
        ZPlayerPrefs.Setdouble("totalEfficiency", EfficientProductionCalculator.main.TOTAL);
        KongregateAPI.sendMaxScores();
        PlayerPrefs.Save();
    }

    List<ProducingElement> AllProducingElements
    {
        get
        {
            List<ProducingElement> l = new List<ProducingElement>();
            // Found by tag on each call. Only active objects tagged "Producing Element" are
            // returned, so a disabled factory's workers are not saved.
            GameObject[] arr = GameObject.FindGameObjectsWithTag("Producing Element");
            foreach (GameObject g in arr)
            {
                l.Add(g.GetComponent<ProducingElement>());
            }
            return l;
        }
    }

    public static double NumberToPrestige(double x)
    {
        // Prestige grows very slowly with earnings. For x = 1e9: 280·2.339 − 282 − 225 ≈ 147.9,
        // which rounds to 148. Small totals such as 1 come out negative and return 0.
        double value = 280 * Math.Pow(x, 0.041) - 282 - 25 * Math.Log10(x+0.1);
        value = Math.Round(value, 0);
        if (value < 0)
            return 0;
        else
            return value;
    }


    public static void increaseMoney(double quantity)
    {
        // Every source of income should go through here so that money, the run total and the
        // per-second average stay in step.
        instance.money += quantity;
        instance.gameMoney += quantity;
        MoneyPerSecondCalculator.main.moneyThisSec += quantity;
    }

    void offlineEarnings()
    {
        // Requires a prior save. On the first launch, or after resetKeys deletes "income", nothing
        // is paid.
        if (!(ZPlayerPrefs.HasKey("lastPlay") && ZPlayerPrefs.HasKey("income")))
            return;
        
        DateTime now = DateTime.Now;
        DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(ZPlayerPrefs.GetString("lastPlay")));
        TimeSpan difference = now.Subtract(oldDate);

        double effLifetime = difference.TotalSeconds;
        // Time away is limited to the offlineTime upgrade's effect in minutes. A clock set
        // backwards still yields the 1-second minimum.
        effLifetime = Clamp(effLifetime, 1, GlobalUpgradeManager.Effect(GlobalUpgradeType.offlineTime) * 60);
        lastIncome = ZPlayerPrefs.Getdouble("income");

        // The +1 pays something even at zero income. Example: 600 s away at 10/s gives 600 × 11 =
        // 6600.
        double earnings = effLifetime * (lastIncome + 1);
        instance.money += earnings;
        instance.gameMoney += earnings;
        GameObject.Find("Canvas").GetComponent<MenuUI>().OfflineIncome(effLifetime, ZPlayerPrefs.Getdouble("income"));
        currentPlayTime += effLifetime;
    }

    public static void ShopEarnings(double hours)
    {
        // Same formula as offline earnings, but uncapped. 2 hours is 7200 s of the last saved
        // income.
        double seconds = hours * 60 * 60;
        instance.lastIncome = ZPlayerPrefs.Getdouble("income");
        double earnings = seconds * (instance.lastIncome + 1);
        instance.money += earnings;
        instance.gameMoney += earnings;
        GameObject.Find("Canvas").GetComponent<MenuUI>().OfflineIncome(seconds, ZPlayerPrefs.Getdouble("income"));
        instance.currentPlayTime += seconds;
    }

    public static double Clamp(double value, double min, double max)
    {
        return (value < min) ? min : (value > max) ? max : value;
    }

    public void ResignWorkers()
    {
        GameObject[] ps = GameObject.FindGameObjectsWithTag("Producing Element");
        foreach (GameObject p in ps)
        {
            freeWorkers += p.GetComponent<ProducingElement>().ResignWorkers();
        }
        // The loop empties every element. This assignment then returns the whole workforce to the
        // free pool.
        freeWorkers = totalWorkers;
    }

    public void IncreaseWorker(ProducingElement elem, int value)
    {
        // A positive value takes workers from the pool, a negative one returns them from the
        // element. A request the source cannot cover, or zero, changes nothing.
        if ( (value>0 && freeWorkers >= value) || (value<0 && elem.workers >= -value) )
        {
            elem.workers += value;
            freeWorkers -= value;
        }
    }

    public static double buyWorker()
    {
        if (instance.money >= instance.workerPrice)
        {
            instance.money -= instance.workerPrice;
            instance.totalWorkers++;
            instance.freeWorkers++;            
        }
        // Returns the price of the next worker, so the caller can refresh its label whether or not
        // the purchase happened.
        return instance.workerPrice;
    }

    public void tryUpgrade(ProducingElement factory, ElementUpgradeType t)
    {
        int level = factory.upgradeLevels.getLevelForType(t);
        double cost = UpgradeManager.UpgradeCost(t, level);
        // Accepted when money is at least cost − 1. Money can therefore end up to 1 below zero.
        if (cost-1 <= this.money)
        {
            this.money -= cost;
            factory.upgradeLevels.levelChange(t, level + 1);
            cost = UpgradeManager.UpgradeCost(t, level + 1);
            // Keeps buying levels while the next one costs under a thousandth of the remaining
            // money. Example: with 1e6 left and a next cost of 150 (< 999.9), it buys again.
            if (cost < (money/1000))
            {
                tryUpgrade(factory, t);
            }
        }
    }

    public void tryGlobalUpgrade(GlobalUpgradeType t)
    {
        double cost = GlobalUpgradeManager.Cost(t);
        if (cost-1 <= this.money)
        {
            this.money -= cost;
            GlobalUpgradeManager.IncreaseLevel(t);
            cost = GlobalUpgradeManager.Cost(t);
            if (cost < (money / 1000))
            {
                tryGlobalUpgrade(t);
            }
        }
    }

    public void tryPrestigeUpgrade(PrestigeType t)
    {
        int cost = Prestige.Cost(t);
        // Prestige levels are bought with superMoney, the points banked by resets, not with money.
        if (cost <= this.superMoney)
        {
            this.superMoney -= cost;
            Prestige.IncreaseLevel(t);
        }
    }

    public void upgradeWorkers()
    {
        if (money < GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel))
            return;
        money -= GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel);
        GlobalUpgradeManager.IncreaseLevel(GlobalUpgradeType.workerLevel);
    }

    public void oneMinuteEarnings(double bonus)
    {
        // Reads the saved income rather than the live average. The payout goes through
        // increaseMoney, so it also counts toward gameMoney.
        double value = Convert.ToDouble(ZPlayerPrefs.GetString("income"));
        increaseMoney(value * 60 * bonus);
    }
    
    public void doubleWorkerEfficiency(double bonus)
    {
        // Raises workerEfficiency and lowers MAXPROD for as long as the boost runs.
        bonusProduction = 1.5;
        // Boost lasts 25 seconds per unit of bonus; a boost still running keeps the later end.
        bonusProductionEnd = Math.Max(bonusProductionEnd, Time.time + 25 * (float)(bonus));
        Invoke("doubleWorkerEfficiency_END",25*(float)(bonus) );
        
    }

    void doubleWorkerEfficiency_END()
    {
        // Each scheduled end fires, but only one at or after the latest end time resets the value.
        // An earlier invoke from an overlapped boost cannot cut a longer one short.
        if (Time.time >= bonusProductionEnd)
            bonusProduction = 1;
    }

    public void superClick(double bonus)
    {
        bonusClick = 2;
        // Same overlap rule as the production boost, with 10 seconds per unit of bonus.
        bonusClickEnd = Math.Max(bonusClickEnd, Time.time + 10 * (float)(bonus));
        Invoke("superClick_END", 10 * (float)(bonus) );
    }

    void EnableMeatFactory()
    {
        meatFactory.SetActive(true);
        ZPlayerPrefs.SetInt("Meat", 1);
    }

    void EnableCheeseFactory()
    {
        cheeseFactory.SetActive(true);
        ZPlayerPrefs.SetInt("Cheese", 1);
    }

    public void buyMeat()
    {
        // Strictly more than the price is required: 2.5e10 for meat and 5e7 for cheese.
        if (money > meatPrice)
        {
            EnableMeatFactory();
            money -= meatPrice;
        }
    }

    public void buyCheese()
    {
        if (money > cheesePrice)
        {
            EnableCheeseFactory();
            money -= cheesePrice;
        }
    }




    public void resetALL()
    {
        double prev = ZPlayerPrefs.Getdouble("lifeTimeEarnings");
        double curr = gameMoney + prev;
        // The gain must be computed before lifeTimeEarnings is rewritten below; afterwards the
        // difference would be zero.
        double p = gainedPrestige();
        superMoney += (int)p;
        KongregateAPI.sendPrestigePoints( Prestige.TotalPoints() );
        KongregateAPI.sendEfficiencyLevel();
        ZPlayerPrefs.Setdouble("lifeTimeEarnings", curr);
        resetKeys();
        // Written after resetKeys, which zeroes superMoney, so the banked points survive the
        // reset.
        ZPlayerPrefs.SetInt("superMoney", superMoney);
        reloadScene();
    }

    void resetKeys()
    {
        ZPlayerPrefs.Setdouble("playTime", 0);
        GlobalUpgradeManager.ResetAll();
        ZPlayerPrefs.SetString("lastPlay", DateTime.Now.ToBinary().ToString());
        // Money is reset to 5, matching LoadVariables' default.
        ZPlayerPrefs.SetString("Money", 5.ToString());
        PlayerPrefs.DeleteKey("income");
        ZPlayerPrefs.Setdouble("currentGameEarnings", 0);

        GameObject[] ps = GameObject.FindGameObjectsWithTag("Producing Element");
        foreach (GameObject g in ps)
        {
            g.GetComponent<ProducingElement>().upgradeLevels.resetALL();
            g.GetComponent<ProducingElement>().ResignWorkers();
            ZPlayerPrefs.SetInt(g.name + " workers", 0);
        }

        // Resets to the starting workforce of 3, all free.
        ZPlayerPrefs.SetInt("freeWorkers", 3);
        ZPlayerPrefs.SetInt("totalWorkers", 3);

        ZPlayerPrefs.SetInt("Cheese", 0);
        ZPlayerPrefs.SetInt("Meat", 0);

        ZPlayerPrefs.SetInt("superMoney", 0);

        ZPlayerPrefs.Setdouble("totalEfficiency", 0);

    }

    void reloadScene()
    {
        PlayerPrefs.Save();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }

    public void resetHARD()
    {        
        Prestige.Reset();
        // Prestige.Reset saves zero levels first. resetKeys then writes fresh starting values into
        // the emptied store.
        PlayerPrefs.DeleteAll();
        resetKeys();
        reloadScene();
    }

    public void superClick_END()
    {
        if (Time.time >= bonusClickEnd)
            bonusClick = 1;
    }

    public void CheckCheater()
    {
        int extraSuperMoney = ZPlayerPrefs.GetInt("ExtraSuperMoney");
        double currPrestige = Clamp(MainScript.NumberToPrestige(ZPlayerPrefs.Getdouble("lifeTimeEarnings")), 0, 999999);
        // Expected points are the prestige implied by lifetime earnings, plus ExtraSuperMoney,
        // plus 30. Example: 148 + 0 + 30 = 178 against 300 actual differs by 122 (> 100), so the
        // flag is set.
        if (Math.Abs(currPrestige + extraSuperMoney + 30 - Prestige.TotalPoints()) > 100)
        {
            this.cheater = true;
            KongregateAPI.sendCheaterTime();
        }
        else
        {
            this.cheater = false;
        }
            
        // Reschedules itself, so the check repeats every 2 seconds for the life of the object.
        Invoke("CheckCheater", 2);
    }

    public static string toString(double val)
    {
        // Checks run from largest to smallest. Each suffix shows two decimals of its divisor, and
        // values of 1000 or less print as whole numbers.
        if (val > 1e49)
            return "42 - You broke me -";
        if (val > 1e37)
            return (val / 1e36).ToString("0.00") + "ah";
        if (val > 1e34)
            return (val / 1e33).ToString("0.00") + "ag";
        if (val > 1e31)
            return (val / 1e30).ToString("0.00") + "af";
        if (val > 1e28)
            return (val / 1e27).ToString("0.00") + "ae";
        if (val > 1e25)
            return (val / 1e24).ToString("0.00") + "ad";
        if (val > 1e22)
            return (val / 1e21).ToString("0.00") + "ac";
        if (val > 1e19)
            return (val / 1e18).ToString("0.00") + "ab";
        // Because the T tier reaches up to 1e16, values such as 5e15 print as 5000.00T. Above
        // 1e16, aa divides by 1e15, so 2e16 prints as 20.00aa.
        if (val > 1e16)
            return (val / 1e15).ToString("0.00") + "aa";
        if (val > 1e12)
            return (val / 1e12).ToString("0.00") + "T";
        if (val > 1e09)
            return (val / 1e09).ToString("0.00") + "B";
        if (val > 1e06)
            return (val / 1e06).ToString("0.00") + "M";
        if (val > 1e3)
            return (val / 1000).ToString("0.00") + "K";
        return val.ToString("0");
    }
}

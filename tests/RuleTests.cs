/*
 * Checks the game's rules against fixed numbers: station and global upgrade prices and effects,
 * prestige points and refunds, money text, worker moves and the dumped-product count. Formula
 * tests call static methods directly, while tests that read or change game state first call
 * Play.NewGame, which deletes the save, resets every static field and activates the scene. The
 * assembly attribute in Play.cs turns off parallel runs, since all tests share those statics.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void StationUpgradeCostsAndEffects()
    {
        // Level 0 storage costs 125; the repeat-buy test below depends on this price.
        Assert.Equal(125, UpgradeManager.UpgradeCost(ElementUpgradeType.storage, 0));
        Assert.Equal(327680, UpgradeManager.UpgradeCost(ElementUpgradeType.robotWorker, 1));
        Assert.Equal(0.08, UpgradeManager.UpgradeEffect(ElementUpgradeType.critical, 2), 6);
        Assert.Equal(0.04, UpgradeManager.UpgradeEffect(ElementUpgradeType.efficiencyLoss, 2), 6);
        Assert.Equal("Keeping efficiency\n4.0% > 6.0%", UpgradeManager.UpgradeDescription(ElementUpgradeType.efficiencyLoss, 2));
    }

    [Fact]
    public void GlobalUpgradeCostsAndEffects()
    {
        Play.NewGame();
        Assert.Equal(90, GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel));
        Assert.Equal(1, GlobalUpgradeManager.Effect(GlobalUpgradeType.workerLevel));
        Assert.Equal(20, GlobalUpgradeManager.Effect(GlobalUpgradeType.offlineTime));
        // One level raises the workerLevel effect from 1 to 2 and its cost from 90 to 260.
        GlobalUpgradeManager.IncreaseLevel(GlobalUpgradeType.workerLevel);
        Assert.Equal(2, GlobalUpgradeManager.Effect(GlobalUpgradeType.workerLevel));
        Assert.Equal(260, GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel));
        Assert.Equal(5000080, GlobalUpgradeManager.Cost(GlobalUpgradeType.cheeseSpeed));
        // ResetAll puts workerLevel back to level 0, so its cost is 90 again.
        GlobalUpgradeManager.ResetAll();
        Assert.Equal(90, GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel));
    }

    [Fact]
    public void PrestigePointsAndPerkRefunds()
    {
        MainScript game = Play.NewGame();
        Assert.Equal(30, Prestige.TotalPoints());
        game.superMoney = 20;
        // With 20 superMoney this call leaves the balance at 20, while the BonusIncome call below
        // leaves 5, a spend of 15.
        game.tryPrestigeUpgrade(PrestigeType.prestige_SpeedIncome);
        Assert.Equal(20, game.superMoney);
        game.tryPrestigeUpgrade(PrestigeType.prestige_BonusIncome);
        Assert.Equal(5, game.superMoney);
        Assert.Equal(20, Prestige.TotalPoints());
        Assert.Equal(15, Prestige.DecreaseLevel(PrestigeType.prestige_BonusIncome));
        // The first DecreaseLevel returns 15; a second call at level 0 returns 0.
        Assert.Equal(0, Prestige.DecreaseLevel(PrestigeType.prestige_BonusIncome));
    }

    [Fact]
    public void PrestigeFromEarningsAndMoneyFromPoints()
    {
        Assert.Equal(0, MainScript.NumberToPrestige(0));
        Assert.True(MainScript.NumberToPrestige(1e9) > MainScript.NumberToPrestige(1e6));
        Assert.Equal(1630, MainScript.PrestigePointsToMoney(50));
    }

    [Fact]
    public void MoneyTextRanges()
    {
        Assert.Equal("999", MainScript.toString(999));
        Assert.Equal("1.50K", MainScript.toString(1500));
        Assert.Equal("2.00M", MainScript.toString(2e6));
        // 1e16 still prints with the T suffix as 10000.00T, while 5e16 switches to aa.
        Assert.Equal("10000.00T", MainScript.toString(1e16));
        Assert.Equal("50.00aa", MainScript.toString(5e16));
        Assert.Equal("42 - You broke me -", MainScript.toString(1e50));
    }

    [Fact]
    public void WorkerPriceAndMoves()
    {
        MainScript game = Play.NewGame();
        // At the start of a new game the worker price is 1 + 1.8^5.55.
        Assert.Equal(1 + System.Math.Pow(1.8, 5.55), game.workerPrice, 6);
        var oven = Play.Get<ProducingElement>("Oven");
        game.IncreaseWorker(oven, 4);
        game.IncreaseWorker(oven, -1);
        // The pairs are (oven.workers, freeWorkers): after +4 then -1 they read (0, 3), and after
        // +2 then -3 they read (2, 1).
        Assert.Equal((0, 3), (oven.workers, game.freeWorkers));
        game.IncreaseWorker(oven, 2);
        game.IncreaseWorker(oven, -3);
        Assert.Equal((2, 1), (oven.workers, game.freeWorkers));
    }

    [Fact]
    public void StationUpgradeRepeatBuyChecksTheNextPrice()
    {
        MainScript game = Play.NewGame();
        var oven = Play.Get<ProducingElement>("Oven");
        game.money = 1000000;
        // A single call with 1,000,000 money raises storage to level 3 and spends 1218.75.
        game.tryUpgrade(oven, ElementUpgradeType.storage);
        Assert.Equal(3, oven.upgradeLevels.storageLevel);
        Assert.Equal(998781.25, game.money);
    }

    [Fact]
    public void KeepingEfficiencySparesTheDumpedCount()
    {
        Play.NewGame();
        var oven = Play.Get<ProducingElement>("Oven");
        var cheese = Object.Instantiate(oven.productAvaibles[0]);
        cheese.name = "Cheese";
        // The oven's first product slot is filled to its storage limit before two cheeses enter,
        // with efficiencyLoss at 50 and then at 0.
        oven.enteredProduct[0] = oven.storage;
        oven.upgradeLevels.levelChange(ElementUpgradeType.efficiencyLoss, 50);
        oven.gameObject.SendMessage("OnTriggerEnter2D", cheese.GetComponent<Collider2D>());
        oven.upgradeLevels.levelChange(ElementUpgradeType.efficiencyLoss, 0);
        oven.gameObject.SendMessage("OnTriggerEnter2D", cheese.GetComponent<Collider2D>());
        // One waited second passes before dumpedSum is read, which should then be 1.
        Play.Run("wait 1");
        Assert.Equal(1, EfficientProductionCalculator.main.dumpedSum);
    }
}

/*
 * Runs the example game end to end under xUnit, one Fact per job, driving it with the same text
 * commands the console takes. Each test starts from Play.Fresh or Play.NewGame, which hands back
 * the MainScript. It then feeds Play.Run lines such as wait, send, mouse and show, and checks
 * objects found by path, component fields, prefs and the text Play.Run returns. Prefs such as
 * Cheese are written before Play.Restart so that the restarted game starts from them.
 * PlayerLoop.objects, PlayerPrefs and UnityPurchasing.paying are static, so every test in the
 * process sees the same ones.
 */
using System;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of jobs.md, run through the example's scenes as the console runs them.
/// </summary>
public class JobTests
{
    [Fact]
    public void LoadingAndFirstStart()
    {
        Play.Fresh();
        Play.Run("wait 0.2");
        var fill = Play.Get<Image>("Loader");
        float first = fill.fillAmount;
        Play.Run("wait 0.1");
        Assert.True(fill.fillAmount > first);
        Play.Run("wait 0.3");
        // By 0.6 s of waiting the bar is full and shows the sprite named go, and one tuple compare
        // checks both.
        Assert.Equal((1f, "go"), (fill.fillAmount, fill.sprite.name));
        // Activating the scene loads the game, which first asks about the tutorial and shows 30
        // super currency in the top bar.
        Play.Run("send Loader ActivateScene", "wait 0.2");
        Assert.NotNull(GameObject.Find("Canvas/Tutorial Ask(Clone)"));
        Assert.Equal("30", Play.Text("Canvas/Top Bar/Super Currency"));
    }

    [Fact]
    public void Tutorial()
    {
        Play.NewGame();
        // Quotes keep a name with spaces as one argument. Answering true replaces the question
        // with the tutorial's first step and sets timeScale to 0.
        Play.Run("send \"Canvas/Tutorial Ask(Clone)\" tutorialAnswer true", "wait 0.1");
        Assert.Null(GameObject.Find("Canvas/Tutorial Ask(Clone)"));
        Assert.NotNull(GameObject.Find("Canvas/Tutorial(Clone)/Step 1"));
        Assert.Equal(0, Time.timeScale);
        // Each mouse press moves on one step, and after the third the tutorial is gone and
        // timeScale is back to 1.
        Play.Run("mouse 10 10 down", "wait 0.1");
        Assert.Null(GameObject.Find("Canvas/Tutorial(Clone)/Step 1"));
        Assert.NotNull(GameObject.Find("Canvas/Tutorial(Clone)/Step 2"));
        Play.Run("mouse 10 10 down", "wait 0.1", "mouse 10 10 down", "wait 0.1");
        Assert.Null(GameObject.Find("Canvas/Tutorial(Clone)"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TutorialDeclinedThenOpenedFromTheCanvas()
    {
        Play.NewGame();
        // Answering false drops the question without a tutorial, and DoTutorial on the Canvas
        // still opens it at step 1 afterwards.
        Play.Run("send \"Canvas/Tutorial Ask(Clone)\" tutorialAnswer false", "wait 0.1");
        Assert.Null(GameObject.Find("Canvas/Tutorial Ask(Clone)"));
        Assert.Null(GameObject.Find("Canvas/Tutorial(Clone)"));
        Play.Run("send Canvas DoTutorial", "wait 0.1");
        Assert.NotNull(GameObject.Find("Canvas/Tutorial(Clone)/Step 1"));
    }

    [Fact]
    public void ProductionAndSelling()
    {
        MainScript game = Play.NewGame();
        string before = Play.Run("show \"Top Bar\"");
        // Thirty seconds of play lift money past 20, change the top bar's text and give a nonzero
        // income per second, while efficiency, printed with one decimal, stays at 100.0%.
        Play.Run("wait 30");
        Assert.True(game.money > 20);
        Assert.NotEqual(before, Play.Run("show \"Top Bar\""));
        Assert.NotEqual("0/s", Play.Text("Top Bar/Income"));
        Assert.Equal("Efficiency: 100.0%", Play.Text("Top Bar/Efficiency"));
    }

    [Fact]
    public void ClickingAStation()
    {
        Play.NewGame();
        var oven = Play.Get<ProducingElement>("Oven");
        double before = oven.pctWorkDone;
        // One click plays the click sound and adds more than 5% to the oven's work.
        Assert.Contains("play click", Play.Run("send \"Oven UI\" WorkButtonClicked"));
        Assert.True(oven.pctWorkDone > before + 0.05);
        // After 26 clicks in a row, one more leaves pctWorkDone unchanged, so clicks stop adding
        // work at some limit the test does not pin down.
        for (int i = 0; i < 25; i++)
            Play.Run("send \"Oven UI\" WorkButtonClicked");
        double spent = oven.pctWorkDone;
        Play.Run("send \"Oven UI\" WorkButtonClicked");
        Assert.Equal(spent, oven.pctWorkDone);
    }

    [Fact]
    public void Workers()
    {
        MainScript game = Play.NewGame();
        // The first hire shows 3/3 and raises the price to 27, and with money set to 30 the second
        // gives 4/4 at a price of 78.
        Play.Run("send \"Bottom Bar\" buyWorker", "wait 0.1");
        Assert.Equal(("3/3", "27"), (Play.Text("Bottom Bar/Workers"), Play.Text("Bottom Bar/Worker Price")));
        game.money = 30;
        Play.Run("send \"Bottom Bar\" buyWorker", "wait 0.1");
        Assert.Equal(("4/4", "78"), (Play.Text("Bottom Bar/Workers"), Play.Text("Bottom Bar/Worker Price")));
        double slow = double.Parse(Play.Text("Oven UI/Cycle Time"));
        // Putting a worker on the oven shortens its cycle time. After the later moves and
        // ResignWorkers, the oven has none and the bar still counts 4/4.
        Play.Run("send \"Oven UI\" ChangeWorker 1", "wait 0.3");
        Assert.True(double.Parse(Play.Text("Oven UI/Cycle Time")) < slow);
        Play.Run("send \"Oven UI\" ChangeWorker -1", "send \"Oven UI\" ChangeWorker -1", "send \"Oven UI\" ChangeWorker 3", "send GameManager ResignWorkers", "wait 0.3");
        Assert.Equal(("0", "4/4"), (Play.Text("Oven UI/Workers"), Play.Text("Bottom Bar/Workers")));
        game.money = 100;
        // The worker level upgrade costs 90 here (100 down to 10) and sets its effect to 2.0.
        Play.Run("send \"Bottom Bar\" upgradeWorkerLevel");
        Assert.Equal((2.0, 10.0), (GlobalUpgradeManager.Effect(GlobalUpgradeType.workerLevel), game.money));
        // A free-worker hint shows up within 10 s and is gone again by 15 s.
        Play.Run("wait 10");
        Assert.NotNull(GameObject.Find("Bottom Bar/Free Worker Hint(Clone)"));
        Play.Run("wait 5");
        Assert.Null(GameObject.Find("Bottom Bar/Free Worker Hint(Clone)"));
    }

    [Fact]
    public void StationUpgrades()
    {
        MainScript game = Play.NewGame();
        game.money = 1000;
        // Opening the oven's upgrade panel scales it to 1 on x with four rows, and closing it sets
        // that scale back to 0.
        Play.Run("send \"Oven UI\" UpgradeButtonClicked", "wait 0.1");
        GameObject panel = GameObject.Find("Oven UI/Upgrade Panel");
        UpgradeElement[] rows = panel.GetComponentsInChildren<UpgradeElement>();
        Assert.Equal((1f, 4), (panel.transform.localScale.x, rows.Length));
        // Row #2 is the one read back as rows[1]: buying it costs 125 (1000 to 875), takes Bonus
        // Speed from 1.0% to 2.0% and prices the next level at 313.
        Play.Run("send \"Oven UI/Upgrade Panel/Rows/Upgrade Row(Clone)#2\" btnClicked");
        Assert.Equal(875, game.money);
        Assert.Equal(("Bonus Speed\n1.0% > 2.0%", "313"), (rows[1].descriptionLabel.text, rows[1].costLabel.text));
        Play.Run("send \"Oven UI\" UpgradePanelClose");
        Assert.Equal(0, panel.transform.localScale.x);
        // With Cheese set, the restarted oven still shows the bought level, and the cheese maker
        // gets a panel of three rows.
        ZPlayerPrefs.SetInt("Cheese", 1);
        Play.Restart();
        Play.Run("send \"Oven UI\" UpgradeButtonClicked", "wait 0.1");
        Assert.Equal("Bonus Speed\n1.0% > 2.0%", GameObject.Find("Oven UI/Upgrade Panel").GetComponentsInChildren<UpgradeElement>()[1].descriptionLabel.text);
        Assert.Equal(3, GameObject.Find("Cheese Maker UI/Upgrade Panel").GetComponentsInChildren<UpgradeElement>().Length);
    }

    [Fact]
    public void Recipes()
    {
        Play.NewGame();
        // Cheese set before the restart gives the oven a Next Recipe button.
        ZPlayerPrefs.SetInt("Cheese", 1);
        Play.Restart();
        Play.Run("wait 0.3");
        Assert.NotNull(GameObject.Find("Oven UI/Next Recipe"));
        // One step forward picks Cheese Pizza, worth 9, whose ingredient shelf shakes and stops
        // within 5 s. Two steps back from there land on Meat Pizza.
        Play.Run("send \"Oven UI\" ChangeRecipe 1", "wait 0.3");
        Assert.Equal("Cheese Pizza", Play.Get<Image>("Oven UI/Progress").sprite.name);
        Assert.EndsWith("Selling Value:\n9", Play.Get<ProducerUI>("Oven UI").tooltip.text);
        var shelf = Play.Get<Animator>("Oven UI/RequiredProductionElements/Ingredient Displayer(Clone)");
        Assert.True(shelf.flags["shake"]);
        Play.Run("wait 5");
        Assert.False(shelf.flags["shake"]);
        Play.Run("send \"Oven UI\" ChangeRecipe -1", "send \"Oven UI\" ChangeRecipe -1");
        Assert.Equal("Meat Pizza", Play.Get<Image>("Oven UI/Progress").sprite.name);
    }

    [Fact]
    public void GlobalUpgrades()
    {
        MainScript game = Play.NewGame();
        Play.Run("send \"Upgrades Menu\" openCloseMenu");
        Assert.True(Play.Get<Animator>("Upgrades Menu").flags["open"]);
        GlobalUpgradeElement[] rows = GameObject.Find("Upgrades Menu").GetComponentsInChildren<GlobalUpgradeElement>();
        // Nine global upgrades are listed. Worker level is not among them, because the bottom bar
        // sells it.
        Assert.Equal(9, rows.Length);
        Assert.DoesNotContain(rows, r => r.type == GlobalUpgradeType.workerLevel);
        game.money = 100;
        // Row #5, read back as rows[4], costs 20.6 of the 100 and takes Increase Price from 2 to
        // 4. The oven's tooltip then shows a selling value of 4.5.
        Play.Run("send \"Upgrades Menu/Rows/Global Upgrade Row(Clone)#5\" upgradeButtonClicked", "wait 0.3");
        Assert.Equal(79.4, game.money, 6);
        Assert.Equal("Increase Price\n2 > 4", rows[4].descLabel.text);
        Assert.EndsWith("Selling Value:\n" + MainScript.toString(4.5), Play.Get<ProducerUI>("Oven UI").tooltip.text);
        Play.Run("send \"Upgrades Menu\" openCloseMenu");
        Assert.False(Play.Get<Animator>("Upgrades Menu").flags["open"]);
    }

    [Fact]
    public void FactoriesAndZones()
    {
        MainScript game = Play.NewGame();
        // Even before the purchase, the cheese button plays the transition sound and offers the
        // factory for 50.00M, and answering false closes the offer.
        Assert.Contains("play transition", Play.Run("send Transitions buyCheese"));
        Assert.EndsWith("50.00M", Play.Text("Canvas/Factory Buy(Clone)/Text"));
        Play.Run("send \"Canvas/Factory Buy(Clone)\" buttonClick false");
        Assert.Null(GameObject.Find("Canvas/Factory Buy(Clone)"));
        game.money = 60000000;
        // With 60M, accepting costs 50M and leaves 10M. Pressing the button again zooms the camera
        // out past size 8 within a second, and it ends at x 30 and size 8.
        Play.Run("send Transitions buyCheese", "send \"Canvas/Factory Buy(Clone)\" buttonClick true");
        Assert.Equal((true, 10000000.0), (game.isCheeseBought, game.money));
        Assert.Contains("play transition", Play.Run("send Transitions buyCheese", "wait 1"));
        var cam = Play.Get<Camera>("Main Camera");
        Assert.True(cam.orthographicSize > 8);
        Play.Run("wait 15");
        Assert.Equal((30f, 8f), (cam.transform.position.x, cam.orthographicSize));
    }

    [Fact]
    public void Prestige()
    {
        MainScript game = Play.NewGame();
        Play.Run("send \"Prestige Menu\" openCloseMenu");
        Assert.True(Play.Get<Animator>("Prestige Menu").flags["open"]);
        // With a million gameMoney, after 2 s the reset button shows the super currency from
        // gainedPrestige and the tooltip shows that gain's money value.
        game.gameMoney = 1000000;
        Play.Run("wait 2");
        double gained = game.gainedPrestige();
        Assert.Contains("\n" + gained + " super currency", Play.Text("Prestige Menu/Reset"));
        Assert.Contains(MainScript.toString(MainScript.PrestigePointsToMoney(gained)), Play.Get<TooltipScript>("Prestige Menu").text);
        // From 30, the first row's upgrade costs 15. A decrease on it and an upgrade on row #2
        // leave 10, and resetPrestige gives back all 30.
        Play.Run("send \"Prestige Menu/Rows/Prestige Row(Clone)\" upgradeButtonClicked");
        Assert.Equal(15, game.superMoney);
        Play.Run("send \"Prestige Menu/Rows/Prestige Row(Clone)\" decreaseButtonClicked", "send \"Prestige Menu/Rows/Prestige Row(Clone)#2\" upgradeButtonClicked");
        Assert.Equal(10, game.superMoney);
        Play.Run("send \"Prestige Menu\" resetPrestige");
        Assert.Equal(30, game.superMoney);
        // resetALL returns to the loader. After loading, super currency is 30 plus the whole part
        // of the gain, and money is the gain converted.
        Play.Run("send GameManager resetALL", "wait 0.5");
        Assert.NotNull(GameObject.Find("Loader"));
        Play.Run("send Loader ActivateScene", "wait 0.2");
        Assert.Equal(30 + (int)gained, MainScript.instance.superMoney);
        Assert.Equal(MainScript.PrestigePointsToMoney(gained), MainScript.instance.money);
    }

    [Fact]
    public void HardResetNeedsTwoClicksWithinASecond()
    {
        Play.NewGame();
        // Over a second of real time passes before the first click, which leaves tutorialDone in
        // place. The second click clears it and goes back to the loader.
        Thread.Sleep(1100);
        Play.Run("send \"Prestige Menu\" HardReset");
        Assert.True(PlayerPrefs.HasKey("tutorialDone"));
        Play.Run("send \"Prestige Menu\" HardReset");
        Assert.False(PlayerPrefs.HasKey("tutorialDone"));
        Assert.NotNull(GameObject.Find("Loader"));
    }

    [Fact]
    public void Shop()
    {
        MainScript game = Play.NewGame();
        // A declined payment is logged, and money stays at 5.
        Assert.Contains("PaymentDeclined", Play.Run("send \"Prestige Menu\" BuyCashItem 0"));
        Assert.Equal(5, game.money);
        UnityPurchasing.paying = true;
        ZPlayerPrefs.Setdouble("income", 2);
        // Paid with income 2, item 0 adds 6 × 3600 × 3 = 64,800. Items 1 to 3 add 15 × 3600 × 3
        // more and bring super currency to 80, which is also saved under superMoney.
        Play.Run("send \"Prestige Menu\" BuyCashItem 0");
        Assert.Equal(5 + 6 * 3600 * 3, game.money);
        ZPlayerPrefs.Setdouble("income", 2);
        Play.Run("send \"Prestige Menu\" BuyCashItem 1", "send \"Prestige Menu\" BuyCashItem 2", "send \"Prestige Menu\" BuyCashItem 3");
        Assert.Equal((5 + 21 * 3600 * 3, 80), (game.money, game.superMoney));
        Assert.Equal(80, PlayerPrefs.GetInt("superMoney"));
    }

    [Fact]
    public void Gifts()
    {
        MainScript game = Play.NewGame();
        // A power-up appears within 90 s and drifts left. It is still there 24.5 s later and gone
        // a second after that.
        Play.Run("wait 90");
        var gift = Play.Get<RandomGift>("Canvas/Power Up(Clone)");
        float x = gift.transform.position.x;
        Play.Run("wait 1");
        Assert.True(gift.transform.position.x < x);
        Play.Run("wait 23.5");
        Assert.NotNull(GameObject.Find("Canvas/Power Up(Clone)"));
        Play.Run("wait 1");
        Assert.Null(GameObject.Find("Canvas/Power Up(Clone)"));
        // Another appears within 85 s more. Forced to superClick, taking it and its gift popup
        // doubles clicks for about 10 s.
        Play.Run("wait 85");
        Play.Get<RandomGift>("Canvas/Power Up(Clone)").type = GiftType.superClick;
        Play.Run("send \"Canvas/Power Up(Clone)\" btnClicked", "send \"Canvas/Gift(Clone)\" btnClicked");
        Assert.Equal(2, game.bonusClick);
        Play.Run("wait 10.2");
        Assert.Equal(1, game.bonusClick);
    }

    [Fact]
    public void GiftEffectsAndTheirDoubling()
    {
        MainScript game = Play.NewGame();
        // With income 2, a minute's earnings are 120, taking money from 5 to 125. Doubling pays
        // 240 instead, to 365, and super currency ends at 29.
        ZPlayerPrefs.Setdouble("income", 2);
        Popup(GiftType.oneMinuteEarnings).btnClicked();
        Assert.Equal(125, game.money);
        Popup(GiftType.oneMinuteEarnings).doubleEffectBTN();
        Assert.Equal((365.0, 29), (game.money, game.superMoney));
        // Doubled worker speed still holds bonusProduction at 1.5 after 30 s and has ended by 51
        // s. Doubled super currency gives 2.
        Popup(GiftType.increaseWorkerSpeed).doubleEffectBTN();
        Play.Run("wait 30");
        Assert.Equal(1.5, game.bonusProduction);
        Play.Run("wait 21");
        Assert.Equal(1, game.bonusProduction);
        game.superMoney = 0;
        Popup(GiftType.superCurrency).doubleEffectBTN();
        Assert.Equal(2, game.superMoney);
    }

    static GiftTooltip Popup(GiftType type)
    {
        // Clones the gift popup through the power-up the Canvas menu holds and sets its type, so
        // each gift effect runs without waiting for a power-up.
        GameObject popup = UnityEngine.Object.Instantiate(Play.Get<MenuUI>("Canvas").powerUp.GetComponent<RandomGift>().tooltip);
        popup.GetComponent<GiftTooltip>().set(type);
        return popup.GetComponent<GiftTooltip>();
    }

    [Fact]
    public void SavingAndOfflineIncome()
    {
        MainScript game = Play.NewGame();
        Play.Run("wait 30");
        Assert.True(PlayerPrefs.HasKey("lastPlay"));
        game.money = 500;
        game.IncreaseWorker(Play.Get<ProducingElement>("Oven"), 2);
        GlobalUpgradeManager.IncreaseLevel(GlobalUpgradeType.offlineTime);
        Play.Run("send Canvas save");
        // Income is read after the save. lastPlay is then moved an hour back, so the restart sees
        // 3600 s away.
        double income = ZPlayerPrefs.Getdouble("income");
        PlayerPrefs.SetString("lastPlay", DateTime.Now.AddHours(-1).ToBinary().ToString());
        game = Play.Restart();
        Assert.Equal(2, Play.Get<ProducingElement>("Oven").workers);
        Play.Run("wait 1");
        // Of the hour away, 1500 s count, shown as 1.50Ks, so money is 500 + 1500 × (income + 1).
        // Clicking the popup closes it.
        Assert.Equal("1.50Ks", Play.Text("Canvas/Offline Income(Clone)/Time"));
        Assert.Equal(500 + 1500 * (income + 1), game.money, 6);
        Play.Run("send \"Canvas/Offline Income(Clone)\" click");
        Assert.Null(GameObject.Find("Canvas/Offline Income(Clone)"));
    }

    [Fact]
    public void MenuToggles()
    {
        Play.NewGame();
        Play.Run("send Canvas OpenCloseMenu");
        Assert.True(Play.Get<Animator>("Canvas/Menu").flags["open"]);
        // With audio switched, a station click logs no sound and the sound icon reads sound off.
        Assert.DoesNotContain("play", Play.Run("send Canvas changeAudio", "send \"Oven UI\" WorkButtonClicked"));
        Assert.Equal("sound off", Play.Get<Image>("Canvas/Menu/Sound").sprite.name);
        // changeSpec shows low graphics within 3 s and hides at least one Pizza sprite.
        Play.Run("send Canvas changeSpec", "wait 3");
        Assert.Equal("low graphics", Play.Get<Image>("Canvas/Menu/Graphics").sprite.name);
        Assert.Contains(PlayerLoop.objects, g => g.name == "Pizza" && !g.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void Tooltips()
    {
        Play.NewGame();
        // With the mouse at (700, 100) the tooltip opens at (550, 250), 150 off on each axis.
        // Moving to (700, 300) closes it, and entering then leaving at once leaves none open.
        Play.Run("mouse 700 100", "send \"Top Bar\" Entered", "wait 0.1");
        GameObject tip = GameObject.Find("Canvas/Tooltip(Clone)");
        Assert.Equal(new Vector3(550, 250, 0), tip.transform.position);
        Assert.StartsWith("Current efficiency", tip.GetComponent<TMP_Text>().text);
        Play.Run("mouse 700 300", "wait 0.1");
        Assert.Null(GameObject.Find("Canvas/Tooltip(Clone)"));
        Play.Run("mouse 100 500", "send \"Top Bar\" Entered", "send \"Top Bar\" Exited");
        Assert.Null(GameObject.Find("Canvas/Tooltip(Clone)"));
    }

    [Fact]
    public void Kongregate()
    {
        MainScript game = Play.NewGame();
        Assert.Contains("initAPI", Play.started);
        // Once the API has loaded, a save submits IncomePerSecond and resetALL submits Prestige.
        string log = Play.Run("send KongregateAPI OnKongregateAPILoaded \"7|tester|token\"", "send Canvas save", "send GameManager resetALL");
        Assert.Contains("kongregate.stats.submit(IncomePerSecond", log);
        Assert.Contains("kongregate.stats.submit(Prestige, ", log);
        Play.Run("wait 0.5", "send Loader ActivateScene", "wait 0.2");
        // With 500 super currency in the reloaded game, a save 2.5 s later submits Cheater and no
        // income.
        MainScript.instance.superMoney = 500;
        log = Play.Run("wait 2.5", "send Canvas save");
        Assert.Contains("kongregate.stats.submit(Cheater", log);
        Assert.DoesNotContain("IncomePerSecond", log);
    }

    [Fact]
    public void Link()
    {
        Play.NewGame();
        // Outside WebGL the link script logs a note at start, and openLink logs the window.open
        // call with its URL.
        Assert.Contains("only provides functionality in WebGL", Play.started);
        Assert.Contains("window.open(http://localhost/)", Play.Run("send Canvas/Link openLink http://localhost/"));
    }

    [Fact]
    public void DragAndFloat()
    {
        Play.NewGame();
        // Screen x 1440 is a quarter width right of centre on 1920 × 1080. With an orthographic
        // half height of 8, that is 8 × 1920 / 1080 / 2 ≈ 7.11 world units. Strings are compared,
        // so float error below the printed digits doesn't matter.
        Play.Run("mouse 1440 540", "send Crate OnMouseDrag");
        Assert.Equal(new Vector3(8 * 1920f / 1080f / 2, 1, 0).ToString(), GameObject.Find("Crate").transform.position.ToString());
        float y = GameObject.Find("Floating Sign").transform.position.y;
        Play.Run("wait 0.5");
        // The floating sign's y changes within half a second.
        Assert.NotEqual(y, GameObject.Find("Floating Sign").transform.position.y);
    }

    [Fact]
    public void TextBenchmark()
    {
        Play.Fresh(2);
        Play.Run("wait 0.1");
        // Twelve TextMeshPro objects and twelve TextMesh objects show @, the latter using the
        // Arial material.
        Assert.Equal(12, PlayerLoop.objects.FindAll(g => g.GetComponent<TextMeshPro>()?.text == "@").Count);
        Assert.Equal(12, PlayerLoop.objects.FindAll(g => g.GetComponent<TextMesh>()?.text == "@" && g.GetComponent<MeshRenderer>().sharedMaterial.name == "Arial Material").Count);
    }
}

using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: scenes 0, 1 and 2 built in code, with blank placeholder art (named sprites and
/// clips), registered with the scene stand-in.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        SceneManager.builders[0] = Loader;
        SceneManager.builders[1] = Game;
        SceneManager.builders[2] = Benchmark;
    }

    static GameObject Make(string name, Transform parent, float x = 0)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.position = new Vector3(x, 0, 0);
        return g;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }

    static TMP_Text Label(string name, Transform parent, string text = "")
    {
        TMP_Text label = Add<TMP_Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    static void Loader()
    {
        var loader = Add<SceneLoader>("Loader", null);
        loader.fillme = loader.gameObject.AddComponent<Image>();
        loader.fillme.sprite = new Sprite { name = "loading" };
        loader.goImg = new Sprite { name = "go" };
    }

    static void Benchmark()
    {
        Add<TMPro.Examples.Benchmark03>("Benchmark TextMeshPro", null).SpawnType = 0;
        var legacy = Add<TMPro.Examples.Benchmark03>("Benchmark TextMesh", null);
        legacy.SpawnType = 1;
        legacy.TheFont = new Font { name = "Arial", material = new Material { name = "Arial Material" } };
    }

    static void Game()
    {
        var manager = Add<MainScript>("GameManager", null);
        GameObject gm = manager.gameObject;
        gm.AddComponent<MoneyPerSecondCalculator>();
        gm.AddComponent<EfficientProductionCalculator>();
        var pooling = gm.AddComponent<PoolingManager>();
        gm.AddComponent<IAP>();
        Add<KongregateAPI>("KongregateAPI", null);
        var cam = Make("Main Camera", null);
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>().orthographicSize = 8;
        cam.AddComponent<CameraMovement>();

        Transform prefabs = Make("Prefabs", null).transform;
        prefabs.gameObject.SetActive(false);
        GameObject pizza = Product("Pizza", 1, prefabs), cheesePizza = Product("Cheese Pizza", 6, prefabs), meatPizza = Product("Meat Pizza", 40, prefabs);
        GameObject cheese = Product("Cheese", 0, prefabs), meat = Product("Meat", 0, prefabs);
        pooling.objectToPool = new List<GameObject> { pizza, cheesePizza, meatPizza, cheese, meat };
        GameObject stationRow = Row<UpgradeElement>("Upgrade Row", prefabs, out TMP_Text desc, out TMP_Text cost, out Image button);
        stationRow.GetComponent<UpgradeElement>().descriptionLabel = desc;
        stationRow.GetComponent<UpgradeElement>().costLabel = cost;
        stationRow.GetComponent<UpgradeElement>().button = button;

        Transform factory = Make("Pizza Factory", null).transform;
        ProducingElement oven = Station("Oven", factory, 0, GlobalUpgradeType.pizzaSpeed, stationRow,
            Recipe("Pizza", pizza, 2), Recipe("Cheese Pizza", cheesePizza, 3, cheese), Recipe("Meat Pizza", meatPizza, 4, meat));
        Belt counter = oven.gameObject.AddComponent<Belt>();
        counter.next = Add<FoodToMoney>("Counter", factory).gameObject;
        counter.next.transform.position = new Vector3(4, 0, 0);
        manager.cheeseFactory = Make("Cheese Factory", null, 30);
        manager.meatFactory = Make("Meat Factory", null, 60);
        foreach (GameObject f in new[] { manager.cheeseFactory, manager.meatFactory })
        {
            f.SetActive(false);
            bool isCheese = f == manager.cheeseFactory;
            ProducingElement station = Station(isCheese ? "Cheese Maker" : "Butcher", f.transform, f.transform.position.x,
                isCheese ? GlobalUpgradeType.cheeseSpeed : GlobalUpgradeType.meatSpeed, stationRow,
                isCheese ? Recipe("Cheese", cheese, 3) : Recipe("Meat", meat, 4));
            station.gameObject.AddComponent<Belt>().next = oven.gameObject;
        }

        var menu = Add<MenuUI>("Canvas", null);
        Transform canvas = menu.transform;
        var top = Add<TopBarUI>("Top Bar", canvas);
        top.moneyLabel = Label("Money", top.transform);
        top.moneyXSec = Label("Income", top.transform);
        top.supermoneyLabel = Label("Super Currency", top.transform);
        top.efficientLabel = Label("Efficiency", top.transform);
        top.efficiencyImage = Picture("Efficiency Bar", top.transform, "bar");
        top.tooltip = top.gameObject.AddComponent<TooltipScript>();
        var bottom = Add<BottomBar>("Bottom Bar", canvas);
        bottom.workerLabel = Label("Workers", bottom.transform);
        bottom.workerPriceLabel = Label("Worker Price", bottom.transform);
        bottom.workerUpgradePriceLabel = Label("Worker Level Price", bottom.transform);
        bottom.tooltip = bottom.gameObject.AddComponent<TooltipScript>();
        menu.anim = Add<Animator>("Menu", canvas);
        menu.mutedImg = Picture("Sound", menu.anim.transform, "");
        menu.specImg = Picture("Graphics", menu.anim.transform, "");
        menu.Muted = new Sprite { name = "sound off" };
        menu.Unmuted = new Sprite { name = "sound on" };
        menu.lowSpec = new Sprite { name = "low graphics" };
        menu.highSpec = new Sprite { name = "high graphics" };
        var upgrades = Add<DropMenu>("Upgrades Menu", canvas);
        upgrades.gameObject.AddComponent<Animator>();
        upgrades.upgradeElementContainer = Make("Rows", upgrades.transform).transform;
        upgrades.prefabOfTheUpgrade = Row<GlobalUpgradeElement>("Global Upgrade Row", prefabs, out desc, out cost, out button);
        var globalRow = upgrades.prefabOfTheUpgrade.GetComponent<GlobalUpgradeElement>();
        globalRow.descLabel = desc;
        globalRow.costLabel = cost;
        globalRow.img = button;
        var prestige = Add<PrestigeMenu>("Prestige Menu", canvas);
        prestige.gameObject.AddComponent<Animator>();
        prestige.upgradeElementContainer = Make("Rows", prestige.transform).transform;
        prestige.prefabOfTheUpgrade = Row<PrestigeUpgradeElement>("Prestige Row", prefabs, out desc, out cost, out button);
        var perkRow = prestige.prefabOfTheUpgrade.GetComponent<PrestigeUpgradeElement>();
        perkRow.descLabel = desc;
        perkRow.costLabel = cost;
        perkRow.img = button;
        prestige.mobileShop = Make("Mobile Shop", prestige.transform);
        prestige.kongShop = Make("Kongregate Shop", prestige.transform);
        prestige.reset = Label("Reset", prestige.transform);
        prestige.moneyGainReset = prestige.gameObject.AddComponent<TooltipScript>();
        var transitions = Add<TransitionUI>("Transitions", canvas);
        transitions.pl = transitions.gameObject.AddComponent<SoundPlayer>();
        transitions.pl.clip = new AudioClip { name = "transition" };
        Add<LinkOpener>("Link", canvas);

        var sign = Add<FloatingEffect>("Floating Sign", null);
        sign.transform.position = new Vector3(0, 6, 0);
        sign.speed = 2;
        sign.distance = 0.2f;
        Add<Draggable>("Crate", null).transform.position = new Vector3(-6, 1, 0);

        var offline = Add<OfflineIncomeShower>("Offline Income", prefabs);
        offline.time = Label("Time", offline.transform);
        offline.income = Label("Income", offline.transform);
        menu.prefabOfflineIncome = offline.gameObject;
        var gift = Add<RandomGift>("Power Up", prefabs);
        gift.transform.position = new Vector3(1920, 700, 0);
        Picture("Icon", gift.transform, "gift");
        gift.tooltip = Popup<GiftTooltip>("Gift", prefabs, "").gameObject;
        gift.tooltip.GetComponent<GiftTooltip>().description = gift.tooltip.GetComponentsInChildren<TMP_Text>()[0];
        gift.SCTooltip = Popup<GiftTooltip>("Super Currency Gift", prefabs, "").gameObject;
        gift.SCTooltip.GetComponent<GiftTooltip>().description = gift.SCTooltip.GetComponentsInChildren<TMP_Text>()[0];
        menu.powerUp = gift.gameObject;
        menu.tutorial = Make("Tutorial", prefabs);
        menu.tutorial.AddComponent<TutorialScript>();
        Label("Step 1", menu.tutorial.transform, "Workers make pizzas: put them on the oven with + and -.");
        Label("Step 2", menu.tutorial.transform, "Pizzas are sold at the counter; click the oven to speed it up.");
        Label("Step 3", menu.tutorial.transform, "Spend your money on workers and upgrades.");
        menu.tutorialASK = Popup<TutorialAsk>("Tutorial Ask", prefabs, "Do you want to play the tutorial?").gameObject;
        var buy = Popup<FactoryBuy>("Factory Buy", prefabs, "");
        buy.description = buy.GetComponentsInChildren<TMP_Text>()[0];
        transitions.buyAdvice = buy.gameObject;
        bottom.freeWorkerTooltip = Label("Free Worker Hint", prefabs, "You have free workers: put them on a station.").gameObject;
        var tooltip = Add<MouseOverTooltip>("Tooltip", prefabs);
        tooltip.testo = tooltip.gameObject.AddComponent<TMP_Text>();
        var ingredient = Add<IngredientDisplayer>("Ingredient Displayer", prefabs);
        ingredient.gameObject.AddComponent<Animator>();
        ingredient.icon = Picture("Icon", ingredient.transform, "");
        ingredient.fill = Picture("Fill", ingredient.transform, "fill");
        Resources.ofScene.Add(tooltip.gameObject);
        Resources.ofScene.Add(ingredient.gameObject);
    }

    static GameObject Product(string name, double value, Transform prefabs)
    {
        GameObject g = Make(name, prefabs);
        g.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        g.AddComponent<Animator>();
        g.AddComponent<Collider2D>();
        if (value > 0)
            g.AddComponent<SellableProduct>().initialValue = value;
        return g;
    }

    static ProductionTemplate Recipe(string name, GameObject product, double seconds, params GameObject[] inputs)
    {
        var recipe = ScriptableObject.CreateInstance<ProductionTemplate>();
        recipe.name = name;
        recipe.productedItem = product;
        recipe.productionTime = seconds;
        recipe.requiredItem = new List<GameObject>(inputs);
        return recipe;
    }

    static GameObject Row<T>(string name, Transform prefabs, out TMP_Text description, out TMP_Text cost, out Image button) where T : Component
    {
        var row = Add<T>(name, prefabs).gameObject;
        row.AddComponent<TooltipScript>();
        description = Label("Description", row.transform);
        cost = Label("Cost", row.transform);
        button = Picture("Button", row.transform, "button");
        return row;
    }

    static T Popup<T>(string name, Transform prefabs, string text) where T : Component
    {
        var popup = Add<T>(name, prefabs);
        Label("Text", popup.transform, text);
        return popup;
    }

    /// <summary>
    /// A station, its UI (fills, labels, upgrade panel, recipe arrows) and its ingredient shelf.
    /// </summary>
    static ProducingElement Station(string name, Transform factory, float x, GlobalUpgradeType speed, GameObject row, params ProductionTemplate[] recipes)
    {
        var station = Add<ProducingElement>(name, factory);
        station.gameObject.tag = "Producing Element";
        station.transform.position = new Vector3(x, 0, 0);
        station.recipes = new List<ProductionTemplate>(recipes);
        station.t = speed;
        var ui = Add<ProducerUI>(name + " UI", station.transform);
        ui.myElem = station;
        ui.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        ui.tooltip = ui.gameObject.AddComponent<TooltipScript>();
        ui.bgFillingImage = Picture("Background", ui.transform, "");
        ui.myFillingImage = Picture("Progress", ui.transform, "");
        ui.workerLabel = Label("Workers", ui.transform);
        ui.productionTimeLabel = Label("Cycle Time", ui.transform);
        var panel = Add<UpgradePanel>("Upgrade Panel", ui.transform);
        panel.upgradeElementContainer = Make("Rows", panel.transform).transform;
        panel.prefabOfTheUpgrade = row;
        panel.prodUI = ui;
        ui.upgradePanel = panel.gameObject;
        ui.nextRecipe = Picture("Next Recipe", ui.transform, "arrow right").gameObject;
        ui.prevRecipe = Picture("Previous Recipe", ui.transform, "arrow left").gameObject;
        ui.nextRecipe.SetActive(false);
        ui.prevRecipe.SetActive(false);
        ui.upgradeButton = Picture("Upgrade Button", ui.transform, "upgrade").gameObject;
        Make("RequiredProductionElements", ui.transform);
        return station;
    }
}

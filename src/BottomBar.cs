/*
 * Drives the bottom bar of worker info: each frame it refreshes the free/total worker count and
 * both prices from MainScript and GlobalUpgradeManager, and while any worker sits idle it pops up
 * a short-lived reminder every ten seconds. The buttons send worker purchases and the worker-level
 * upgrade to MainScript.
 */
using UnityEngine;
using TMPro;

public class BottomBar : MonoBehaviour
{
    public TMP_Text workerLabel;
    public TMP_Text workerPriceLabel;
    public TMP_Text workerUpgradePriceLabel;

    public TooltipScript tooltip;
    public GameObject freeWorkerTooltip;

    /// <summary>
    /// Seconds left until the next idle-worker reminder; set back to 10 whenever no worker is free.
    /// </summary>
    float counter = 10;
    // Start is called before the first frame update
    void Start()
    {
        tooltip.text = GlobalUpgradeManager.Tooltip(GlobalUpgradeType.workerLevel);
    }

    // Update is called once per frame
    void Update()
    {
        workerLabel.text = MainScript.instance.freeWorkers.ToString() + "/" + MainScript.instance.totalWorkers.ToString();
        workerPriceLabel.text = MainScript.toString(MainScript.instance.workerPrice);
        workerUpgradePriceLabel.text = MainScript.toString(GlobalUpgradeManager.Cost(GlobalUpgradeType.workerLevel));

        if (MainScript.instance.freeWorkers > 0)
        {
            counter -= Time.deltaTime;
            if (counter < 0)
            {
                counter = 10;
                // The reminder is spawned under this bar and removed after 5 seconds, so while
                // workers stay idle it shows for 5 of every 10 seconds.
                GameObject g = Instantiate(freeWorkerTooltip, transform);
                Destroy(g, 5);
            }
        }
        else
        {
            counter = 10;
        }
    }

    public void buyWorker()
    {
        workerPriceLabel.text = MainScript.toString(MainScript.buyWorker());
    }

    public void upgradeWorkerLevel()
    {
        MainScript.instance.upgradeWorkers();
    }
}

/*
 * Holds one producer's four upgrade levels and stores them through ZPlayerPrefs under keys
 * prefixed by name, so name must be set before Load or Save. levelChange and levelChangeALL write
 * the levels and save at once. The two properties turn levels into effects through UpgradeManager.
 */
using UnityEngine;

public class ElementUpgrader {
    public int robotWorkerLevel, storageLevel, criticalLevel, freeProductionLevel;

    public string name;

    /// <summary>
    /// Any type other than storage, critical or robotWorker falls through to freeProductionLevel.
    /// </summary>
    public int getLevelForType(ElementUpgradeType t) {
        if (t == ElementUpgradeType.storage) {
            return storageLevel;
        }
        else if (t == ElementUpgradeType.critical) {
            return criticalLevel;
        }
        else if (t == ElementUpgradeType.robotWorker) {
            return robotWorkerLevel;
        }
        return freeProductionLevel;
    }

    public void levelChange(ElementUpgradeType t, int value) {
        if (t == ElementUpgradeType.storage)
            storageLevel = value;
        if (t == ElementUpgradeType.critical)
            criticalLevel = value;
        if (t == ElementUpgradeType.robotWorker)
            robotWorkerLevel = value;
        // freeProductionLevel is paired with efficiencyLoss, both here and in the saved key; a
        // type that matches nothing changes no level but still saves.
        if (t == ElementUpgradeType.efficiencyLoss)
            freeProductionLevel = value;
        Save();
    }

    public void levelChangeALL(int value) {
        storageLevel = value;
        criticalLevel = value;
        freeProductionLevel = value;
        robotWorkerLevel = value;
        Save();
    }

    public void Load() {
        robotWorkerLevel = ZPlayerPrefs.GetInt(name + " robotWorkerLevel");
        storageLevel = ZPlayerPrefs.GetInt(name + " storageLevel");
        criticalLevel = ZPlayerPrefs.GetInt(name + " criticalLevel");
        freeProductionLevel = ZPlayerPrefs.GetInt(name + " efficiencyLoss");
    }

    public void Save() {
        ZPlayerPrefs.SetInt(name + " robotWorkerLevel", robotWorkerLevel);
        ZPlayerPrefs.SetInt(name + " storageLevel", storageLevel);
        ZPlayerPrefs.SetInt(name + " criticalLevel", criticalLevel);
        ZPlayerPrefs.SetInt(name + " efficiencyLoss", freeProductionLevel);
    }

    /// <summary>
    /// Zeros only the saved keys; the fields keep their values until Load is called.
    /// </summary>
    public void resetALL() {
        ZPlayerPrefs.SetInt(name + " robotWorkerLevel", 0);
        ZPlayerPrefs.SetInt(name + " storageLevel", 0);
        ZPlayerPrefs.SetInt(name + " criticalLevel", 0);
        ZPlayerPrefs.SetInt(name + " efficiencyLoss", 0);
    }

    /// <summary>
    /// The critical level as a speed fraction: for example, level 2 gives 0.05 + 0.03 = 0.08.
    /// </summary>
    public double filledBonus {
        get { return UpgradeManager.UpgradeEffect(ElementUpgradeType.critical, criticalLevel); }
    }
    public double robotWorkers {
        get { return UpgradeManager.UpgradeEffect(ElementUpgradeType.robotWorker, robotWorkerLevel); }
    }
}

/*
 * Formulas for per-producer upgrades: for each ElementUpgradeType they give the effect and cost at
 * a level, a before-and-after description and a tooltip. ElementUpgrader and ProducerUI call them
 * with stored levels; unknown types give 0 or "no string".
 */
using UnityEngine;
using System;

public static class UpgradeManager {
    public static double UpgradeEffect(ElementUpgradeType t, int level) {
        double ret = 0;
        switch (t) {
            case ElementUpgradeType.robotWorker:
                // The number of robot workers equals the level.
                ret = level;
                break;
            case ElementUpgradeType.storage:
                ret = 0.01f * level;
                break;
            case ElementUpgradeType.critical:
                // Critical starts at 5% and adds 1.5% per level: level 2 gives 0.08.
                ret = 0.015f * level + 0.05;
                break;
            case ElementUpgradeType.efficiencyLoss:
                ret = 0.02f * level;
                break;
            default:
                break;
        }
        return ret;
    }

    public static double UpgradeCost(ElementUpgradeType t, int level) {
        double ret = 0;
        switch (t) {
            case ElementUpgradeType.robotWorker:
                // The twelfth power grows fast: level 0 costs 80 and level 1 costs 80 × 4096 =
                // 327,680.
                ret = 80 * Math.Pow(level + 1, 12);
                break;
            case ElementUpgradeType.storage:
                // Level 0 costs 20 × 2.5² = 125, and each level costs 2.5 times the one before.
                ret = 20 * Math.Pow(2.5, level + 2);
                break;
            case ElementUpgradeType.critical:
                // Level 0 costs 20 × 2.2³, about 212.96, and each level costs 2.2 times the one
                // before.
                ret = 20 * Math.Pow(2.2, level + 3);
                break;
            case ElementUpgradeType.efficiencyLoss:
                // Level 0 costs 5 × 2⁴ = 80, and the cost doubles per level.
                ret = 5 * Math.Pow(2, level + 4);
                break;
            default:
                break;
        }
        return ret;
    }

    public static string UpgradeDescription(ElementUpgradeType t, int level) {
		switch (t) {
			case ElementUpgradeType.robotWorker:
                return "Robot workers\n" + UpgradeEffect(t, level) + " > " + UpgradeEffect(t, level + 1);
			case ElementUpgradeType.storage:
                // Percentages are shown with one decimal: for example, storage level 3 shows 3.0%
                // > 4.0%.
                return "Bonus Speed\n" + (UpgradeEffect(t, level) * 100).ToString("0.0") + "% > " + (UpgradeEffect(t, level + 1) * 100).ToString("0.0") + "%";
			case ElementUpgradeType.critical:
                // Critical level 2 reads 8.0% > 9.5%, since the 5% base is included.
                return "Bonus to speed when filled \n" + (UpgradeEffect(t, level) * 100).ToString("0.0") + "% > " + (UpgradeEffect(t, level + 1) * 100).ToString("0.0") + "%";
			case ElementUpgradeType.efficiencyLoss:
                return "Keeping efficiency\n" + (UpgradeEffect(t, level) * 100).ToString("0.0") + "% > " + (UpgradeEffect(t, level + 1) * 100).ToString("0.0") + "%";
			default:
				return "no string";
		}
	}

    public static string Tooltip(ElementUpgradeType t) {
		switch (t) {
			case ElementUpgradeType.robotWorker:
                return "These hidden, tireless workers will permanently increase the production rate of this structure.";
			case ElementUpgradeType.storage:
                return "Increase the production speed";
			case ElementUpgradeType.critical:
                return "The more products are in storage the higher the production speed is.";
			case ElementUpgradeType.efficiencyLoss:
                return "Increases chance of not decreasing efficiency even if storage space is full.";
			default:
				return "no string";
		}
	}
}

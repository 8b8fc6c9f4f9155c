/*
 * Holds the purchased level of ten global upgrades, mirrored in ZPlayerPrefs. The static
 * initializers and Load read the levels from the save, UpdateSave writes them back, and ResetAll
 * zeroes the saved keys and then reloads. Effect turns a level into its game value, and its bonus
 * argument lets Description preview the next level. Cost prices the next level. IncreaseLevel
 * changes only the in-memory level, so UpdateSave must run for the change to persist.
 */
using UnityEngine;
using System;
static public class GlobalUpgradeManager {
	/// <summary>
	/// Each field is a level count that defaults to 0. These initializers read the saved values
	/// when the class is first used, and Load repeats the same reads.
	/// </summary>
	static int workerLevel = ZPlayerPrefs.GetInt("workerLevel", 0);
	static int workerEffeciency = ZPlayerPrefs.GetInt("workerEffeciency", 0);
	static int clickEffect = ZPlayerPrefs.GetInt("clickEffect", 0);
	static int offlineTime = ZPlayerPrefs.GetInt("offlineTime", 0);
	static int pizzaValuePCT = ZPlayerPrefs.GetInt("pizzaValuePCT", 0);
	static int pizzaValue = ZPlayerPrefs.GetInt("pizzaValue", 0);
	static int pizzaSpeed = ZPlayerPrefs.GetInt("pizzaSpeed", 0);
	static int cheeseSpeed = ZPlayerPrefs.GetInt("cheeseSpeed", 0);
	static int meatSpeed = ZPlayerPrefs.GetInt("meatSpeed", 0);
	static int efficiencyBonus = ZPlayerPrefs.GetInt("efficiencyBonus", 0);
	static public void Load()
	{
		workerLevel = ZPlayerPrefs.GetInt("workerLevel", 0);
		workerEffeciency = ZPlayerPrefs.GetInt("workerEffeciency", 0);
		clickEffect = ZPlayerPrefs.GetInt("clickEffect", 0);
		offlineTime = ZPlayerPrefs.GetInt("offlineTime", 0);
		pizzaValuePCT = ZPlayerPrefs.GetInt("pizzaValuePCT", 0);
		pizzaValue = ZPlayerPrefs.GetInt("pizzaValue", 0);
		pizzaSpeed = ZPlayerPrefs.GetInt("pizzaSpeed", 0);
		cheeseSpeed = ZPlayerPrefs.GetInt("cheeseSpeed", 0);
		meatSpeed = ZPlayerPrefs.GetInt("meatSpeed", 0);
		efficiencyBonus = ZPlayerPrefs.GetInt("efficiencyBonus", 0);
	}

	/// <summary>
	/// A level raised by IncreaseLevel is lost if Load or ResetAll runs before this writes it back.
	/// </summary>
	static public void UpdateSave()
	{
		ZPlayerPrefs.SetInt("workerLevel", workerLevel);
		ZPlayerPrefs.SetInt("workerEffeciency", workerEffeciency);
		ZPlayerPrefs.SetInt("clickEffect", clickEffect);
		ZPlayerPrefs.SetInt("offlineTime", offlineTime);
		ZPlayerPrefs.SetInt("pizzaValuePCT", pizzaValuePCT);
		ZPlayerPrefs.SetInt("pizzaValue", pizzaValue);
		ZPlayerPrefs.SetInt("pizzaSpeed", pizzaSpeed);
		ZPlayerPrefs.SetInt("cheeseSpeed", cheeseSpeed);
		ZPlayerPrefs.SetInt("meatSpeed", meatSpeed);
		ZPlayerPrefs.SetInt("efficiencyBonus", efficiencyBonus);
	}
	/// <summary>
	/// Zeroes the saved levels along with the Meat and Cheese keys, then calls Load so the
	/// in-memory fields match the cleared save.
	/// </summary>
	static public void ResetAll()
	{
		ZPlayerPrefs.SetInt("workerLevel", 0);
		ZPlayerPrefs.SetInt("workerEffeciency", 0);
		ZPlayerPrefs.SetInt("clickEffect", 0);
		ZPlayerPrefs.SetInt("offlineTime", 0);
		ZPlayerPrefs.SetInt("pizzaValuePCT", 0);
		ZPlayerPrefs.SetInt("pizzaValue", 0);
		ZPlayerPrefs.SetInt("pizzaSpeed", 0);
		ZPlayerPrefs.SetInt("cheeseSpeed", 0);
		ZPlayerPrefs.SetInt("meatSpeed", 0);
		ZPlayerPrefs.SetInt("efficiencyBonus", 0);
		ZPlayerPrefs.SetInt("Meat", 0);
		ZPlayerPrefs.SetInt("Cheese",0);
		Load();
	}
	static public string Tooltip(GlobalUpgradeType t)
	{
		switch (t) 
		{
		case GlobalUpgradeType.workerLevel:
			return "Doubles the production effect for current and future workers";

		case GlobalUpgradeType.workerEffeciency:
			return "Increases the effectiveness of all types of workers.";

		case GlobalUpgradeType.clickEffect:
			return "Increases the boosting effect of the Clicks.";
		case GlobalUpgradeType.offlineTime:
			return "Increases the maximum time of the offline income.";
		case GlobalUpgradeType.efficiencyBonus:
			return "Increases the income bonus granted by efficiency level.";
		case GlobalUpgradeType.pizzaValue:
			return "A flat increase to the price of pizzas.";
		case GlobalUpgradeType.pizzaValuePCT:
			return "Increases the price of pizzas by a set percentage.";
		case GlobalUpgradeType.pizzaSpeed:
			return "Increases the production speed of all products created in the pizza factory";
		case GlobalUpgradeType.cheeseSpeed:
			return "Increases the production speed of all products created in the cheese factory";
		case GlobalUpgradeType.meatSpeed:
			return "Increases the production speed of all products created in the meat factory";
		}
		// Reached only for a value that none of the cases cover.
		return "no string";
	}
	static public double Effect(GlobalUpgradeType t)
	{
		return Effect (t, 0);
	}
	/// <summary>
	/// Builds a "current &gt; next" line by calling Effect with bonus 0 and then 1. Multiplier
	/// effects are shown as the percentage above 1. For example, pizzaSpeed at level 2 gives 1.22
	/// and 1.33, shown as 22% &gt; 33%.
	/// </summary>
	static public string Description(GlobalUpgradeType t)
	{
		switch (t) 
		{
			case GlobalUpgradeType.workerLevel:
				return "Worker Level\n" + Effect (t, 0).ToString("0") + " > " + Effect (t, 1).ToString("0");

		case GlobalUpgradeType.workerEffeciency:
			return "Worker Speed Bonus\n" + (Effect (t, 0) * 100 - 100).ToString("0") + "% > " + (Effect (t, 1) * 100 - 100).ToString("0") + "%";

		case GlobalUpgradeType.clickEffect:
			return "Click Power\n" + (Effect (t, 0) * 10).ToString("0") + " > " + (Effect (t, 1) * 10).ToString("0");

			case GlobalUpgradeType.offlineTime:
				return "Offline Gains\n" + Effect(t, 0).ToString("0") + "m > " + Effect(t, 1).ToString("0") + "m";

			case GlobalUpgradeType.efficiencyBonus:
				// The value is shown as a plain percentage: level 0 gives 0.5, shown as 50%, and
				// level 1 gives 0.56, shown as 56%.
				return "Efficiency Bonus\n" + (Effect(t,0) * 100).ToString("0") + "% > " + (Effect(t,1) * 100).ToString("0")  + "%";

			case GlobalUpgradeType.pizzaValue:
				return "Increase Price\n" + Effect(t, 0).ToString("0") + " > " + Effect(t, 1).ToString("0");

			case GlobalUpgradeType.pizzaValuePCT:
				return "Charge Prices\n" + (Effect(t, 0) * 100 - 100).ToString("0") + "% > " + (Effect(t, 1)  * 100 - 100).ToString("0") + "%";


		case GlobalUpgradeType.pizzaSpeed:
			return "Upgrade Pizza Factory\n" + (Effect (t, 0) * 100 - 100).ToString("0") + "% > " + (Effect (t, 1) * 100 - 100).ToString("0") + "%";
		case GlobalUpgradeType.cheeseSpeed:
			return "Upgrade Cheese Factory\n" + (Effect (t, 0) * 100 - 100).ToString("0") + "% > " + (Effect (t, 1) * 100 - 100).ToString("0") + "%";
		case GlobalUpgradeType.meatSpeed:
			return "Upgrade Meat Factory\n" + (Effect (t, 0) * 100 - 100).ToString("0") + "% > " + (Effect (t, 1) * 100 - 100).ToString("0") + "%";

		}
		return "no string";
	}
	
	/// <summary>
	/// The bonus is added to the stored level before the formula runs, so bonus 1 gives the value
	/// the next purchase would produce.
	/// </summary>
	static public double Effect(GlobalUpgradeType t, int bonus)
	{
		switch (t) 
		{
			case GlobalUpgradeType.workerLevel:
				// Doubles with each level, so level 3 gives 8.
				return System.Math.Pow (2, workerLevel + bonus);

		case GlobalUpgradeType.workerEffeciency:
			// Adds about 5% per level, so level 4 gives about 1.2.
			return 1.0f + ((workerEffeciency + bonus) * 0.05f);
			case GlobalUpgradeType.clickEffect:
				return 0.25f * (clickEffect + bonus) + 0.2f;
			case GlobalUpgradeType.offlineTime:
				// Shown in minutes by Description: 20 at level 0, plus 5 for each level.
				return 20 + 5 * (offlineTime + bonus);
			case GlobalUpgradeType.efficiencyBonus:
				// Grows faster than linearly: level 0 gives 0.5, level 1 gives 0.56, and level 2
				// gives about 0.68.
				return 0.5 + System.Math.Pow(efficiencyBonus + bonus, 1.6) * 0.06;
			case GlobalUpgradeType.pizzaValuePCT:
				return 1 + System.Math.Pow(pizzaValuePCT + bonus, 1.7) * 0.06;
			case GlobalUpgradeType.pizzaValue:
				// The level plus the level raised to 1.2, so level 0 gives 0 and level 2 gives
				// about 4.3.
				return pizzaValue + bonus + System.Math.Pow(pizzaValue + bonus, 1.2f);
		case GlobalUpgradeType.pizzaSpeed:
			return 1 + 0.11f * (pizzaSpeed + bonus);
		case GlobalUpgradeType.cheeseSpeed:
			return 1 + 0.11f * (cheeseSpeed + bonus);
		case GlobalUpgradeType.meatSpeed:
			return 1 + 0.11f * (meatSpeed + bonus);

		}
		// Returned for any value that none of the cases cover.
		return 0;
	}
	/// <summary>
	/// Adds one level to the matching field without checking or charging any cost. A value that no
	/// case covers changes nothing.
	/// </summary>
	static public void IncreaseLevel(GlobalUpgradeType t)
	{
		switch (t) 
		{
		case GlobalUpgradeType.workerLevel:
			workerLevel += 1;
			break;
		case GlobalUpgradeType.workerEffeciency:
			workerEffeciency += 1;
			break;
		case GlobalUpgradeType.clickEffect:
			clickEffect += 1;
			break;
		case GlobalUpgradeType.offlineTime:
			offlineTime += 1;
			break;

		case GlobalUpgradeType.efficiencyBonus:
			efficiencyBonus += 1;
			break;
		case GlobalUpgradeType.pizzaValuePCT:
			pizzaValuePCT += 1;
			break;
		case GlobalUpgradeType.pizzaValue:
			pizzaValue += 1;
			break;
		case GlobalUpgradeType.pizzaSpeed:
			pizzaSpeed += 1;
			break;
		case GlobalUpgradeType.cheeseSpeed:
			cheeseSpeed += 1;
			break;
		case GlobalUpgradeType.meatSpeed:
			meatSpeed += 1;
			break;



		}
	}
	/// <summary>
	/// Prices the next purchase from the current level. For example, workerLevel 0 costs 50 + 0 +
	/// 10·4 = 90, and level 1 costs 50 + 50 + 160 = 260.
	/// </summary>
	public static double Cost(GlobalUpgradeType t)
	{
		switch (t) 
		{
		case GlobalUpgradeType.workerLevel:
			return (50 + 50 * workerLevel + 10 * System.Math.Pow(4,workerLevel+1));
		
		case GlobalUpgradeType.workerEffeciency:
			return 2 *  (System.Math.Pow((workerEffeciency + 1), 2)) + 10 * System.Math.Pow(2, workerEffeciency);
		
		case GlobalUpgradeType.clickEffect:
			return 2 * System.Math.Pow(2, clickEffect*0.8); 
		
		case GlobalUpgradeType.offlineTime:
			return 10*System.Math.Pow(3, offlineTime+5);
			
		case GlobalUpgradeType.efficiencyBonus:
			return 13 * System.Math.Pow(2, efficiencyBonus);
			
		case GlobalUpgradeType.pizzaValue:
			return 3 * (System.Math.Pow(pizzaValue + 1, 3)) + 8 * System.Math.Pow(2.2, pizzaValue+1);
			
		case GlobalUpgradeType.pizzaValuePCT:
			return 30 * pizzaValuePCT + 10 * System.Math.Pow(pizzaValuePCT,2) + 11 * System.Math.Pow(2, pizzaValuePCT + 1);


		case GlobalUpgradeType.pizzaSpeed:
			return 10 * System.Math.Pow(pizzaSpeed, 2) + 12 * System.Math.Pow(2, pizzaSpeed + 3);
		case GlobalUpgradeType.cheeseSpeed:
			// Cheese and meat speed costs also add a tenth of a price read from
			// MainScript.instance, so that instance must exist before these costs are requested.
			return MainScript.instance.cheesePrice/10 + 10 * System.Math.Pow(2, cheeseSpeed + 3);
		case GlobalUpgradeType.meatSpeed:
			return MainScript.instance.meatPrice/10 + 10 * System.Math.Pow(2, meatSpeed + 3);



		}
		// Returned for any value that none of the cases cover.
		return 0;
	}
}

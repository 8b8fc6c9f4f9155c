public enum GlobalUpgradeType
{
    workerLevel, workerEffeciency, clickEffect, offlineTime, pizzaValuePCT, pizzaValue, pizzaSpeed, cheeseSpeed, meatSpeed, efficiencyBonus
}

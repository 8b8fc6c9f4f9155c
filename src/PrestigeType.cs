public enum PrestigeType
{
    prestige_BonusIncome, prestige_Worker, prestige_SpeedIncome
}

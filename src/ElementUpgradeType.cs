public enum ElementUpgradeType
{
    robotWorker, storage, critical, efficiencyLoss
}

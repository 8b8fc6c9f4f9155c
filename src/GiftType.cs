public enum GiftType
{
    oneMinuteEarnings, increaseWorkerSpeed, superClick, superCurrency
}

/*
 * Averages income over a rolling 15-second window. increaseMoney adds to moneyThisSec, and once
 * per second that total is moved into a 15-slot ring buffer whose running sum yields moneyPerSec.
 */
using UnityEngine;

public class MoneyPerSecondCalculator : MonoBehaviour
{
    public static MoneyPerSecondCalculator main;

    public double[] array = new double[15];
    public double arraySum;

    private int currentSlot = 0;
    public double moneyThisSec = 0;

    // Start is called before the first frame update
    void Start()
    {
        MoneyPerSecondCalculator.main = this;
        InvokeRepeating("SecondElapsed", 1, 1);
    }

    void SecondElapsed()
    {
        // Advances to the oldest slot, then subtracts its value from the sum before overwriting
        // it, so arraySum always equals the buffer's total.
        currentSlot = (currentSlot + 1) % array.Length;
        arraySum -= array[currentSlot];
        array[currentSlot] = this.moneyThisSec;
        moneyThisSec = 0;
        arraySum += array[currentSlot];
    }

    public double moneyPerSec
    {
        // Always divides by 15. For the first 15 seconds the empty slots pull the average down: a
        // steady 30/s after 5 seconds reads 150/15 = 10.
        get { return this.arraySum / this.array.Length; }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

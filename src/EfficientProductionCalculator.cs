/*
 * Scores efficiency as the share of produced items that were not dumped over the last 30 seconds.
 * The static increase methods count events, a one-second timer rolls the counts into ring buffers,
 * and Update recomputes the score.
 */
using UnityEngine;

public class EfficientProductionCalculator : MonoBehaviour {
	public int[] productedArray = new int[30];
	public int[] dumpedArray = new int[30];
	public int productedSum;
	public int dumpedSum;
	private int currentSlot;
	private int productedThisSec;
	private int dumpedThisSec;
	public double efficiency;
	public double TOTAL;
	public static EfficientProductionCalculator main;
	double t = 1;
	// Use this for initialization
	void Start () {
		main = this;
		TOTAL = ZPlayerPrefs.Getdouble("totalEfficiency");
		InvokeRepeating ("SecondElapsed", 1, 1);
	}
	void SecondElapsed()
	{
		// Moves to the oldest slot and removes its counts from the sums before overwriting it, so
		// each sum always equals its array's total.
		currentSlot = (currentSlot + 1) % productedArray.Length;
		productedSum -= productedArray [currentSlot];
		dumpedSum -= dumpedArray [currentSlot];
		productedArray [currentSlot] = productedThisSec;
		dumpedArray [currentSlot] = dumpedThisSec;
		dumpedThisSec = 0;
		productedThisSec = 0;
		productedSum += productedArray [currentSlot];
		dumpedSum += dumpedArray [currentSlot];
		TOTAL += efficiency;
	}
	// Update is called once per frame
	void Update () {

		// Example: 20 produced and 5 dumped gives 0.75, which is squared to 0.5625. With under 10
		// produced, zero included, the score is forced to 1.
		efficiency = 1 - (double)dumpedSum /  productedSum;
		if (efficiency < 1) {
			efficiency = System.Math.Pow (efficiency, 2);

		}
		if (productedSum < 10) {
			efficiency = 1;
		}
	}
	public static void increaseDumped()
	{
		main.dumpedThisSec += 1;
	}
	public static void increaseProducted()
	{
		main.productedThisSec += 1;
	}
}

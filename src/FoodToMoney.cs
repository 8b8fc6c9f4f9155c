using UnityEngine;

public class FoodToMoney : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Every object entering the trigger goes back to the pool and is sold for its effectiveValue.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		PoolingManager.Delete (collision.gameObject);
		MainScript.increaseMoney (collision.GetComponent<SellableProduct> ().effectiveValue);
	}
}

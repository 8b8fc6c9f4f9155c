using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only holds references to the icon and fill images; no logic runs here.
/// </summary>
public class IngredientDisplayer : MonoBehaviour {
	public Image icon;
	public Image fill;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

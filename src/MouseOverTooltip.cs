using UnityEngine;
using TMPro;

/// <summary>
/// Holds a label reference only; it has no behaviour of its own.
/// </summary>
public class MouseOverTooltip : MonoBehaviour
{
	public TMP_Text testo;
    
	 // Use this for initialization
	 void Start()
	{
        
	}
	
	 // Update is called once per frame
	 void Update()
	{
          
	}
}

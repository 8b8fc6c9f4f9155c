using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Asset describing one recipe: the output prefab, the required input prefabs, base time in seconds
/// and the number of items per cycle.
/// </summary>
[CreateAssetMenu(fileName = "Production Template")]
public class ProductionTemplate : ScriptableObject
{
    public GameObject productedItem;    
    public List<GameObject> requiredItem;
    public double productionTime;    
    public int outputQuantity= 2;
}

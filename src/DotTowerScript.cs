using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The three towers of dots, one above each button, in button order.
/// </summary>
public class DotTowerScript : MonoBehaviour
{
    public List<DotTowerGroup> list_tower;
}

/*
 * Stores a grid cell's xn and yn indices and its owning GridMaker.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GridUnit : MonoBehaviour
{
    public int xn, yn;
    public GridMaker parent;
}

using UnityEngine;

/// <summary>
/// One node of a NumFlow level: a dot with its number label.
/// </summary>
public class NumFlowNum : MonoBehaviour {
    public TextMesh tm_num;
}

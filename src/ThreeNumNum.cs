/*
 * Shows num as text, raises the object to y = num/9*5 (9 gives 5) and draws a line from it down to
 * y = -1.
 */
using UnityEngine;

public class ThreeNumNum : MonoBehaviour
{
    public LineRenderer lr;
    public TextMesh txtm;

    public void SetNumber(int num)
    {
        txtm.text = num + "";
        float posX = this.transform.localPosition.x;
        this.transform.localPosition = new Vector2(posX, (num / 9f) * 5);
        lr.positionCount = 2;

        lr.SetPosition(0, this.transform.position);
        lr.SetPosition(1, new Vector3(posX, -1, 0));
    }
}

using UnityEngine;
using DG.Tweening;

public class NumFlowScript : MonoBehaviour {
    public const float LABEL_OFFSET = 0.8f;
    public const float FLOW_TIME = 0.4f;

    public GameObject tp_num;
    public GameObject tp_link;
    public GameObject tp_flow;
    // One colour per button; links and flows take the colour of the button that runs them.
    public Color[] colors;

    /// <summary>
    /// Places a node at pos; size points away from its links, and the label sits on that side.
    /// </summary>
    public NumFlowNum CreateNumber(Vector3 pos, Inctor2 size, int num) {
        var go = Instantiate(tp_num, transform);
        go.SetActive(true);
        go.transform.localPosition = pos;
        var n = go.GetComponent<NumFlowNum>();
        n.tm_num.transform.localPosition = size * LABEL_OFFSET;
        n.tm_num.text = "" + num;
        return n;
    }

    public void CreateLink(Vector3 from, Vector3 to, int colorInd) {
        var go = Instantiate(tp_link, transform);
        go.SetActive(true);
        var line = go.GetComponent<LineRenderer>();
        line.positionCount = 2;
        line.SetPosition(0, transform.position + from);
        line.SetPosition(1, transform.position + to);
        line.startColor = colors[colorInd];
        line.endColor = colors[colorInd];
    }

    /// <summary>
    /// The link hangs on a pivot at from with no rotation, so turning the returned pivot about z
    /// swings the link's far end around from.
    /// </summary>
    public GameObject CreateRotatableLink(Vector3 from, Vector3 to, int colorInd) {
        var pivot = new GameObject("pivot");
        pivot.transform.SetParent(transform);
        pivot.transform.localPosition = from;
        var go = Instantiate(tp_link, pivot.transform);
        go.SetActive(true);
        var line = go.GetComponent<LineRenderer>();
        line.useWorldSpace = false;
        line.positionCount = 2;
        line.SetPosition(0, Vector3.zero);
        line.SetPosition(1, to - from);
        line.startColor = colors[colorInd];
        line.endColor = colors[colorInd];
        return pivot;
    }

    /// <summary>
    /// A dot of the button's colour runs from one node to the other; the target shakes as it
    /// arrives.
    /// </summary>
    public void GenFlow(GameObject from, GameObject to, int colorInd) {
        var go = Instantiate(tp_flow, transform);
        go.SetActive(true);
        go.transform.position = from.transform.position;
        go.GetComponent<SpriteRenderer>().color = colors[colorInd];
        go.transform.DOMove(to.transform.position, FLOW_TIME).OnComplete(() => {
            Destroy(go);
            to.transform.DOKill(true);
            to.transform.DOShakeScale(0.3f, 0.3f);
        });
    }
}

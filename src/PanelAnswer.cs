/*
 * Shows a level's stored solution as a grid of digit sprites, along with the level number or group
 * icon and a star flag. Dot objects come from a pool that grows on demand. ShutPool hides every
 * dot and resets the cursor, so each call lays out only the current solution's dots.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelAnswer : MonoBehaviour
{
    public Text txt_total;
    public GameObject tp_dot;
    public Text num_level;

    public Image img_icon;
    public Image img_star;

    List<GameObject> list_go = new List<GameObject>();
    int cursor;

    public void ShowAnswer(LevelBase theLevel)
    {
        int n = theLevel.cur_solution.Length;
        // The display is capped at 150 steps, which fills at most 15 rows of ten.
        if (n > 150) n = 150;
        txt_total.text = "" + n;

        if (theLevel.levelGroupIcon != null)
        {
            img_icon.sprite = theLevel.levelGroupIcon;
            img_icon.gameObject.SetActive(true);
            num_level.gameObject.SetActive(false);
        }
        else
        {
            img_icon.gameObject.SetActive(false);
            num_level.gameObject.SetActive(true);
            num_level.text = "" + (LevelManager.self.curLevelInd + 1);
        }
        

        if (Profile.getCurProfile().getLevelStat(theLevel.name).star_got)
        {
            img_star.gameObject.SetActive(true);
        } else
        {
            img_star.gameObject.SetActive(false);
        }

        ShutPool();

        Vector3 scl = new Vector3(0.6f, 0.7f);
        // The offsets centre the layout; for example, the first dot lands at (-3.3, 4.9).
        float yStart = 7 * scl.y;
        float xStart = 5.5f * scl.x;

        for (int i = 0; i < n; i++)
        {
            int x = i % 10;
            int y = i / 10;

            // This splits each row of ten into groups of 3, 3 and 4. For example, i=7 gives
            // x=7+1+1=9, leaving columns 3 and 7 empty.
            if ((i % 10) >= 3) x += 1;
            if ((i % 10) >= 6) x += 1;

            var a = GetFromPool();
            a.SetActive(true);

            a.transform.position = new Vector3(x * scl.x - xStart, -y * scl.y + yStart);
            // Each solution element is read as a number for the sprite index; int.Parse throws if
            // its text is not an integer.
            int k = int.Parse(theLevel.cur_solution[i].ToString());
            a.GetComponent<MulSp>().setSprite(k);
        }

    }

    /// <summary>
    /// Reuses the dot at the cursor, or creates a new one when every pooled dot is already in use.
    /// </summary>
    GameObject GetFromPool()
    {
        if (cursor >= list_go.Count)
        {
            var g = Instantiate(tp_dot, transform);
            list_go.Add(g);
        }

        cursor++;
        return list_go[cursor - 1];
    }

    void ShutPool()
    {
        foreach (var c in list_go)
        {
            c.SetActive(false);
        }
        cursor = 0;
    }
}

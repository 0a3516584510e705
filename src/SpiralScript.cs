/*
 * Runs a puzzle on a square spiral path. Init builds the spiral's cells in order in posList, and
 * AddDot and AddGoal place the pieces and the targets. All dots move together, either one step
 * along the spiral or by a shared offset. Each move first checks every dot and refuses the whole
 * move, with a shake and a sound, if any one dot cannot go. Check then marks the goals that have a
 * dot on them and reports whether all are covered. dotList/dotPoses and goalList/goalPoses are
 * parallel lists kept at matching indices.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class SpiralScript : MonoBehaviour
{
    public List<Inctor2> posList;

    public GameObject tp_dot;
    public GameObject tp_goal;
    public MulSp mul_bg;

    public List<GameObject> goalList;
    public List<Inctor2> goalPoses;


    public List<GameObject> dotList;
    public List<Inctor2> dotPoses;


    public const float CELL = 0.9f;
    public int SIZE;

    public void Init(int size_ = 6)
    {
        SIZE = size_;

        goalList = new List<GameObject>();
        goalPoses = new List<Inctor2>();
        dotList = new List<GameObject>();
        dotPoses = new List<Inctor2>();
        posList = new List<Inctor2>();

        posList.Add(new Inctor2(0, 0));
        var startP = posList[0];

        int dirInd = 0;
        var dirInc = getDirInct(dirInd);

        // Leg lengths run 1, 1, 2, 2 up to SIZE, SIZE, then one more leg of SIZE, turning in dirs
        // order. For SIZE 2 the path is (0,0), (1,0), (1,-1), (0,-1), (-1,-1), (-1,0), (-1,1),
        // (0,1), (1,1), covering the 3 by 3 square once. In general the path holds (SIZE+1)
        // squared cells.
        for (int i = 1; i <= SIZE; i++)
        {
            var endP = startP + dirInc * i;
            addBetweenPos(startP, endP);
            startP = endP;

            dirInd++;
            // Wraps the direction index back to 0 after the fourth turn.
            if (dirInd > 3) dirInd -= 4;
            dirInc = getDirInct(dirInd);

            endP = startP + dirInc * i;
            addBetweenPos(startP, endP);
            startP = endP;

            dirInd++;
            if (dirInd > 3) dirInd -= 4;
            dirInc = getDirInct(dirInd);

            if (i == SIZE)
            {
                endP = startP + dirInc * i;
                addBetweenPos(startP, endP);
                startP = endP;

                dirInd++;
                if (dirInd > 3) dirInd -= 4;
                dirInc = getDirInct(dirInd);

            }

        }


    }

    /// <summary>
    /// Replaces all positions and snaps the dots into place with no tween. poses_ must not be
    /// longer than dotList, and its order must match it.
    /// </summary>
    public void SetDotPoses(Inctor2[] poses_)
    {
        dotPoses.Clear();
        dotPoses.AddRange(poses_);

        for (int i = 0; i < poses_.Length; i++)
        {
            dotList[i].transform.localPosition = dotPoses[i] * CELL;
        }
    }

    public void SetBg(int ind)
    {
        mul_bg.setSprite(ind);
    }

    /// <summary>
    /// Walks from a to b, leaving out a and including b, and adds each step to posList. The walk
    /// stops when it lands on b, and the counter caps it at 21 added cells.
    /// </summary>
    private void addBetweenPos(Inctor2 a, Inctor2 b)
    {
        var dir = b - a;
        dir.Normalize();

        var safeC = 0;
        do
        {
            a = a + dir;
            posList.Add(a);
            if (a == b) break;
            safeC++;
        } while (safeC <= 20);

        

    }

    public void AddDot(int x, int y)
    {
        var g = GameObject.Instantiate(tp_dot);
        g.transform.parent = this.transform;
        g.SetActive(true);

        var pos = new Inctor2(x, y);
        g.transform.localPosition = pos * CELL;

        dotList.Add(g);
        dotPoses.Add(pos);
    }
    public void AddGoal(int x,int y)
    {
        var g = GameObject.Instantiate(tp_goal);
        g.transform.parent = this.transform;
        g.SetActive(true);

        var pos = new Inctor2(x, y);
        g.transform.localPosition = pos * CELL;

        goalList.Add(g);
        goalPoses.Add(pos);
    }

    Inctor2 getDirInct(int ind)
    {
        return dirs[ind];
    }

    bool preCheck_MoveAlongSp()
    {
        for (int i = 0; i < dotList.Count; i++)
        {
            var old_pos = dotPoses[i];
            // IndexOf returns the first match. A dot off the spiral, or on its last cell, blocks
            // the whole move.
            int ind = posList.IndexOf(old_pos);
            if (ind == -1)
            {
                return false;
            }
            if (ind >= posList.Count - 1)
            {
                return false;
            }
        }
        return true;
    }

    public void MoveAlongSp()
    {
        if (!preCheck_MoveAlongSp())
        {
            //返回
            foreach (var item in dotList)
            {
                // Killing tweens and resetting the scale stops repeated shakes from stacking. The
                // sound below plays inside the loop, once per dot.
                item.transform.DOKill();
                item.transform.localScale = Vector3.one;
                item.transform.DOShakeScale(0.3f, 0.4f, 10, 90);
                SoundLib.self.playSwitchNeg();
            }
            return;
        }


        // This repeats the precheck's index test, so once the precheck passes, every dot advances
        // exactly one cell.
        for (int i = 0; i < dotList.Count; i++)
        {
            var old_pos = dotPoses[i];
            int ind = posList.IndexOf(old_pos);
            if (ind != -1 && ind < posList.Count - 1)
            {
                var new_pos = posList[ind + 1];
                dotPoses[i] = new_pos;
                dotList[i].transform.DOLocalMove(new_pos * CELL, 0.3f);
            }
        }
    }

    bool preCheck_Move(Inctor2 offset)
    {
        for (int i = 0; i < dotList.Count; i++)
        {
            var new_pos = dotPoses[i] + offset;
            // The allowed square runs from -SIZE/2 to SIZE/2 with integer division. For SIZE 6
            // that is -3 to 3, the same extent the spiral covers. Dots do not block each other.
            if (new_pos.x < -SIZE / 2 || new_pos.x > SIZE / 2)
            {
                return false;
            }
            if (new_pos.y < -SIZE / 2 || new_pos.y > SIZE / 2)
            {
                return false;
            }


        }
        return true;
    }

    public void Move(Inctor2 offset)
    {
        if (!preCheck_Move(offset))
        {
            //返回
            foreach (var item in dotList)
            {
                item.transform.DOKill();
                item.transform.localScale = Vector3.one;
                item.transform.DOShakeScale(0.3f, 0.4f, 10, 90);

                SoundLib.self.playSwitchNeg();
            }

            return;
        }


        for (int i = 0; i < dotList.Count; i++)
        {
            var new_pos = dotPoses[i]+offset;
            dotPoses[i] = new_pos;
            dotList[i].transform.DOLocalMove(new_pos * CELL, 0.3f);
        }
    }

    /// <summary>
    /// Turn order for the spiral: right, down, left, up.
    /// </summary>
    Inctor2[] dirs = new Inctor2[] { new Inctor2(1, 0),new Inctor2(0,-1), new Inctor2(-1, 0), new Inctor2(0, 1) };

    public bool Check()
    {
        // flag records a goal with no dot on it. The loop keeps going so every goal's sprite gets
        // refreshed. With no goals, Check returns true.
        bool flag = false;
        for (int i = 0; i < goalPoses.Count; i++)
        {
            var g = goalPoses[i];
            bool here = false;
            goalList[i].GetComponent<MulSp>().setSprite(0);
            for (int j = 0; j < dotPoses.Count; j++)
            {
                if (g == dotPoses[j])
                {
                    here = true;
                    goalList[i].GetComponent<MulSp>().setSprite(1);
                    break;
                }
            }


            if (!here)
            {
                flag = true;
            }
        }

        if (flag) return false;

        return true;
    }
    
}

/*
 * Runs a colour-matching level in which three buttons step the red, green and blue channels of a
 * pad through four levels. The background shows the target colour. Each button release fades the
 * pad to its new colour and checks whether every channel matches.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class BGDye1 : LevelBase
{
    ButtonIconHelper iconHelper;
    SpriteRenderer sr_pad;
    
    int[] colorF;
    int[] answerColor;


    private void Update()
    {
    }

    public override void prepareLevel()   
    {
        base.prepareLevel();
        iconHelper = GetComponent<ButtonIconHelper>();

        sr_pad = dynamicContent.GetComponent<SpriteRenderer>();
        
        colorF = new int[3];
        // Target steps per channel. Through the same mapping as getColor, {3,2,1} paints the
        // background (0.8, 0.6, 0.4).
        answerColor = new int[]{3,2,1};
        
        iconHelper.setBtnIcon(0, colorF[0]);
        iconHelper.setBtnIcon(1, colorF[1]);
        iconHelper.setBtnIcon(2, colorF[2]);

        setOff(0);
        setOff(1);
        setOff(2);

        sr_pad.color = getColor();
        setBG(new Color(answerColor[0] * 0.2f + 0.2f, answerColor[1] * 0.2f + 0.2f,
            answerColor[2] * 0.2f + 0.2f), 1f);
    }

    Color getColor()
    {
        // Maps each step from 0 to 3 onto 0.2, 0.4, 0.6 or 0.8. A step of 3 gives 0.8.
        return new Color(colorF[0] * 0.2f + 0.2f, colorF[1] * .2f + 0.2f, colorF[2] * .2f + 0.2f);
    }
    
    public override void startLevel()
    {
        base.startLevel();


    }

    public override void onButtonUp(int btnInd)
    {
        colorF[btnInd]++;
        if (colorF[btnInd] > 3)
        {
            colorF[btnInd] = 0;
        }
        // Button 0 also advances the green channel, with the same wrap from 3 back to 0.
        if (btnInd == 0)
        {
            colorF[1]++;
            if (colorF[1] > 3)
            {
                colorF[1] = 0;
            }
        }
        iconHelper.setBtnIcon(btnInd, colorF[btnInd]);

        sr_pad.DOColor(getColor(), .5f);

        if (colorF[0]==answerColor[0] && colorF[1]==answerColor[1]  && colorF[2]==answerColor[2]  )
        {
            setOn(0);
            setOn(1);
            setOn(2);

            checkLevelComplete();

        }
    }

}

/*
 * Shows the final win overlay. doLevelPass activates it and fades it in after 1.4 s when the star
 * was earned, or 2.1 s otherwise, with particle bursts. Continue is accepted only once the
 * sequence ends; then level 0 is reloaded and play resumes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class LevelAllComplete : MonoBehaviour
{

	public ParticleSystem ps;
	public CanvasGroup canGroup;

	bool ready_continue=false;
	public void doLevelPass(bool star)
	{
		this.gameObject.SetActive (true);
        if (star)
        {
            StartCoroutine(Process_Final(1.4f));
        }
        else
            this.StartCoroutine(Process_Final(2.1f));

    }
	IEnumerator Process_Final(float delayTime)
	{
		canGroup.alpha = 0;
		ready_continue = false;

		yield return new WaitForSeconds (delayTime);
		canGroup.DOFade (1, 0.4f);
		ps.Emit (30);
		yield return new WaitForSeconds (0.2f);
		ps.Emit (30);

		yield return new WaitForSeconds (1.6f);
		ps.Emit (30);

		yield return new WaitForSeconds (1f);
		ready_continue = true;
	}

	public void OnClk_Continue()
	{
		// Clearing the flag first means repeated clicks start AfterProcess only once.
		if (ready_continue)
		{
			ready_continue = false;
			StartCoroutine (AfterProcess ());
		}
	}

	IEnumerator AfterProcess()
	{
		canGroup.DOFade (0, 0.5f);

		LevelManager.self.curLevelBase.cleanUp();
		LevelManager.self.loadLevel(0);

		yield return new WaitForSeconds(0.5f);

		this.gameObject.SetActive (false);

		LevelManager.self.onWinningComplete();
}
}

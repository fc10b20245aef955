/*
 * Spawns random category objects in rounds. Each round plays a prompt clip, shows a countdown, and
 * spawns objects at an interval until enough correct sorts arrive through
 * CategoryObjectEmiter_Correct. It then celebrates, destroys every Ingrediant-tagged object and
 * starts the next round. The round index Step selects both the target count and the spawn
 * interval.
 */
using System;
using System.Collections;
using UnityEngine;

public class CategoryObjectEmiter : MonoBehaviour
{
	public GameObject[] CategoryObjects;

	public float[] Intervals;

	public int[] Counts;

	public bool Pause;

	public GameObject ParticleCelebrate;

	public AudioClip[] ClipsLetsLearnMore;

	public GameObject CountDown;

	private int count;

	private int Step;

	private void Start()
	{
		this.StartCoroutine(this.Start_CreateOneByOne());
	}

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "CategoryObjectEmiter_CreateOneByOne");
		NotificationCenter.DefaultCenter().AddObserver(this, "CategoryObjectEmiter_Correct");
	}

	private void CategoryObjectEmiter_Correct()
	{
		this.count++;
	}

	private void CategoryObjectEmiter_CreateOneByOne()
	{
		this.StartCoroutine(this.Start_CreateOneByOne());
	}

	private IEnumerator Start_CreateOneByOne()
	{
		SoundManager.instance.PlayLongEffect(this.ClipsLetsLearnMore[UnityEngine.Random.Range(0, this.ClipsLetsLearnMore.Length)]);
		UnityEngine.Object.Instantiate<GameObject>(this.CountDown, base.gameObject.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(0.8f);
		// count rises only through CategoryObjectEmiter_Correct, so spawning goes on until that
		// many correct notifications arrive. With Counts[0] of 3, it stops after the third.
		while (this.count < this.Counts[this.Step])
		{
			yield return new WaitForSeconds(this.Intervals[this.Step]);
			GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.CategoryObjects[UnityEngine.Random.Range(0, this.CategoryObjects.Length)]);
			// The tick suffix keeps clone names distinct.
			go.name = go.name + DateTime.Now.Ticks;
		}
		this.Step++;
		this.count = 0;
		// Step wraps after index 4, so Counts and Intervals need at least five entries.
		if (this.Step >= 5)
		{
			this.Step = 0;
		}
		UnityEngine.Object.Instantiate<GameObject>(this.ParticleCelebrate, base.gameObject.transform.position, Quaternion.identity);
		yield return new WaitForSeconds(1f);
		GameObject[] ingrediants = GameObject.FindGameObjectsWithTag("Ingrediant");
		foreach (GameObject ingrediant in ingrediants)
		{
			UnityEngine.Object.Destroy(ingrediant);
		}
		this.CategoryObjectEmiter_CreateOneByOne();
	}
}

/*
 * Runs the card-matching rounds. Start_InitCards picks a layout of card and object positions from
 * currentStep, places randomly chosen cards with their matching objects in shuffled slots, and
 * advances currentStep. Each MatchCardManager_Correct notification counts one match. Once every
 * card in the layout is matched, it removes Finish-tagged objects, celebrates and starts the next
 * round.
 */
using System;
using System.Collections;
using UnityEngine;

public class MatchCardManager : MonoBehaviour
{
	public GameObject[] EightCardsPos;

	public GameObject[] EightObjectsPos;

	public GameObject[] SixCardsPos;

	public GameObject[] SixObjectsPos;

	public GameObject[] FourCardsPos;

	public GameObject[] FourObjectsPos;

	public GameObject[] ThreeCardsPos;

	public GameObject[] ThreeObjectsPos;

	public GameObject[] TwoCardsPos;

	public GameObject[] TwoObjectsPos;

	public GameObject[] OneCardsPos;

	public GameObject[] OneObjectsPos;

	public GameObject[] CardList;

	public GameObject[] ObjectList;

	private int correctTimes;

	private int currentStep;

	private GameObject[] CurrentCardPoses;

	private GameObject[] CurrentObjectPoses;

	public AudioClip[] ClipCheers;

	public AudioClip[] ClipLetsLearnMore;

	public GameObject ParticleCelebration;

	private void Start()
	{
		base.StartCoroutine(this.Start_InitCards());
	}

	private void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "MatchCardManager_Correct");
	}

	private void MatchCardManager_Correct()
	{
		base.StartCoroutine(this.Start_MatchCardManager_Correct());
	}

	private IEnumerator Start_MatchCardManager_Correct()
	{
		this.correctTimes++;
		// The round ends when the count reaches the number of card positions in the current
		// layout, for example 3 for ThreeCardsPos.
		if (this.correctTimes >= this.CurrentCardPoses.Length)
		{
			yield return new WaitForSeconds(1f);
			GameObject[] gos = GameObject.FindGameObjectsWithTag("Finish");
			foreach (GameObject g in gos)
			{
				UnityEngine.Object.Destroy(g);
			}
			UnityEngine.Object.Instantiate<GameObject>(this.ParticleCelebration);
			SoundManager.instance.PlayLongEffect(this.ClipCheers[UnityEngine.Random.Range(0, this.ClipCheers.Length)]);
			yield return new WaitForSeconds(2f);
			this.correctTimes = 0;
			this.StartCoroutine(this.Start_InitCards());
		}
	}

	private void Update()
	{
	}

	private IEnumerator Start_InitCards()
	{
		this.CurrentCardPoses = new GameObject[0];
		this.CurrentObjectPoses = new GameObject[0];
		// Size scales both cards and objects; the six and eight layouts shrink them to 0.8.
		float Size = 1f;
		// Step 0 uses the two-slot layout, steps 1–2 three slots, 3–4 four, 5–6 six and 7–8 eight.
		// Every later step stays at four.
		if (this.currentStep == 0)
		{
			this.CurrentCardPoses = this.TwoCardsPos;
			this.CurrentObjectPoses = this.TwoObjectsPos;
		}
		else if (this.currentStep == 1 || this.currentStep == 2)
		{
			this.CurrentCardPoses = this.ThreeCardsPos;
			this.CurrentObjectPoses = this.ThreeObjectsPos;
		}
		else if (this.currentStep == 3 || this.currentStep == 4)
		{
			this.CurrentCardPoses = this.FourCardsPos;
			this.CurrentObjectPoses = this.FourObjectsPos;
		}
		else if (this.currentStep == 5 || this.currentStep == 6)
		{
			this.CurrentCardPoses = this.SixCardsPos;
			this.CurrentObjectPoses = this.SixObjectsPos;
			Size = 0.8f;
		}
		else if (this.currentStep == 7 || this.currentStep == 8)
		{
			this.CurrentCardPoses = this.EightCardsPos;
			this.CurrentObjectPoses = this.EightObjectsPos;
			Size = 0.8f;
		}
		else
		{
			this.CurrentCardPoses = this.FourCardsPos;
			this.CurrentObjectPoses = this.FourObjectsPos;
		}
		// IndexList picks CardList prefabs. Object slot i takes the ObjectList prefab at
		// IndexList[RandomObjectList[i]], so a shared index links a card to its object and
		// RandomObjectList decides where each object sits. For example, IndexList {5, 2} with
		// RandomObjectList {1, 0} puts card 5 and object 2 in slot 0.
		int[] IndexList = RandomUtil.NonRepetitiveRange(0, this.CardList.Length, this.CurrentCardPoses.Length);
		int[] RandomObjectList = RandomUtil.NonRepetitiveRange(0, this.CurrentCardPoses.Length, this.CurrentCardPoses.Length);
		SoundManager.instance.PlayLongEffect(this.ClipLetsLearnMore[UnityEngine.Random.Range(0, this.ClipLetsLearnMore.Length)]);
		for (int i = 0; i < this.CurrentCardPoses.Length; i++)
		{
			yield return new WaitForSeconds(0.3f);
			GameObject goCard = UnityEngine.Object.Instantiate<GameObject>(this.CardList[IndexList[i]], this.CurrentCardPoses[i].transform.position, Quaternion.identity);
			// Stripping (Clone) keeps instance names equal to prefab names.
			goCard.name = goCard.name.Replace("(Clone)", string.Empty);
			goCard.transform.localScale = new Vector3(Size, Size, Size);
			GameObject goObject = UnityEngine.Object.Instantiate<GameObject>(this.ObjectList[IndexList[RandomObjectList[i]]], this.CurrentObjectPoses[i].transform.position, Quaternion.identity);
			goObject.name = goObject.name.Replace("(Clone)", string.Empty);
			goObject.transform.localScale = new Vector3(Size, Size, Size);
		}
		this.currentStep++;
	}
}

/*
 * Runs a single match: a joystick-driven player, timed spawns of enemies, items and grass, and a
 * shrinking safe band. It also tracks blood and armour, the potion bag, the player count and the
 * end-of-match summary. StartGame schedules the spawners and the ChickLang tick with
 * InvokeRepeating. Each tick lowers the player count through JianPeople, and EndJiaoWai or
 * PlayerDie stops the schedules. EndGame waits 6.5 seconds and then puts every stat and slot icon
 * back to its starting value, so that StartGame can run again. Most fields here are shared with
 * other components, such as spawned items and ChickButtonDown targets, which read or change them
 * directly.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapControl : MonoBehaviour
{
	public Sprite tulong;

	public Sprite jimei;

	public Text yinxiaotext;

	public bool isAudio = true;

	public AudioSource[] audioSources;

	/// <summary>
	/// Current target for the use button. MapGrass sets it back to null once used, and EndJiaoWai
	/// clears it so no stale target fires after the match.
	/// </summary>
	public ChickButtonDown chickButtonDown;

	/// <summary>
	/// Difficulty bonus, six times the stored NanDu level. It is added to enemy damage and a third
	/// of it is added to out-of-band damage.
	/// </summary>
	public int nandujiacheng;

	public Animation PlayerAni;

	public Transform player;

	public Transform House;

	public Sprite[] trees;

	public GameObject grass;

	public SpriteRenderer wuqi;

	public Sprite[] wuqis;

	public GameObject enemyPrefabs;

	public GameObject[] mapThings;

	/// <summary>
	/// Parent of everything spawned during a match, which lets EndJiaoWai clear them all by walking
	/// its children.
	/// </summary>
	public Transform enemyMon;

	public Transform mapPanel;

	public bool playercanmove;

	public Transform playerBloodline;

	public Transform armline;

	public bool isHide;

	/// <summary>
	/// Indices 0 to 28 are the item sprites chosen in MakeATool, and index 29 is used everywhere as
	/// the empty-slot sprite.
	/// </summary>
	public Sprite[] toolSps;

	public Text peopleText;

	public int toolspeed;

	public int tooldamage;

	public int toolLonget;

	public int headArm;

	public int WearArm;

	public GameObject startUI;

	public GameObject actWord;

	public Image[] skills;

	public Image[] yaos;

	/// <summary>
	/// Number of usable potion slots, from 0 (no bag) up to the three entries of whichYao.
	/// </summary>
	public int whichBao;

	public Text bloodText;

	public Text armText;

	public Text hearText;

	public Transform lang01;

	public Transform lang02;

	public Image[] tools;

	public GameObject endpanel;

	public GameObject endTextPanel;

	public Text[] endText;

	public int people = 100;

	public int Damage = 10;

	public int hitPeople;

	public int myBlood = 100;

	/// <summary>
	/// Potion kind held in each slot, where 0 means empty. Kind k shows sprite toolSps[k + 6].
	/// </summary>
	public int[] whichYao = new int[3];

	public Sprite[] peopleBattleHead;

	/// <summary>
	/// Half-height of the vertical range enemies spawn in. JianPeople narrows it along with the
	/// safe band.
	/// </summary>
	public float shuaJuli = 3f;

	public AudioSource audioPlayer;

	public AudioClip[] audioClips;

	public ETCJoystick joystick;

	/// <summary>
	/// Moves at 2.1 units per second at full stick. Past the bounds of x ±5.8 and y from -3 to 2.75
	/// it zeroes only the outward axis, so the player can still slide along an edge or move back
	/// in.
	/// </summary>
	private void FixedUpdate()
	{
		if (!playercanmove)
		{
			return;
		}
		float moveX = joystick.axisX.axisValue;
		float moveY = joystick.axisY.axisValue;
		// Dead zone: stick drift below 0.05 on both axes causes no movement at all.
		if (Mathf.Abs(moveX) > 0.05f || Mathf.Abs(moveY) > 0.05f)
		{
			if (player.position.y > 2.75f && moveY > 0f)
			{
				moveY = 0f;
			}
			else if (player.position.y < -3f && moveY < 0f)
			{
				moveY = 0f;
			}
			if (player.position.x < -5.8f && moveX < 0f)
			{
				moveX = 0f;
			}
			else if (player.position.x > 5.8f && moveX > 0f)
			{
				moveX = 0f;
			}
			player.Translate(new Vector2(moveX, moveY) * Time.deltaTime * 2.1f);
		}
	}

	private void OnEnable()
	{
		PlayerAni.Stop();
	}

	private void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no stored level this is 0 and
		// the first label is shown.
		nandujiacheng = PlayerPrefs.GetInt("NanDu") * 6;
		if (nandujiacheng == 0)
		{
			endText[2].text = "（普通模式）";
		}
		else if (nandujiacheng == 6)
		{
			endText[2].text = "（困难模式）";
		}
		else
		{
			endText[2].text = "（地狱模式）";
		}
	}

	public void BackToManu()
	{
		SceneManager.LoadScene(0);
	}

	/// <summary>
	/// Stop clears whatever clip was playing, so the attack starts at once and the run loop is
	/// queued to resume after it. Random.Range(3, 5) on ints picks sound 3 or 4.
	/// </summary>
	public void PlayerAttack()
	{
		PlayerAni.Stop();
		PlayerAni.PlayQueued("PlayerAttack", QueueMode.PlayNow);
		PlayerAni.PlayQueued("PlayerRun");
		MakeASound(Random.Range(3, 5));
	}

	public void MakeAEnemy()
	{
		// Enemies enter off screen to the right at an integer x from 12 to 19. Their damage is a
		// roll of 15 to 44, plus 8 per weapon tier from 0 to 6, plus the difficulty bonus.
		// Example: roll 20, weapon 3, bonus 6 gives 20 + 24 + 6 = 50.
		float y = Random.Range(-shuaJuli, shuaJuli);
		ChangZhen enemy = Object.Instantiate(enemyPrefabs, new Vector3(Random.Range(12, 20), y, 0f), Quaternion.identity, enemyMon).GetComponent<ChangZhen>();
		int weapon = Random.Range(0, 7);
		enemy.damage = Random.Range(15, 45) + weapon * 8 + nandujiacheng;
		enemy.sr.sprite = toolSps[weapon];
		enemy.head.sprite = peopleBattleHead[Random.Range(0, 11)];
	}

	public void MakeAGrass()
	{
		// The integer Random.Range gives y from -3 to 2. The sorting order 30 - y*10 runs from 60
		// at y = -3 down to 10 at y = 2, so lower objects draw in front.
		float y = Random.Range(-3, 3);
		SpriteRenderer grassRenderer = Object.Instantiate(grass, new Vector3(12f, y, 0f), Quaternion.identity, enemyMon).GetComponent<SpriteRenderer>();
		grassRenderer.sortingOrder = 30 - (int)(y * 10f);
	}

	public Transform MakeATuLong()
	{
		float y = Random.Range(-3, 3);
		return Object.Instantiate(mapThings[3], new Vector3(12f, y, 0f), Quaternion.identity, enemyMon).transform;
	}

	public Transform MakeAMeiJi()
	{
		float y = Random.Range(-3, 3);
		return Object.Instantiate(mapThings[4], new Vector3(12f, y, 0f), Quaternion.identity, enemyMon).transform;
	}

	public Transform MakeATool()
	{
		float y = Random.Range(-3, 3);
		// The index is 0 to 28. Values 0 to 6 use prefab 0 and also show its first child, 7 to 19
		// use prefab 1, and 20 to 28 use prefab 2. The same index picks the sprite and the display
		// name.
		int whichOne = Random.Range(0, 29);
		GameObject thing = Object.Instantiate(mapThings[whichOne < 7 ? 0 : (whichOne >= 20 ? 2 : 1)], new Vector3(12f, y, 0f), Quaternion.identity, enemyMon);
		thing.GetComponent<SpriteRenderer>().sortingOrder = 30 - (int)(y * 10f);
		MapThing component = thing.GetComponent<MapThing>();
		component.whichOne = whichOne;
		component.GetComponent<SpriteRenderer>().sprite = toolSps[whichOne];
		if (whichOne <= 6)
		{
			thing.transform.GetChild(0).gameObject.SetActive(true);
		}
		switch (whichOne)
		{
		case 0:
			component._name = "树杈";
			break;
		case 1:
			component._name = "狗骨头";
			break;
		case 2:
			component._name = "咸鱼";
			break;
		case 3:
			component._name = "板砖";
			break;
		case 4:
			component._name = "炒菜锅";
			break;
		case 5:
			component._name = "粪叉";
			break;
		case 6:
			component._name = "流星锤";
			break;
		case 7:
			component._name = "稀饭";
			break;
		case 8:
			component._name = "大腿肉";
			break;
		case 9:
			component._name = "烤鸡";
			break;
		case 10:
			component._name = "酒";
			break;
		case 11:
			component._name = "丁字握把";
			break;
		case 12:
			component._name = "一字握把";
			break;
		case 13:
			component._name = "三叉握把";
			break;
		case 14:
			component._name = "亚麻绳";
			break;
		case 15:
			component._name = "牛皮绳";
			break;
		case 16:
			component._name = "龙尼绳";
			break;
		case 17:
			component._name = "小钉子";
			break;
		case 18:
			component._name = "黑铁钉";
			break;
		case 19:
			component._name = "螺旋钉";
			break;
		case 20:
			component._name = "1级头";
			break;
		case 21:
			component._name = "2级头";
			break;
		case 22:
			component._name = "3级头";
			break;
		case 23:
			component._name = "1级甲";
			break;
		case 24:
			component._name = "2级甲";
			break;
		case 25:
			component._name = "3级甲";
			break;
		case 26:
			component._name = "1级包";
			break;
		case 27:
			component._name = "2级包";
			break;
		case 28:
			component._name = "3级包";
			break;
		}
		return thing.transform;
	}

	/// <summary>
	/// The repeating calls are found by method name, so renaming MakeAEnemy, MakeATool, MakeAGrass
	/// or ChickLang silently stops them. ChickLang starts after 15 seconds and lowers the player
	/// count every 1.5 seconds.
	/// </summary>
	public void StartGame()
	{
		PlayerAni.Play();
		playercanmove = true;
		startUI.SetActive(false);
		InvokeRepeating("MakeAEnemy", 4f, 4.5f);
		InvokeRepeating("MakeATool", 2f, 2f);
		InvokeRepeating("MakeAGrass", 3f, 16f);
		InvokeRepeating("ChickLang", 15f, 1.5f);
		House.DOMoveX(-12f, 6f).SetEase(Ease.Linear);
		if (isAudio)
		{
			audioSources[1].Play();
		}
	}

	/// <summary>
	/// Ends a match with a result screen. Spawned objects are destroyed, the player is unhidden,
	/// and the summary uses the remaining count as the rank before EndGame runs its delayed reset.
	/// </summary>
	public void EndJiaoWai()
	{
		playercanmove = false;
		endpanel.SetActive(true);
		chickButtonDown = null;
		CancelInvoke();
		if (enemyMon.childCount > 0)
		{
			for (int i = 0; i < enemyMon.childCount; i++)
			{
				Object.Destroy(enemyMon.GetChild(i).gameObject);
			}
		}
		ShowPlayer();
		PlayerAni.Stop();
		PickJiangLi(people);
		StartCoroutine(EndGame());
	}

	public IEnumerator EndGame()
	{
		yield return new WaitForSeconds(0.5f);
		endTextPanel.SetActive(true);
		endTextPanel.transform.DOScale(1f, 0.5f);
		yield return new WaitForSeconds(6f);
		// Runs 6.5 seconds after the end, once the result panel has been shown. It must restore
		// every value StartGame and the combat code rely on, including the bands' positions and
		// the spawn range.
		player.transform.localPosition = Vector3.zero;
		startUI.SetActive(true);
		Damage = 10;
		toolspeed = 0;
		toolLonget = 0;
		tooldamage = 0;
		peopleText.text = "剩余人数：" + 100;
		headArm = 0;
		WearArm = 0;
		myBlood = 100;
		whichYao = new int[3];
		whichBao = 0;
		bloodText.text = myBlood.ToString();
		playerBloodline.localScale = new Vector2(1f, 0.1f);
		armline.localScale = new Vector2(0f, 0.1f);
		armText.text = WearArm.ToString();
		hearText.text = headArm.ToString();
		shuaJuli = 3f;
		for (int i = 0; i < 4; i++)
		{
			skills[i].sprite = toolSps[29];
		}
		for (int j = 0; j < 3; j++)
		{
			tools[j].sprite = toolSps[29];
		}
		for (int k = 0; k < 3; k++)
		{
			yaos[k].sprite = toolSps[29];
		}
		House.localPosition = new Vector3(-3.73f, 0.36f, 10f);
		endpanel.SetActive(false);
		endTextPanel.SetActive(false);
		endTextPanel.transform.localScale = Vector3.zero;
		lang01.localPosition = new Vector3(0f, -3.5f, 10f);
		lang02.localPosition = new Vector3(0f, 5.2f, 10f);
		people = 100;
		wuqi.sprite = toolSps[29];
		hitPeople = 0;
		isHide = false;
	}

	/// <summary>
	/// The parameter hides the field of the same name. Ranks below 2 get the top message, then the
	/// thresholds are 10, 30, 50 and 100, and a rank of 100 or more gets the last one.
	/// </summary>
	public void PickJiangLi(int people)
	{
		endText[0].text = "名次:   " + people;
		endText[1].text = "击败数: " + hitPeople;
		if (people < 10)
		{
			if (people < 2)
			{
				endText[3].text = "大吉大利，晚上吃鸡";
			}
			else
			{
				endText[3].text = "再加把油就能吃鸡啦！";
			}
		}
		else if (people < 30)
		{
			endText[3].text = "鸡已经离你很近了！";
		}
		else if (people < 50)
		{
			endText[3].text = "你挂了，在吃鸡的路上！";
		}
		else if (people < 100)
		{
			endText[3].text = "鸡不是你想吃就能吃的！";
		}
		else
		{
			endText[3].text = "弱鸡";
		}
	}

	public void PickAYao(int kind, Transform tf)
	{
		// The bag is full when each of its whichBao slots holds something; the loop below fills
		// only those.
		if (whichYao[0] != 0 && (whichYao[1] != 0 || whichBao < 2) && (whichYao[2] != 0 || whichBao < 3))
		{
			MakeAWord("背包满了！！");
			MakeASound(1);
			return;
		}
		if (whichBao == 0)
		{
			MakeAWord("你还没有背包呢！！");
			MakeASound(1);
			return;
		}
		// Only the first whichBao slots are searched, and the potion goes into the first empty
		// one. The picked object fades out over 1.5 seconds before it is destroyed.
		for (int i = 0; i < whichYao.Length; i++)
		{
			if (i >= whichBao)
			{
				break;
			}
			if (whichYao[i] == 0)
			{
				yaos[i].sprite = toolSps[kind + 6];
				whichYao[i] = kind;
				MakeAWord("拾取！" + tf.GetComponent<MapThing>()._name);
				tf.GetComponent<SpriteRenderer>().DOColor(Color.clear, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
				{
					Object.Destroy(tf.gameObject);
				});
				MakeASound(2);
				break;
			}
		}
	}

	public void UseYao()
	{
		if (whichYao == new int[3])
		{
			return;
		}
		// Uses only the first non-empty slot per call. Kinds 1 to 3 heal 10, 25 or 50, and kind 4
		// starts the HeJiu heal over time. Any other kind returns and leaves the slot as it is.
		for (int i = 0; i < whichYao.Length; i++)
		{
			if (whichYao[i] == 0)
			{
				continue;
			}
			switch (whichYao[i])
			{
			case 1:
				AddBlood(10);
				MakeASound(5);
				break;
			case 2:
				AddBlood(25);
				MakeASound(5);
				break;
			case 3:
				AddBlood(50);
				MakeASound(5);
				break;
			case 4:
				StartCoroutine(HeJiu());
				MakeASound(6);
				break;
			default:
				return;
			}
			whichYao[i] = 0;
			yaos[i].sprite = toolSps[29];
			break;
		}
	}

	/// <summary>
	/// Blood is capped at 100. The text briefly grows to 1.2x and eases back over 0.5 seconds, and
	/// the bar width is blood divided by 100.
	/// </summary>
	public void AddBlood(int yao)
	{
		bloodText.transform.localScale = Vector2.one * 1.2f;
		myBlood += yao;
		if (myBlood > 100)
		{
			myBlood = 100;
		}
		bloodText.text = myBlood.ToString();
		bloodText.transform.DOScale(1f, 0.5f);
		playerBloodline.localScale = new Vector2(myBlood / 100f, 0.1f);
	}

	public bool Hurt(int damage)
	{
		// Damage reduction is the sum of Damage and the three tool bonuses subtracted from 150, as
		// an integer percent. Example: damage 40 with Damage 10 and no tools gives a hurt of
		// 40*140/100 = 56, and a third of that, 18.
		float hurt = damage * (150 - Damage - toolLonget - toolspeed - tooldamage) / 100;
		int third = (int)hurt / 3;
		bloodText.transform.localScale = Vector2.one * 1.2f;
		// With no armour the full scaled hit goes to blood; with any armour blood takes only third
		// per branch, plus twice third minus the worn-out piece's remaining value when one piece
		// cannot absorb it.
		if (WearArm == 0 && headArm == 0)
		{
			myBlood -= (int)hurt;
		}
		else if (WearArm > third && headArm > third)
		{
			WearArm -= third;
			headArm -= third;
			myBlood -= third;
			armText.transform.localScale = Vector2.one * 1.2f;
			hearText.transform.localScale = Vector2.one * 1.2f;
			armText.text = WearArm.ToString();
			armText.transform.DOScale(1f, 0.5f);
			hearText.text = headArm.ToString();
			hearText.transform.DOScale(1f, 0.5f);
			armline.localScale = new Vector2((headArm + WearArm) / 165f, 0.1f);
		}
		else if (WearArm < third)
		{
			if (WearArm == 0)
			{
				myBlood += -third - third;
			}
			else
			{
				myBlood += -third - third + WearArm;
				WearArm = 0;
				armText.transform.localScale = Vector2.one * 1.2f;
				skills[2].sprite = toolSps[29];
				armText.text = WearArm.ToString();
				armText.transform.DOScale(1f, 0.5f);
			}
			headArm -= third;
			if (headArm < 0)
			{
				headArm = 0;
			}
			hearText.transform.localScale = Vector2.one * 1.2f;
			hearText.text = headArm.ToString();
			hearText.transform.DOScale(1f, 0.5f);
			armline.localScale = new Vector2((headArm + WearArm) / 165f, 0.1f);
		}
		else
		{
			if (headArm == 0)
			{
				myBlood += -third - third;
			}
			else
			{
				myBlood += -third - third + headArm;
				headArm = 0;
				hearText.transform.localScale = Vector2.one * 1.2f;
				skills[1].sprite = toolSps[29];
				hearText.text = headArm.ToString();
				hearText.transform.DOScale(1f, 0.5f);
			}
			WearArm -= third;
			if (WearArm < 0)
			{
				WearArm = 0;
			}
			armText.transform.localScale = Vector2.one * 1.2f;
			armText.text = WearArm.ToString();
			armText.transform.DOScale(1f, 0.5f);
			armline.localScale = new Vector2((headArm + WearArm) / 165f, 0.1f);
		}
		// Returns false once blood reaches zero, so the caller can treat the hit as lethal.
		// Otherwise it returns true.
		if (myBlood < 1)
		{
			myBlood = 0;
			bloodText.text = myBlood.ToString();
			bloodText.transform.DOScale(1f, 0.5f);
			playerBloodline.localScale = new Vector2(myBlood / 100f, 0.1f);
			return false;
		}
		bloodText.text = myBlood.ToString();
		bloodText.transform.DOScale(1f, 0.5f);
		playerBloodline.localScale = new Vector2(myBlood / 100f, 0.1f);
		return true;
	}

	/// <summary>
	/// Heals 5 per second for ten ticks, at most 50 in total, capped at 100. PlayerDie's
	/// StopAllCoroutines cuts it short.
	/// </summary>
	public IEnumerator HeJiu()
	{
		int i = 0;
		while (i < 10)
		{
			myBlood += 5;
			if (myBlood > 100)
			{
				myBlood = 100;
			}
			bloodText.text = myBlood.ToString();
			playerBloodline.localScale = new Vector2(myBlood / 100f, 0.1f);
			yield return new WaitForSeconds(1f);
			MakeASound(5);
			i++;
		}
	}

	/// <summary>
	/// Refreshes the armour UI after code elsewhere changes WearArm. The bar is scaled against a
	/// combined maximum of 165, which CountHear shares.
	/// </summary>
	public void CountArm()
	{
		armText.text = WearArm.ToString();
		armline.localScale = new Vector2((headArm + WearArm) / 165f, 0.1f);
	}

	public void CountHear()
	{
		hearText.text = headArm.ToString();
		armline.localScale = new Vector2((headArm + WearArm) / 165f, 0.1f);
	}

	public void JianPeople()
	{
		// The end check comes first, so reaching 1 ends the match at once. At 80, 60, 40 and 20
		// remaining, the two bands close in over 2 seconds and the enemy spawn range shrinks to
		// match.
		people--;
		peopleText.text = "剩余人数：" + people;
		if (people < 2)
		{
			EndJiaoWai();
			return;
		}
		if (people == 20)
		{
			MakeAWord("夜幕正在降临！快点进入安全地带！");
			lang01.DOMoveY(-0.4f, 2f);
			lang02.DOMoveY(0.4f, 2f);
			shuaJuli = 0.4f;
			return;
		}
		if (people == 40)
		{
			MakeAWord("注意：夜幕正在降临！");
			lang01.DOMoveY(-1.2f, 2f);
			lang02.DOMoveY(1.4f, 2f);
			shuaJuli = 1.2f;
			return;
		}
		if (people == 60)
		{
			MakeAWord("注意：夜幕正在降临！");
			lang01.DOMoveY(-2f, 2f);
			lang02.DOMoveY(2.6f, 2f);
			shuaJuli = 2f;
			return;
		}
		if (people == 80)
		{
			MakeAWord("注意：夜幕正在降临！");
			lang01.DOMoveY(-2.8f, 2f);
			lang02.DOMoveY(3.8f, 2f);
			shuaJuli = 2.8f;
		}
	}

	/// <summary>
	/// A death ends the match without the result screen. Repeats, coroutines and tweens on the
	/// house and bands are stopped, and the player flies off the top left.
	/// </summary>
	public void PlayerDie()
	{
		playercanmove = false;
		CancelInvoke();
		StopAllCoroutines();
		DOTween.Kill(House);
		DOTween.Kill(lang01);
		DOTween.Kill(lang02);
		PlayerAni.Stop();
		player.transform.DOMove(new Vector2(-10f, 10f), 1.5f);
	}

	public void MakeAWord(string word)
	{
		// Floating message: it fades to transparent over 2 seconds while rising to y 800, and is
		// destroyed when the rise ends.
		GameObject wordObject = Object.Instantiate(actWord, mapPanel);
		Text wordText = wordObject.GetComponentInChildren<Text>();
		wordText.text = word;
		wordText.DOColor(new Color(0f, 0f, 1f, 0f), 2f).SetEase(Ease.Linear);
		wordObject.transform.DOMoveY(800f, 2f).OnComplete(delegate
		{
			Object.Destroy(wordObject);
		});
	}

	/// <summary>
	/// Tints every sprite under the player's first child to half-transparent black. isHide is set
	/// inside the loop, so it changes only if that child has children. ShowPlayer undoes both.
	/// </summary>
	public void HidePlayer()
	{
		for (int i = 0; i < player.GetChild(0).childCount; i++)
		{
			isHide = true;
			player.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>()
				.color = new Color(0f, 0f, 0f, 0.5f);
		}
	}

	public void ShowPlayer()
	{
		for (int i = 0; i < player.GetChild(0).childCount; i++)
		{
			isHide = false;
			player.GetChild(0).GetChild(i).GetComponent<SpriteRenderer>()
				.color = Color.white;
		}
	}

	public void ChickLang()
	{
		JianPeople();
		// The player is outside the safe band when below lang01 or above lang02. Damage is 5 plus
		// a third of the difficulty bonus, for example 5 + 6/3 = 7 on hard, and reaching zero ends
		// the match.
		if (lang01.position.y - player.position.y > 0f || player.position.y - lang02.position.y > 0f)
		{
			bloodText.transform.localScale = Vector2.one * 1.2f;
			myBlood -= 5 + nandujiacheng / 3;
			if (myBlood < 0)
			{
				myBlood = 0;
				bloodText.text = myBlood.ToString();
				bloodText.transform.DOScale(1f, 0.5f);
				EndJiaoWai();
			}
			else if (myBlood == 0)
			{
				bloodText.text = myBlood.ToString();
				bloodText.transform.DOScale(1f, 0.5f);
				EndJiaoWai();
			}
			bloodText.text = myBlood.ToString();
			bloodText.transform.DOScale(1f, 0.5f);
			playerBloodline.localScale = new Vector2(myBlood / 100f, 0.1f);
		}
	}

	public void MakeASound(int whichone)
	{
		// Indices past the clip list are ignored, so callers can pass any clip number without a
		// check.
		if (whichone < audioClips.Length)
		{
			audioPlayer.PlayOneShot(audioClips[whichone]);
		}
	}

	public void UseButtonDown()
	{
		if (chickButtonDown != null)
		{
			chickButtonDown.OnThisDown();
		}
	}

	/// <summary>
	/// Only audioSources 0 and 1 are muted. One-shot effects from audioPlayer keep their volume.
	/// </summary>
	public void AudioButtonDown()
	{
		if (isAudio)
		{
			audioSources[0].volume = 0f;
			audioSources[1].volume = 0f;
			yinxiaotext.text = "打开音效";
			isAudio = false;
		}
		else
		{
			audioSources[0].volume = 1f;
			audioSources[1].volume = 1f;
			yinxiaotext.text = "关闭音效";
			isAudio = true;
		}
	}
}

using DG.Tweening;
using UnityEngine;
using Zenject;

public class MapThing : MonoBehaviour, ChickButtonDown
{
	[Inject]
	public MapControl mp;

	public string _name;

	public int whichOne;

	public bool isdown;

	private void Awake()
	{
		mp = base.transform.parent.parent.GetComponent<MapControl>();
		EndThisThing();
	}

	public void EndThisThing()
	{
		// Drifts left to x = -11 at constant speed, as ChangZhen's drop does, then goes.
		base.transform.DOMoveX(-11f, base.transform.position.x + 12f).SetEase(Ease.Linear).OnComplete(delegate
		{
			Object.Destroy(base.gameObject);
		});
	}

	public void OnThisDown()
	{
		if (isdown || mp.chickButtonDown == null)
		{
			return;
		}
		// Food and drink go into the bag; PickAYao says when there is none or it is full.
		if (whichOne >= 7 && whichOne <= 10)
		{
			mp.chickButtonDown = null;
			mp.PickAYao(whichOne - 6, base.transform);
			return;
		}
		GetComponent<BoxCollider2D>().enabled = false;
		isdown = true;
		mp.chickButtonDown = null;
		// Tools, armour and bags come in groups of three, levels 1 to 3.
		int level = (whichOne + 1) % 3 + 1;
		if (whichOne == 30)
		{
			mp.Damage = 60;
			mp.wuqi.sprite = mp.tulong;
			mp.skills[0].sprite = mp.tulong;
		}
		else if (whichOne == 31)
		{
			mp.Damage = 56;
			mp.wuqi.sprite = mp.jimei;
			mp.skills[0].sprite = mp.jimei;
		}
		else if (whichOne < 7)
		{
			mp.Damage = 16 + 6 * whichOne;
			mp.wuqi.sprite = mp.wuqis[whichOne];
			mp.skills[0].sprite = mp.toolSps[whichOne];
		}
		else if (whichOne < 14)
		{
			mp.toolspeed = 10 * level;
			mp.tools[0].sprite = mp.toolSps[whichOne];
		}
		else if (whichOne < 17)
		{
			mp.toolLonget = 10 * level;
			mp.tools[1].sprite = mp.toolSps[whichOne];
		}
		else if (whichOne < 20)
		{
			mp.tooldamage = 10 * level;
			mp.tools[2].sprite = mp.toolSps[whichOne];
		}
		else if (whichOne < 23)
		{
			mp.headArm = 25 * level;
			mp.skills[1].sprite = mp.toolSps[whichOne];
			mp.CountHear();
		}
		else if (whichOne < 26)
		{
			mp.WearArm = 30 * level;
			mp.skills[2].sprite = mp.toolSps[whichOne];
			mp.CountArm();
		}
		else
		{
			mp.whichBao = level;
			mp.skills[3].sprite = mp.toolSps[whichOne];
		}
		mp.MakeAWord("拾取！" + _name);
		mp.MakeASound(2);
		GetComponent<SpriteRenderer>().DOColor(Color.clear, 1.5f).SetEase(Ease.Linear).OnComplete(delegate
		{
			Object.Destroy(base.gameObject);
		});
	}
}

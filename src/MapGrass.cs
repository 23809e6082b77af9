/*
 * Grass drifts left across the map and, when used near the player, turns into a seven-second
 * hiding cover. MapControl is taken from the grandparent, which matches grass spawned under
 * enemyMon.
 */
using DG.Tweening;
using UnityEngine;
using Zenject;

public class MapGrass : MonoBehaviour, ChickButtonDown
{
	[Inject]
	public MapControl mp;

	public string _name;

	public bool isdown;

	private void Awake()
	{
		mp = base.transform.parent.parent.GetComponent<MapControl>();
		base.transform.DOMoveX(-11f, 18f).SetEase(Ease.Linear).OnComplete(delegate
		{
			EndThis();
		});
	}

	public void EndThis()
	{
		Object.Destroy(base.gameObject);
	}

	public void ChickPlayer()
	{
		mp.ShowPlayer();
		EndThis();
	}

	public void OnThisDown()
	{
		if (!isdown && mp.chickButtonDown != null)
		{
			// The squared distance must be below 103, roughly 10.1 units. The grass then stops
			// drifting, follows the player and restores visibility after 7 seconds.
			if ((base.transform.position - mp.player.position).sqrMagnitude < 103f)
			{
				GetComponent<BoxCollider2D>().enabled = false;
				isdown = true;
				mp.chickButtonDown = null;
				mp.MakeASound(0);
				mp.MakeAWord("隐藏");
				DOTween.Kill(base.transform);
				base.transform.SetParent(mp.player);
				base.transform.localPosition = new Vector3(0f, -0.2f, 10f);
				mp.HidePlayer();
				Invoke("ChickPlayer", 7f);
			}
			else
			{
				mp.MakeAWord("距离太远啦！");
			}
		}
	}
}

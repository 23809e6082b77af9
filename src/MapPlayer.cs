using UnityEngine;

public class MapPlayer : MonoBehaviour
{
	public MapControl mp;

	private void Awake()
	{
		mp = base.transform.parent.GetComponent<MapControl>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		// What the player stands on is what the use button reaches.
		ChickButtonDown component = other.GetComponent<ChickButtonDown>();
		if (component != null)
		{
			mp.chickButtonDown = component;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (mp.chickButtonDown == other.GetComponent<ChickButtonDown>())
		{
			mp.chickButtonDown = null;
		}
	}
}

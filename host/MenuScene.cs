// Scene 0, the menu, as its scene file would hold it.
using UnityEngine;

public static class MenuScene
{
    public static void Build()
    {
        Manu manu = new GameObject("menu").AddComponent<Manu>();
        manu.howtoplaypanel = Program.Make("howtoplaypanel", manu.transform).gameObject;
        manu.howtoplaypanel.SetActive(false);
        manu.contextpanel = Program.Make("contextpanel", manu.transform).gameObject;
        manu.contextpanel.SetActive(false);
    }
}

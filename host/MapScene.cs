// Scene 1, the map, as its scene file would hold it: the objects, their places and the values set on MapControl
// and on the prefabs. Every sprite and clip is a blank placeholder named after what it stands for.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class MapScene
{
    public static void Build()
    {
        MapControl mp = new GameObject("map").AddComponent<MapControl>();
        mp.gameObject.AddComponent<GameInstaller>();
        Transform root = mp.transform;
        mp.toolSps = Sprites("tool", 29).Append(new Sprite { name = "empty slot" }).ToArray();
        mp.peopleBattleHead = Sprites("head", 11);
        mp.wuqis = Sprites("weapon", 7);
        mp.tulong = new Sprite { name = "tulong" };
        mp.jimei = new Sprite { name = "meiji" };

        mp.player = Program.Make("player", root);
        mp.player.gameObject.AddComponent<BoxCollider2D>();
        mp.player.gameObject.AddComponent<MapPlayer>();
        mp.PlayerAni = mp.player.gameObject.AddComponent<Animation>();
        Transform body = Program.Make("body", mp.player);
        Show("chick", body, new Sprite { name = "chick" });
        mp.wuqi = Show("wuqi", body, mp.toolSps[29]);
        mp.House = Show("House", root, new Sprite { name = "house" }).transform;
        mp.House.localPosition = new Vector3(-3.73f, 0.36f, 10f);
        mp.enemyMon = Program.Make("enemyMon", root);
        mp.lang01 = Program.Make("lang01", root, 0f, -3.5f, 10f);
        mp.lang02 = Program.Make("lang02", root, 0f, 5.2f, 10f);
        mp.mapPanel = Program.Make("mapPanel", root);
        mp.startUI = Program.Make("startUI", root).gameObject;
        mp.endpanel = Program.Make("endpanel", root).gameObject;
        mp.endpanel.SetActive(false);
        mp.endTextPanel = Program.Make("endTextPanel", root).gameObject;
        mp.endTextPanel.transform.localScale = Vector3.zero;
        mp.endTextPanel.SetActive(false);
        mp.yinxiaotext = Label("yinxiaotext", root, "关闭音效");
        mp.peopleText = Label("peopleText", root, "剩余人数：100");
        mp.bloodText = Label("bloodText", root, "100");
        mp.armText = Label("armText", root, "0");
        mp.hearText = Label("hearText", root, "0");
        mp.endText = Enumerable.Range(0, 4).Select(i => Label("endText" + i, mp.endTextPanel.transform, null)).ToArray();
        mp.skills = Slots("skill", root, mp.toolSps[29], 4);
        mp.tools = Slots("tool", root, mp.toolSps[29], 3);
        mp.yaos = Slots("yao", root, mp.toolSps[29], 3);
        mp.playerBloodline = Program.Make("playerBloodline", root);
        mp.playerBloodline.localScale = new Vector2(1f, 0.1f);
        mp.armline = Program.Make("armline", root);
        mp.armline.localScale = new Vector2(0f, 0.1f);
        mp.joystick = Program.Make("joystick", root).gameObject.AddComponent<ETCJoystick>();
        mp.audioSources = new[] { "sounds", "music" }.Select(name => Program.Make(name, root).gameObject.AddComponent<AudioSource>()).ToArray();
        mp.audioPlayer = Program.Make("audioPlayer", root).gameObject.AddComponent<AudioSource>();
        mp.audioClips = Enumerable.Range(0, 7).Select(i => new AudioClip { name = "clip" + i }).ToArray();

        // Prefabs stay out of the scene under an inactive holder.
        Transform prefabs = Program.Make("prefabs", root);
        prefabs.gameObject.SetActive(false);
        ChangZhen enemy = Program.Make("enemy", prefabs).gameObject.AddComponent<ChangZhen>();
        enemy.sr = Show("weapon", enemy.transform, null);
        enemy.head = Show("head", enemy.transform, null);
        enemy.gameObject.AddComponent<Animation>();
        enemy.gameObject.AddComponent<BoxCollider2D>();
        mp.enemyPrefabs = enemy.gameObject;
        mp.grass = Thing<MapGrass>("grass", prefabs, new Sprite { name = "grass" });
        mp.mapThings = new[] { "weapons", "items", "armours" }.Select(name => Thing<MapThing>(name, prefabs, null))
            .Append(Thing<MapThing>("tulong", prefabs, mp.tulong)).Append(Thing<MapThing>("meiji", prefabs, mp.jimei)).ToArray();
        Program.Make("shine", mp.mapThings[0].transform).gameObject.SetActive(false);
        MapThing tulong = mp.mapThings[3].GetComponent<MapThing>();
        tulong.whichOne = 30;
        tulong._name = "屠龙";
        MapThing meiji = mp.mapThings[4].GetComponent<MapThing>();
        meiji.whichOne = 31;
        meiji._name = "美鸡";
        mp.actWord = Program.Make("actWord", prefabs).gameObject;
        Label("word", mp.actWord.transform, null);
    }

    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    static SpriteRenderer Show(string name, Transform parent, Sprite sprite)
    {
        SpriteRenderer renderer = Program.Make(name, parent).gameObject.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        return renderer;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Program.Make(name, parent).gameObject.AddComponent<Text>();
        if (text != null)
        {
            label.text = text;
        }
        return label;
    }

    static Image[] Slots(string name, Transform parent, Sprite empty, int count) => Enumerable.Range(0, count).Select(i =>
    {
        Image slot = Program.Make(name + i, parent).gameObject.AddComponent<Image>();
        slot.sprite = empty;
        return slot;
    }).ToArray();

    // A prefab that the map spawns: its behaviour, a sprite and a trigger box.
    static GameObject Thing<T>(string name, Transform parent, Sprite sprite) where T : MonoBehaviour, new()
    {
        GameObject thing = Show(name, parent, sprite).gameObject;
        thing.AddComponent<T>();
        thing.AddComponent<BoxCollider2D>();
        return thing;
    }
}

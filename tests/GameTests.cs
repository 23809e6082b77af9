/*
 * Plays the menu and map scenes through text commands and checks the map controller's fields, its
 * UI texts and what is printed to the console. Each test starts the program and then presses named
 * buttons, moves the joystick or waits a number of seconds through Do, which also returns the
 * printed output. Map loads the map scene and keeps its MapControl in mp for the assertions.
 * Newest and Place let a test put an object the map has just made under the player, so that the
 * use button acts on it.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds the scenes with the host's builders and drives them as the host does. The engine
// stand-in is static, so the tests of this one class run one at a time.
public class GameTests
{
    MapControl mp;

    /// <summary>
    /// Captures everything printed while the commands run, such as the values set on a Text or an
    /// opened link. The finally block restores the console even when a command throws, so later
    /// output is not swallowed.
    /// </summary>
    static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var shown = new StringWriter();
        Console.SetOut(shown);
        try
        {
            Array.ForEach(commands, Program.Command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return shown.ToString();
    }

    /// <summary>
    /// The short wait lets a frame end, which is when the scene load asked for by the button is
    /// carried out; only after that can Find return the map's MapControl.
    /// </summary>
    void Map(string button = "NromalButtonDown")
    {
        Program.Start();
        Do("press " + button, "wait 0.02");
        mp = Program.Find<MapControl>();
    }

    /// <summary>
    /// The last child of enemyMon, which the tests treat as the object the map made most recently.
    /// </summary>
    Transform Newest => mp.enemyMon.GetChild(mp.enemyMon.childCount - 1);

    // Puts what the map made under the player and lets the trigger tell the player.
    Transform Place(Transform made)
    {
        made.position = mp.player.position;
        Do("wait 0.04");
        return made;
    }

    [Fact]
    public void HardLoadsTheMapWithItsBonus()
    {
        Map("HardButtonDown");
        Assert.Equal(6, mp.nandujiacheng);
        Assert.Equal("（困难模式）", mp.endText[2].text);
    }

    [Fact]
    public void MenuPanelsOpenAndClose()
    {
        Program.Start();
        Manu manu = Program.Find<Manu>();
        Do("press HowToPlayButtonDown", "press ContextButtonDown");
        Assert.True(manu.howtoplaypanel.activeSelf && manu.contextpanel.activeSelf);
        Do("press HideHowToPlayButtonDown", "press HideContextButtonDown");
        Assert.False(manu.howtoplaypanel.activeSelf || manu.contextpanel.activeSelf);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Program.Start();
        string shown = Do("press OpenBili", "press OpenFaDian");
        Assert.Contains("open https://space.bilibili.com/1000001", shown);
        Assert.Contains("open https://afdian.net/@examplecreator", shown);
    }

    [Fact]
    public void ExitEndsTheLoop()
    {
        // Once the exit press ends the loop, the second line is never read; had it been, the map
        // scene would have replaced the menu and Manu would be gone.
        Console.SetIn(new StringReader("press ExitGameButtonDown\npress NromalButtonDown\n"));
        Program.Main();
        Assert.NotNull(Program.Find<Manu>());
    }

    [Fact]
    public void StartGameSpawnsUnderEnemyMon()
    {
        Map();
        Do("press StartGame", "wait 5");
        Assert.False(mp.startUI.activeSelf);
        Assert.NotNull(mp.enemyMon.gameObject.GetComponentInChildren<ChangZhen>());
        Assert.NotNull(mp.enemyMon.gameObject.GetComponentInChildren<MapThing>());
        Assert.NotNull(mp.enemyMon.gameObject.GetComponentInChildren<MapGrass>());
        Assert.True(mp.House.position.x < -10f);
    }

    [Fact]
    public void JoystickMovesThePlayerToTheBound()
    {
        Map();
        Do("press StartGame", "move 1 0", "wait 4");
        // Four seconds of moving right leave the player stopped at the right-hand bound, just
        // above x = 5.8.
        Assert.InRange(mp.player.position.x, 5.8f, 5.85f);
    }

    [Fact]
    public void EnemyInRangeCharges()
    {
        Map();
        Do("press StartGame");
        // The enemy is made by hand, given damage 20 and set 4 units to the right, close enough
        // that within 3.8 seconds the player has lost blood.
        mp.MakeAEnemy();
        Newest.GetComponent<ChangZhen>().damage = 20;
        Newest.position = new Vector3(4f, 0f, 0f);
        Do("wait 3.8");
        Assert.True(mp.myBlood < 100);
        // A tap on the enemy flying off after the charge finds it already beaten.
        int blood = mp.myBlood;
        Do("press UseButtonDown");
        Assert.Equal((1, blood, 99), (mp.hitPeople, mp.myBlood, mp.people));
    }

    [Fact]
    public void FoodHealsAndWineHealsFiveASecond()
    {
        Map();
        mp.myBlood = 50;
        // The first press takes the 2 and adds 25 (50 to 75); the second takes the 4, and the two
        // seconds waited then add 15 (75 to 90).
        mp.whichYao = new[] { 2, 4, 0 };
        Do("press UseYao");
        Assert.Equal(75, mp.myBlood);
        Do("press UseYao", "wait 2");
        Assert.Equal(90, mp.myBlood);
    }

    [Fact]
    public void NightZoneClosesIn()
    {
        Map();
        // With isHide set, the player still has 100 blood after 16.5 s while two others are gone;
        // 29.5 s later the warning has been printed, 79 remain, lang01 stands at y = -2.8 and the
        // player, moved downward, has lost blood.
        mp.isHide = true;
        Do("press StartGame", "move 0 -1", "wait 16.5");
        Assert.Equal(98, mp.people);
        Assert.Equal(100, mp.myBlood);
        Assert.Contains("注意：夜幕正在降临！", Do("wait 29.5"));
        Assert.Equal(79, mp.people);
        Assert.Equal(-2.8f, mp.lang01.position.y, 3);
        Assert.True(mp.myBlood < 100);
    }

    [Fact]
    public void RoundEndShowsTheResultThenResets()
    {
        Map();
        Do("press StartGame", "wait 3");
        // Damage is raised before the round ends so that its return to 10 after the results shows
        // the reset.
        mp.Damage = 40;
        mp.EndJiaoWai();
        Do("wait 1");
        Assert.Equal(new[] { "名次:   100", "击败数: 0", "弱鸡" }, new[] { mp.endText[0].text, mp.endText[1].text, mp.endText[3].text });
        Assert.True(mp.endTextPanel.activeSelf);
        Assert.Equal(0, mp.enemyMon.childCount);
        Do("wait 6");
        Assert.True(mp.startUI.activeSelf && !mp.endpanel.activeSelf);
        Assert.Equal(10, mp.Damage);
        Assert.Equal(-3.73f, mp.House.localPosition.x);
    }

    [Fact]
    public void AudioTogglesAndBackReturnsToTheMenu()
    {
        Map();
        Do("press AudioButtonDown");
        Assert.Equal((0f, "打开音效"), (mp.audioSources[1].volume, mp.yinxiaotext.text));
        Do("press AudioButtonDown");
        Assert.Equal((1f, "关闭音效"), (mp.audioSources[1].volume, mp.yinxiaotext.text));
        Do("press BackToManu");
        Assert.NotNull(Program.Find<Manu>());
    }

    [Fact]
    public void UseButtonActsOnWhatThePlayerStandsOn()
    {
        Map();
        // With nothing under the player, the press prints nothing at all.
        Assert.Equal("", Do("press UseButtonDown"));
        mp.MakeAGrass();
        Place(Newest);
        Do("press UseButtonDown");
        Assert.True(mp.isHide);
        Assert.Equal(0.5f, mp.wuqi.color.a);
        Do("wait 7");
        Assert.False(mp.isHide);
        mp.MakeAEnemy();
        Transform enemy = Place(Newest);
        Do("press UseButtonDown");
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled);
        Assert.True(mp.myBlood < 100);
    }

    [Fact]
    public void PickingUpAWeaponAndAnArmour()
    {
        Map();
        Place(mp.MakeATuLong());
        Assert.Contains("拾取！屠龙", Do("press UseButtonDown"));
        Assert.Equal(60, mp.Damage);
        Place(mp.MakeATool()).GetComponent<MapThing>().whichOne = 24;
        Do("press UseButtonDown");
        Assert.Equal(60, mp.WearArm);
        Assert.Equal("60", mp.armText.text);
    }

    [Fact]
    public void FoodGoesIntoTheBag()
    {
        Map();
        Transform food = Place(mp.MakeATool());
        food.GetComponent<MapThing>().whichOne = 8;
        Assert.Contains("你还没有背包呢！！", Do("press UseButtonDown"));
        Place(mp.MakeATool()).GetComponent<MapThing>().whichOne = 26;
        Do("press UseButtonDown");
        // Moving the food away and back gives it a fresh trigger entry, so the player is told
        // about it again after the bag became the last thing placed.
        food.position = new Vector3(3f, 3f);
        Do("wait 0.04");
        Place(food);
        Do("press UseButtonDown");
        Assert.Equal(2, mp.whichYao[0]);
        // Three slots that each hold 1 count as a full bag.
        mp.whichYao = new[] { 1, 1, 1 };
        Place(mp.MakeATool()).GetComponent<MapThing>().whichOne = 7;
        Assert.Contains("背包满了！！", Do("press UseButtonDown"));
    }

    [Fact]
    public void HeartSplitsAHitBetweenArmourAndBlood()
    {
        Map();
        // Refills blood to 100 and sets both armours before each 40-point hit, then returns the
        // blood that is left.
        int Hit(int head, int wear)
        {
            mp.headArm = head;
            mp.WearArm = wear;
            mp.myBlood = 100;
            Assert.True(mp.Hurt(40));
            return mp.myBlood;
        }
        // As the comment in Hurt has it: 40 * (150 - 10) / 100 = 56, a third of it 18.
        Assert.Equal(44, Hit(0, 0));
        Assert.Equal(82, Hit(50, 60));
        Assert.Equal(74f / 165f, mp.armline.localScale.x, 4);
        // With the armours at (50, 10) or (10, 50), 26 blood is lost either way; whichever armour
        // held 10 ends at 0 and the other ends at 32.
        Assert.Equal(74, Hit(50, 10));
        Assert.Equal((32, 0), (mp.headArm, mp.WearArm));
        Assert.Equal(74, Hit(10, 50));
        Assert.Equal((0, 32), (mp.headArm, mp.WearArm));
        // A hit that leaves no blood returns false, and the blood stops at 0 rather than going
        // below it.
        Assert.False(mp.Hurt(400));
        Assert.Equal(0, mp.myBlood);
    }

    [Fact]
    public void RankGivesTheVerdict()
    {
        Map();
        foreach (var (rank, verdict) in new[] { (1, "大吉大利，晚上吃鸡"), (2, "再加把油就能吃鸡啦！"), (10, "鸡已经离你很近了！"), (30, "你挂了，在吃鸡的路上！"), (50, "鸡不是你想吃就能吃的！"), (100, "弱鸡") })
        {
            mp.PickJiangLi(rank);
            Assert.Equal(verdict, mp.endText[3].text);
        }
    }

    [Fact]
    public void WineStopsWhenThePlayerDies()
    {
        Map();
        // With 1 blood, the hit the player takes while attacking the placed enemy kills them;
        // bloodText still reading 0 two seconds later shows that the wine healed no more after the
        // death.
        mp.myBlood = 1;
        mp.whichYao[0] = 4;
        Do("press UseYao");
        mp.MakeAEnemy();
        Place(Newest);
        Do("press UseButtonDown", "wait 2");
        Assert.Equal("0", mp.bloodText.text);
    }
}

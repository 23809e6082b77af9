/*
 * An enemy that drifts left across the map and is destroyed at x = -11 unless it reaches the
 * player first. After three seconds, Tobattle polls every 0.2 s; once the player is close, free to
 * move and not hidden, the enemy stops drifting, lunges and resolves the fight in BiJiaoShangHai.
 * The player can also start the fight through OnThisDown. A win drops items and flings the enemy
 * off screen; a loss ends the run.
 */
using System.Collections;
using System.Collections.Generic;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChangZhen : MonoBehaviour, ChickButtonDown
{
    [Inject]
    public MapControl mp;
    public string _name;
    public int damage;
    public SpriteRenderer sr;
    public SpriteRenderer head;
    public bool isdown;
    private void Awake()
    {
        // Overwrites any injected value with the grandparent's MapControl, so the enemy must be
        // spawned two levels below that object.
        mp = transform.parent.parent.GetComponent<MapControl>();
        // A linear 12-second drift; if it finishes, the enemy is destroyed.
        transform.DOMoveX(-11, 12).SetEase(Ease.Linear).OnComplete(() =>
        {
            DesThisGameOBj();
        });
    }
    public void DesThisGameOBj()
    {
        // Stops the Tobattle polling and any pending UusAttack or BiJiaoShangHai call before the
        // object goes away.
        CancelInvoke();
        Destroy(gameObject);
    }
    private void Start()
    {
        InvokeRepeating("Tobattle",3,0.2f);
    }
    public void BiJiaoShangHai()
    {
        // Disabling the collider and setting isdown keeps OnThisDown from starting a second fight.
        GetComponent<BoxCollider2D>().enabled = false;
        isdown = true;
        mp.PlayerAttack();
        // When Hurt returns true, the enemy is knocked away and counted in hitPeople; otherwise
        // the player dies and the run ends.
        if(mp.Hurt(damage))
        {
            mp.MakeAWord("击飞敌人，但是你也受到了伤害");
            mp.hitPeople++;
            ThisDie();
        }
        else
        {
            mp.PlayerDie();
            mp.MakeAWord("弱鸡！你被打飞啦！");
            mp.EndJiaoWai();
        }
    }
    public void Tobattle()
    {
        // Fires only when the squared distance is at most 108 (about 10.4 units), playercanmove is
        // true and isHide is false.
        if(!((transform.position- mp.player.position).sqrMagnitude > 108|| !mp.playercanmove)&&!mp.isHide)
        {
            // Killing the drift tween keeps its OnComplete from destroying the enemy mid-lunge.
            // The lunge ends 0.5 right of the player after 0.75 s; the animation plays at 0.3 s
            // and damage resolves as the lunge lands.
            DOTween.Kill(transform);
            CancelInvoke();
            transform.DOMove(mp.player.position+new Vector3(0.5f,0,0),0.75f);
            Invoke("UusAttack", 0.3f);
            Invoke("BiJiaoShangHai", 0.75f);
        }
    }
    public void UusAttack()
    {
        GetComponent<Animation>().Play("PlayerAttack");
    }
    public void ThisDie()
    {
        DOTween.Kill(transform);
        // A roll of 0 (10%) drops three tools and a MeiJi, 1 to 3 (30%) drops two tools, and 4 to
        // 9 (60%) drops one tool. With a non-zero nandujiacheng, that single drop becomes a TuLong
        // one time in twenty.
        int chooice = Random.Range(0, 10);
        if(chooice==0)
        {
            StartCoroutine(DieAtool(transform.position + new Vector3(1, 1)));
            StartCoroutine(DieAtool(transform.position + new Vector3(0, 0)));
            StartCoroutine(DieAtool(transform.position + new Vector3(2, 0)));
            StartCoroutine(DieAMeiJi(transform.position + new Vector3(1, -1)));
        }
        else if(chooice<4)
        {
            StartCoroutine(DieAtool(transform.position + new Vector3(1.5f, 0)));
            StartCoroutine(DieAtool(transform.position + new Vector3(0.5f, 0)));
        }
        else
        {
            if(mp.nandujiacheng!=0)
            {
                if (Random.Range(0, 20) == 0)
                    StartCoroutine(DieATuLong(transform.position + new Vector3(1, 0)));
                else
                    StartCoroutine(DieAtool(transform.position + new Vector3(1, 0)));
            }
            else
                StartCoroutine(DieAtool(transform.position + new Vector3(1, 0)));
        }
        // Flies toward (10, 10) over 1.5 s while spinning 180 degrees, then is destroyed.
        transform.DOMove(new Vector2(10, 10), 1.5f).OnComplete(() =>
        {
            DesThisGameOBj();
        });
        transform.DORotate(new Vector3(0, 0, 180), 0.5f);
        mp.JianPeople();
    }
    public IEnumerator DieAMeiJi(Vector3 point)
    {
        Transform go = mp.MakeAMeiJi();
        go.position = point;
        go.DOMoveY(point.y-0.5f,0.5f);
        go.localScale = Vector3.zero;
        go.DOScale(1, 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        go.DOMoveX(-11, go.position.x+12);
        go.GetComponent<MapThing>().EndThisThing();
    }
    public IEnumerator DieATuLong(Vector3 point)
    {
        Transform go = mp.MakeATuLong();
        go.position = point;
        go.DOMoveY(point.y - 0.5f, 0.5f);
        go.localScale = Vector3.zero;
        go.DOScale(1, 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        go.DOMoveX(-11, go.position.x + 12);
        go.GetComponent<MapThing>().EndThisThing();
    }
    /// <summary>
    /// Pops up from zero scale while sliding down 0.5, then heads for x = -11 with a duration of x
    /// + 12 seconds, so an item at x = 3 takes 15 s.
    /// </summary>
    public IEnumerator DieAtool(Vector3 point)
    {
        Transform go = mp.MakeATool();
        go.position = point;
        go.DOMoveY(point.y - 0.5f, 0.5f);
        go.localScale = Vector3.zero;
        go.DOScale(1, 0.5f).SetEase(Ease.OutBack);
        yield return new WaitForSeconds(0.5f);
        go.DOMoveX(-11, go.position.x + 12);
        go.GetComponent<MapThing>().EndThisThing();
    }
    public void OnThisDown()
    {
        // Needs isdown false and a non-null chickButtonDown, which is then cleared. Its range of
        // squared distance under 103 is tighter than Tobattle's 108.
        if (!isdown&& mp.chickButtonDown!=null)
        {
            if ((transform.position - mp.player.position).sqrMagnitude < 103)
            {
                GetComponent<BoxCollider2D>().enabled = false;
                isdown = true;
                mp.chickButtonDown = null;
                CancelInvoke();
                if(mp.isHide)
                {
                    // Hiding cuts damage to 85% with integer division, so 20 becomes 17.
                    damage = damage * 85 / 100;
                    BiJiaoShangHai();
                }
                else
                    BiJiaoShangHai();
            }
            else
            {
                mp.MakeAWord("距离太远啦");
            }
        }
        
    }
}

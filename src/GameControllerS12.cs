/*
 * Runs a round where food items are offered one at a time in shuffled order, and the spider steals
 * any item not held within StealWait seconds. A stolen item goes back to its start position and to
 * the end of the queue. Holding an item delays the steal until the item returns. Eating it cancels
 * the pending steal timer. Each steal hides a spider icon after one second, and the fourth steal
 * fails the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[ComponentDescription(Name = "Game Controller", WorkingScene = "scene-12")]
public class GameControllerS12 : ComponentBase
{
    public GameObject Spider;
    public GameObject[] SpiderIcon;
    [SerializeField]
    public List<GameObject> Eats;
    public float StealWait = 3f;
    public EventPoint OnBlueBeardEat = new EventPoint();
    public EventPoint OnBlueBeardWait = new EventPoint();
    public EventPoint OnBlueBeardIdle = new EventPoint();
    public EventPoint OnShowEat = new EventPoint();
    public EventPoint OnSpiderIconHide = new EventPoint();
    public EventPoint OnFailGame = new EventPoint();

    /// <summary>
    /// Starts true, so nothing counts as free to steal until NextEat clears it.
    /// </summary>
    private bool m_holdEat = true;
    private Dictionary<GameObject, Vector3> m_storePosition = new Dictionary<GameObject, Vector3>();
    private bool m_stopGame = false;
    /// <summary>
    /// Set when the steal timer expires while the item is held, so the steal happens as soon as it
    /// returns.
    /// </summary>
    private bool m_delayedSteal = false;
    private int m_currentSpiderIcon = 0;
    private List<GameObject> m_currentEats;

    // Use this for initialization
    void Start()
    {
        foreach (var eat in Eats) {
            // A duplicate entry in Eats would make Add throw here.
            m_storePosition.Add(eat, eat.transform.position);
        }
        // Builds the shuffled queue. Items are taken from its front and stolen ones are appended
        // at the back.
        m_currentEats = Randomizer.PermutateList(Eats);
    }

    [GEvents.EventHandler]
    private void OnMashaHided(Page.StartTellerIsDone ev)
    {
        NextEat();
    }

    private void StealEat(GameObject go)
    {
        // Reached by SendMessage from the spider once it has carried the item off. The item goes
        // back to its stored spot and rejoins the queue.
        go.transform.position = m_storePosition[go];
        m_currentEats.Add(go);
        NextEat();
    }

    private void EatEating(GameObject go)
    {
        // Cancels the running WaitForStealEat so the eaten item can no longer be stolen.
        StopAllCoroutines();
        OnBlueBeardEat.Raise(gameObject);
    }

    private void NextEat()
    {
        // After a one-second pause, unless the game is stopped, shows the item at the head of the
        // queue, starts its steal timer and removes it from the queue.
        Utils.DoWithDelay(this, 1f, () => {
            if (!m_stopGame) {
                m_holdEat = false;
                m_delayedSteal = false;

                OnShowEat.Raise(m_currentEats[0]);
                OnBlueBeardWait.Raise(gameObject);
                StartCoroutine(WaitForStealEat(m_currentEats[0]));
                m_currentEats.RemoveAt(0);
            }
                });
    }

    private void HoldEat()
    {
        m_holdEat = true;
    }

    private void EatReturnAfterHold(GameObject go)
    {
        m_holdEat = false;
        // The timer already ran out during the hold, so the steal that was put off happens now.
        if (m_delayedSteal) {
            m_delayedSteal = false;
            Stealing(go);
        }
    }

    private IEnumerator WaitForStealEat(GameObject go)
    {
        yield return new WaitForSeconds(StealWait);
        // If the item is not held, it is stolen right away. If it is held, the steal waits for
        // EatReturnAfterHold.
        if (!m_holdEat) {
            Stealing(go);
        }
        else {
            m_delayedSteal = true;
        }
    }

    private void Stealing(GameObject go)
    {
        // Disabling the collider keeps the item from being touched while the spider carries it.
        go.collider.enabled = false;
        Spider.SendMessage("Steal", go);
        OnBlueBeardIdle.Raise(gameObject);
        Utils.DoWithDelay(this, 1f, () => {
            // Steals 1 to 3 hide icons 0, 1 and 2, and steal 4 raises OnFailGame.
            if (m_currentSpiderIcon < 3) {
                OnSpiderIconHide.Raise(SpiderIcon[m_currentSpiderIcon++]);
            }
            else {
                OnFailGame.Raise(gameObject);
            }
                });
    }

    [GEvents.EventHandler]
    private void OnStopGame(ActionStopGame.StopGame ev)
    {
        m_stopGame = true;
    }

    [GEvents.EventHandler]
    private void OnRestartGame(ActionRestartGame.RestartGame ev)
    {
        m_stopGame = false;
        m_currentSpiderIcon = 0;
        // Restart reshuffles the items and restores each one to transparent, at its stored
        // position, unparented from the spider, active and uncollected. Colliders stay off until
        // the item is shown again.
        m_currentEats = Randomizer.PermutateList(Eats);
        foreach (var eat in m_currentEats) {
            eat.GetComponent<exSprite>().color = new Color(1, 1, 1, 0);
            eat.transform.position = m_storePosition[eat];
            eat.transform.parent = null;
            eat.SetActive(true);
            eat.GetComponent<CCollectedItem>().UndoCollect();
            eat.collider.enabled = false;
        }
        NextEat();
    }
}

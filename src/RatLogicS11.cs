/*
 * Animates an arrow thrower. An animation user trigger spawns an arrow at StartArrowPosition and
 * sends it Throw. A new throw is prepared when the web activates, or half a second after an arrow
 * finishes, unless the game has been stopped.
 */
using SmoothMoves;
using UnityEngine;

[RequireComponent(typeof (AutoSubscriber))]
[ComponentDescription(Name = "Rat Logic", WorkingScene = "scene-11")]
public class RatLogicS11 : ComponentBase
{
    public GameObject Arrow;
    public EventPoint OnPrepareForThrow = new EventPoint();
    public EventPoint OnThrow = new EventPoint();
    public Transform StartArrowPosition;

    private bool m_stopGame;

    private void Start()
    {
        BoneAnimation anim = GetComponent<BoneAnimation>();
        // OnThrowArrow runs on every user trigger of this bone animation, so each trigger spawns
        // exactly one arrow.
        anim.RegisterUserTriggerDelegate(OnThrowArrow);
    }

    private void WebActivated()
    {
        OnPrepareForThrow.Raise(gameObject);
    }

    private void OnThrowArrow(UserTriggerEvent ev)
    {
        GameObject arrow = (GameObject) Instantiate(Arrow, StartArrowPosition.position, StartArrowPosition.rotation);
        arrow.SendMessage("Throw");

        OnThrow.Raise(gameObject);
    }

    [GEvents.EventHandler]
    private void DoArrow(ActionDoArrow.DoArrow ev)
    {
        // Only the false state, meaning the arrow is no longer flying, leads to a new throw being
        // prepared.
        if (!ev.State) {
            Utils.DoWithDelay(this, 0.5f, () => {
                if (!m_stopGame) {
                    OnPrepareForThrow.Raise(gameObject);
                }
                    });
        }
    }

    [GEvents.EventHandler]
    private void OnStopGame(ActionStopGame.StopGame ev)
    {
        m_stopGame = true;
    }
}

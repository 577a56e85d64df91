/*
 * Moves a spider on a web that the player drags up and down and releases to make it spring.
 * Activate lowers it to WebTargetPosition and enables its collider. A touch stops all tweens and
 * starts a drag limited to the range between SpiderMaxDown and SpiderMaxUp. On release, the spider
 * snaps back if it is at or above the target. Otherwise it swings between mirrored up and down
 * targets that both shrink toward the target over AttenuationTime scaled by the pull depth. Touch
 * input is ignored while an arrow flies.
 */
using UnityEngine;

[ComponentDescription(Name = "Spider Container", WorkingScene = "scene-11")]
[RequireComponent(typeof (AutoSubscriber))]
public class SpiderContainerLogic : ComponentBase
{
    public float AttenuationTime = 5f;

    private bool m_spiderMoved;
    private Vector3 m_startSpiderPosition;
    public GameObject Spider;

    public Transform WebTargetPosition;
    public Transform SpiderMaxDown;
    public Transform SpiderMaxUp;

    public EventPoint OnSpiderIdle = new EventPoint();
    public EventPoint OnSpiderUp = new EventPoint();
    public EventPoint OnSpiderDown = new EventPoint();
    public EventPoint OnWebActivate = new EventPoint();
    public EventPoint OnStartMoveSpider = new EventPoint();

    private bool m_arrowFlying = false;
    private bool m_spiderSwing = false;

    /// <summary>
    /// Base duration of one swing leg. Each leg is lengthened by the current swing size.
    /// </summary>
    private float m_fullWebTime = 0.5f;
    /// <summary>
    /// The two swing turning points, which converge on WebTargetPosition during the swing.
    /// </summary>
    private Vector3 m_targetUp = Vector3.zero;
    private Vector3 m_targetDown = Vector3.zero;
    /// <summary>
    /// Starts at MaxValue, so the first spring update always counts as moving down.
    /// </summary>
    private float m_prevValue = float.MaxValue;

    private void Activate()
    {
        Vector3 pos = Spider.transform.position;
        pos.y = WebTargetPosition.position.y;
        // When it arrives, iTween calls OnWebActivateComplete on this object.
        iTween.MoveTo(Spider, Utils.Hash("position", pos, "time", m_fullWebTime, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "OnWebActivateComplete", "oncompletetarget", gameObject));
    }

    private void OnWebActivateComplete()
    {
        // The collider is switched on only once the spider reaches the web target.
        Spider.collider.enabled = true;
        OnWebActivate.Raise(gameObject);
    }

    [GEvents.EventHandler]
    private void DoArrow(ActionDoArrow.DoArrow ev)
    {
        m_arrowFlying = ev.State;
    }

    private void SpiderTouch()
    {
        if (m_arrowFlying) {
            return;
        }

        // Stops both the move tween on the spider and the value tweens on this object, so any
        // running swing ends before the drag begins.
        iTween.Stop(gameObject);
        iTween.Stop(Spider);
        OnSpiderIdle.Raise(gameObject);
        m_startSpiderPosition = Spider.transform.position;
        m_spiderMoved = true;
    }

    [GEvents.EventHandler]
    private void OnTouchUpdate(InputEvents.TouchUpdated ev)
    {
        if (m_spiderMoved && !m_arrowFlying) {
            // The touch is converted from screen coordinates to world space so its y can be
            // compared with the limit transforms.
            Vector3 pos = Camera.main.ScreenToWorldPoint(ev.Position);

            // A touch outside the range leaves the spider at its last in-range height; it is not
            // pushed to the limit.
            if (pos.y <= SpiderMaxUp.position.y) {
                if (pos.y >= SpiderMaxDown.position.y) {
                    Vector3 spiderPosition = Spider.transform.position;
                    spiderPosition.y = pos.y;
                    Spider.transform.position = spiderPosition;
                }
            }
        }
    }

    [GEvents.EventHandler]
    private void OnTouchEnd(InputEvents.TouchEnded ev)
    {
        if (!m_spiderMoved || m_arrowFlying) {
            return;
        }

        m_spiderMoved = false;
        // A release at or above the target just eases the spider back to it, with no swing.
        if (Spider.transform.position.y >= WebTargetPosition.position.y) {
            Vector3 pos = Spider.transform.position;
            pos.y = WebTargetPosition.position.y;
            iTween.MoveTo(Spider, Utils.Hash("position", pos, "time", m_fullWebTime, "easetype", iTween.EaseType.easeOutSine));
        }
        else {
            
            // Both turning points start at the release position, and the up one is mirrored across
            // the target. With the target at y=0 and a release at -2, up becomes 2 and down stays
            // -2.
            m_targetDown = m_targetUp = Spider.transform.position;
            m_targetUp.y -= 2*(Spider.transform.position.y - WebTargetPosition.position.y);

            // v is the pull depth as a fraction of the maximum. With SpiderMaxDown at -4 and a
            // release at -2, v=0.5, each leg takes 0.5*1.5 = 0.75 s, and the damping lasts 5*0.5 =
            // 2.5 s.
            float v = (Spider.transform.position.y - WebTargetPosition.position.y)/
             (SpiderMaxDown.position.y - WebTargetPosition.position.y);
            
            iTween.MoveTo(Spider, Utils.Hash("position", m_targetUp,
                                             "time", m_fullWebTime*(1 + Mathf.Abs(v)),
                                             "easetype", iTween.EaseType.easeInOutQuad,
                                             "onupdate", "OnWebSpringUpdate", "onupdatetarget", gameObject,
                                             "oncomplete", "OnSpiderUpComplete", "oncompletetarget", gameObject));

            // Both value tweens move their turning points linearly to the target, so the swing
            // amplitude shrinks to zero over the same time.
            iTween.ValueTo(gameObject, Utils.Hash("from", m_targetUp.y,
                                                  "to", WebTargetPosition.position.y,
                                                  "time", AttenuationTime*v,
                                                  "easetype", iTween.EaseType.linear,
                                                  "onupdate", "OnTargetUpUpdate", "onupdatetarget", gameObject,
                                                  "oncomplete", "AttenuationComplete", "oncompletetarget", gameObject));

            iTween.ValueTo(gameObject, Utils.Hash("from", Spider.transform.position.y,
                                                  "to", WebTargetPosition.position.y,
                                                  "time", AttenuationTime*v,
                                                  "easetype", iTween.EaseType.linear,
                                                  "onupdate", "OnTargetDownUpdate", "onupdatetarget", gameObject,
                                                  "oncomplete", "AttenuationComplete", "oncompletetarget", gameObject));

            OnStartMoveSpider.Raise(gameObject);
        }
    }

    /// <summary>
    /// v is recomputed from where the leg ended. Above the target it is negative, hence Abs. As the
    /// turning points shrink, each new leg gets shorter.
    /// </summary>
    private void OnSpiderUpComplete()
    {
        float v = (Spider.transform.position.y - WebTargetPosition.position.y)/
                  (SpiderMaxDown.position.y - WebTargetPosition.position.y);

        // Each leg reads the turning point as it is now, so updates from the value tweens take
        // effect in the next leg.
        iTween.MoveTo(Spider, Utils.Hash("position", m_targetDown,
                                         "time", m_fullWebTime*(1 + Mathf.Abs(v)),
                                         "easetype", iTween.EaseType.easeInOutQuad,
                                         "onupdate", "OnWebSpringUpdate", "onupdatetarget", gameObject,
                                         "oncomplete", "OnSpiderDownComplete", "oncompletetarget", gameObject));
    }

    private void OnSpiderDownComplete()
    {
        float v = (Spider.transform.position.y - WebTargetPosition.position.y)/
                  (SpiderMaxDown.position.y - WebTargetPosition.position.y);

        // The legs keep alternating until AttenuationComplete or a new touch stops the tweens.
        iTween.MoveTo(Spider, Utils.Hash("position", m_targetUp,
                                         "time", m_fullWebTime*(1 + Mathf.Abs(v)),
                                         "easetype", iTween.EaseType.easeInOutQuad,
                                         "onupdate", "OnWebSpringUpdate", "onupdatetarget", gameObject,
                                         "oncomplete", "OnSpiderUpComplete", "oncompletetarget", gameObject));
    }

    private void OnTargetUpUpdate(float value)
    {
        m_targetUp.y = value;
    }

    private void OnTargetDownUpdate(float value)
    {
        m_targetDown.y = value;
    }

    private void AttenuationComplete()
    {
        // Stops the swing and any value tween still running, then settles the spider on the target
        // over a fixed 0.25 s.
        iTween.Stop(gameObject);
        iTween.Stop(Spider);
        Vector3 pos = Spider.transform.position;
        pos.y = WebTargetPosition.position.y;
        iTween.MoveTo(Spider, Utils.Hash("position", pos, "time", 0.25f,
                                         "easetype", iTween.EaseType.linear,
                                         "onupdate", "OnWebSpringUpdate", "onupdatetarget", gameObject,
                                         "oncomplete", "OnPrepareSpider", "oncompletetarget", gameObject));
    }

    private void OnPrepareSpider()
    {
        // Raised once the spider is resting on the target again.
        OnSpiderIdle.Raise(gameObject);
    }

    private void OnWebSpringUpdate()
    {
        float value = Spider.transform.position.y;
        // Direction is compared with the previous update's height, and an unchanged height counts
        // as down.
        if (value > m_prevValue) {
            OnSpiderUp.Raise(gameObject);
        }
        else {
            OnSpiderDown.Raise(gameObject);
        }
        m_prevValue = value;
    }
}

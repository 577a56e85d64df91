/*
 * Activates the spider containers one at a time in array order, each by sending it Activate. The
 * first goes as soon as the start teller finishes. Later ones go through NextSpider, which stops
 * once every container has been used.
 */
using UnityEngine;

[ComponentDescription(Name = "Game Controller", WorkingScene = "scene-11")]
[RequireComponent(typeof (AutoSubscriber))]
public class GameControllerS11 : ComponentBase
{
    public GameObject[] SpiderContainers;

    private int m_spiderContainer;

    [GEvents.EventHandler]
    private void OnMashaHided(Page.StartTellerIsDone ev)
    {
        SpiderContainers[m_spiderContainer++].SendMessage("Activate");
    }

    private void NextSpider()
    {
        if (m_spiderContainer < SpiderContainers.Length) {
            SpiderContainers[m_spiderContainer++].SendMessage("Activate");
        }
    }
}

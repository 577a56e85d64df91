/*
 * On start, resizes the UIRoot's manual height so a 1024x768 layout keeps its width on screens of
 * any aspect ratio.
 */
using UnityEngine;

[RequireComponent(typeof (UIRoot))]
public class AdjustUI : MonoBehaviour
{
    private float m_initialHeight;

    private void Start()
    {
        UIRoot root = GetComponent<UIRoot>();
        m_initialHeight = root.manualHeight;
        AdjustScreen();
    }

    private void AdjustScreen()
    {
        float defaultWidth = 1024f;
        float defaultHeight = 768f;
        float defaultRatio = defaultWidth/defaultHeight;
        float currentRatio = (float) Screen.width/Screen.height;
        // On 1920x1080 this gives 768*1.333/1.778 = 576, so the virtual width stays 576*1.778 =
        // 1024.
        GetComponent<UIRoot>().manualHeight = Mathf.RoundToInt(defaultHeight*defaultRatio/currentRatio);
    }
}

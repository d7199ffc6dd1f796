/*
 * Extends ScrollRect so that starting a drag first tells the MainMenu on "Main Camera", found once
 * and cached, then runs the normal drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollRectEx : ScrollRect
{
    private MainMenu _mainMenuScript;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (_mainMenuScript == null) _mainMenuScript = GameObject.Find("Main Camera").GetComponent<MainMenu>();
        if (_mainMenuScript != null) _mainMenuScript.BeginDragScrollRectHighscore();
        base.OnBeginDrag(eventData);
    }
}

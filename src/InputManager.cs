/*
 * Records in Awake whether the app runs on Android and the screen's width-to-height ratio, for
 * other components to read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class InputManager : MonoBehaviour {

    public bool IsPlatformAndroid;
    public float ScreenAspect;

    Vector2 _firstTouchPos;
    bool _isFirstDoubleTouch;
    public float _distanceTouch;
    # region ClickDown
    bool _isFirstClick;
    RaycastHit ClickHitRay;
    Vector3 PointHitRay;
    Vector3 ClickDownPosition;
    Ray ClickRay;
    Collider ClickedDownCollider;
    #endregion
    void Start () {

    }
	
    void Awake()
    {
        IsPlatformAndroid = Application.platform == RuntimePlatform.Android;
        // Both sides are cast to float before dividing, so 1920 by 1080 gives about 1.78 instead
        // of integer 1.
        ScreenAspect = (float)Screen.width / (float)Screen.height;
    }

	// Update is called once per frame
	void Update () {
    }
}

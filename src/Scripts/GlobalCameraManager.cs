/*
 * Fits the fixed 1334×750 design area into the real screen. SetInit takes the screen size once and
 * computes a centred, aspect-preserving viewport rect in 0–1 units, which SetCameraGlobalRect then
 * applies to any Camera; the fitted pixel size is also passed to AdManager. The two anchor
 * transforms give the visible area in world units.
 */
using UnityEngine;

public class GlobalCameraManager : SingletonCustom<GlobalCameraManager>
{
    int mScreenWidth;
    int mScreenHeight;
    bool mSreenInitFlg;

    Vector2 STANDARD_RESOLUTION = new Vector2(1334f, 750f);

    Rect mGlobalRect;
    public Transform mLeftBottomAnchor;
    public Transform mRightTopAnchor;

    public bool SHOW_WINDOW_SIZE;
    public tk2dTextMesh mWindowWidthText;
    public tk2dTextMesh mWindowHeightText;

    public tk2dCamera mMainCamera;
    
    // Use this for initialization
    public void Awake()
    {
        // Shows the anchor span in world units, not pixels; both text meshes must be assigned
        // whenever this flag is on.
        if (SHOW_WINDOW_SIZE)
        {
            mWindowWidthText.gameObject.SetActive(true);
            mWindowHeightText.gameObject.SetActive(true);

            mWindowWidthText.text = "Width   : " + GetWindowWidth();
            mWindowHeightText.text = "Height : " + GetWindowHeight();

        }
    }

    public void SetInit(int _width, int _heiht)
    {
        // Later calls are ignored, so the first size passed stays in effect for this object's
        // life.
        if (mSreenInitFlg)
        {
            return;
        }


        mScreenWidth = _width;
        mScreenHeight = _heiht;

        mSreenInitFlg = true;

        ViewSetting();
    }
    void ViewSetting()
    {
        mGlobalRect = new Rect(0,0,1,1);

        float gameScale = (float)mScreenWidth / STANDARD_RESOLUTION.x;
        float heigth = (float)mScreenHeight / STANDARD_RESOLUTION.y;
        // The smaller ratio is taken so the whole design area fits. Example: 2048×1536 gives
        // ratios 1.535 and 2.048, so scale 1.535, fitted size 2048×1151, and a rect of width 1 and
        // height about 0.75 starting at y about 0.125, leaving bars above and below. Width and
        // height must be positive for the divisions to give usable values.
        float scale = gameScale <= heigth ? gameScale : heigth;

        float fixWidth = STANDARD_RESOLUTION.x * scale;
        float fixHeight = STANDARD_RESOLUTION.y * scale;

        float width = fixWidth / mScreenWidth;
        float height = fixHeight / mScreenHeight;

        mGlobalRect = new Rect((1f-width)/2f,(1f-height)/2f , width, height);

		AdManager.SetGameScreenWidth(fixWidth);
		AdManager.SetGameScreenHeight(fixHeight);
    }

	public void SetCameraGlobalRect(Camera _camera)
    {
        _camera.rect = mGlobalRect;
    }

    public void SetGlobalRect(Rect _rect)
    {
        mGlobalRect = _rect;
    }
    public Rect GetGlobalRect()
    {
        return mGlobalRect;
    }

    public Vector3 GetWindowSize()
    {
        return mRightTopAnchor.position - mLeftBottomAnchor.position;
    }

    public float GetWindowWidth()
    {
        return mRightTopAnchor.position.x - mLeftBottomAnchor.position.x;
    }

    public float GetWindowHeight()
    {
        return mRightTopAnchor.position.y - mLeftBottomAnchor.position.y;
    }



    public float GetWidth()
    {
        return STANDARD_RESOLUTION.x;
    }

    public float GetHeight()
    {
        return STANDARD_RESOLUTION.y;
    }

    public tk2dCamera GetMainCamera()
    {
        return mMainCamera;
    }

}

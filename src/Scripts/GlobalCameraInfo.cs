/*
 * Static holder for the screen size; SetInit stores width and height and sets screenInitFlg, which
 * stays false until then.
 */
using UnityEngine;

//-----------------------------
// global camera
//-----------------------------
public class GlobalCameraInfo:MonoBehaviour{

    public static int screenWidth = 0;
    public static int screenHeight;

    public static bool screenInitFlg;

    public static void SetInit( int _width ,int _heiht)
    {
        screenWidth = _width;
        screenHeight = _heiht;

        screenInitFlg = true;
    }
}

/*
 * Shows the selected character's first frame, named by its animation plus 1, and falls back to
 * player_dash1 if the table lookup throws. Each tick turns the sprite toward 270 degrees on z,
 * closing 0.4 of the angle at a 0.02 s step.
 */
using System.Collections;
using UnityEngine;

public class BossLoseAnime : MonoBehaviour
{
    private tk2dSprite Sprite;
    private void Start()
    {
        int kind = PlayerPrefs.GetInt( "SELECT_CHARA_DATA" );
        Sprite = base.gameObject.GetComponent<tk2dSprite>();
        string anim = string.Empty;
        try{
            anim = CharaStatus.StatusTable[kind].animation + "1";
        } catch {
            if( anim == string.Empty ){
                anim = "player_dash1";
            }
        }
        Sprite.spriteId = Sprite.GetSpriteIdByName( anim );
    }
    private void FixedUpdate()
    {
        base.transform.rotation = Quaternion.Lerp( base.transform.rotation, Quaternion.Euler( 0, 0, 270), 20 * Time.deltaTime ); 
    }
    
    public void SetSize(Vector3 vec)
    {
         base.transform.localScale = vec;
    }

    private IEnumerator SC()
    {
        yield return new WaitForSeconds(5f);
        Destroy(gameObject);
    }
}

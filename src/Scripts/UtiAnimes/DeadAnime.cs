/*
 * Shows the selected character's first frame, named by its animation plus 1, and falls back to
 * player_dash1 if the table lookup throws. It then kicks the body upward at 70 units per second,
 * spins it 10 degrees per tick and destroys it after 5 seconds.
 */
using System.Collections;
using UnityEngine;

public class DeadAnime : MonoBehaviour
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
        base.rigidbody.AddForce(Vector3.up * 70f, ForceMode.VelocityChange);
        StartCoroutine("SC");
    }
    private void FixedUpdate()
    {
        base.transform.Rotate( new Vector3(0,0,10));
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

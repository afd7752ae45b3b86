/*
 * Dresses one map segment and removes it once it is left behind. SetBackGround is the entry point:
 * it picks ground and edge sprites by map number, adjusts floor colliders and shows the left edge
 * as decided by an earlier SetEdge call. It then shows one rival image, copies the inspector slot
 * lists and lets a per-map method spawn random decorations from Resources into distinct slots.
 * FixedUpdate destroys the segment once the player, and the rival if one is set, are more than
 * MAP_WIDTH past it, but not in the result state.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MapParts : MonoBehaviour {

    /// <summary>
    /// Segment width used by the removal test in FixedUpdate.
    /// </summary>
    private const float MAP_WIDTH = 133.3f;
    private const string MAP_PATH = "MapObject/Map_";
    public Player player;                                   // プレイヤー
    public Rival rival;                                     // ライバル
    public GameObject edgeLeft;                             // 崖左
    public List<tk2dSprite> groundList;                     // Ground
    public List<tk2dSprite> groundBackList;                 // GroundBack
    public List<tk2dClippedSprite> groundClipList;          // Ground
    public List<GameObject> objectTopList;                  // 一段上のオブジェクト
    public List<GameObject> objectDownList_1;               // 下段オブジェクト
    public List<GameObject> objectDownList_2;               // 下段オブジェクト
    public List<tk2dSprite> edgeList;                       // Edge
    public bool rightPitfallFlg = true;                     // 右落とし穴フラグ
    public bool leftPitfallFlg = true;                      // 左落とし穴フラグ

    public GameObject rivalObject_Map1;                     // マップ1ライバル
    public GameObject rivalObject_Map2;                     // マップ2ライバル
    public GameObject rivalObject_Map3;                     // マップ3ライバル
    public GameObject rivalObject_Map4;                     // マップ4ライバル
    public GameObject rivalObject_Map5;                     // マップ5ライバル

    /// <summary>
    /// Working copies of the slot lists. Spawning removes used slots from these, so each slot gets
    /// at most one object while the inspector lists stay whole.
    /// </summary>
    List<GameObject> objectTopListc;                        // 一段上のオブジェクト
    List<GameObject> objectDownList_1c;                     // 下段オブジェクト
    List<GameObject> objectDownList_2c;                     // 下段オブジェクト

    private bool EdgeFlg = false;                           // 端の画像表示フラグ
    /// <summary>
    /// Resource names that SetObjectMap1 collects for its second branch.
    /// </summary>
    private List<string> InsName = new List<string>();      // 挿入名

    private void FixedUpdate() {
        // Example: a segment at x 0 is removed once the player's x exceeds 133.3; with a rival,
        // the rival must also be past 133.3.
        if (this.gameObject.transform.position.x + MAP_WIDTH < player.transform.localPosition.x) {
            if (this.rival != null) {
                if (this.gameObject.transform.position.x + MAP_WIDTH < this.rival.transform.localPosition.x && player.PlayerState != Player.STATE_RESULT) {
                    Destroy(this.gameObject);
                }
            }
            else {
                if (player.PlayerState != Player.STATE_RESULT) {
                    Destroy(this.gameObject);
                }
            }
        }
    }

    //--------------------------------
    // 橋の画像セット
    //--------------------------------
    public void SetEdge(bool b) {
        // EdgeFlg is true only when b differs from leftPitfallFlg, for example b true with
        // leftPitfallFlg false. SetBackGround reads it later, so this must be called first.
        if (b == leftPitfallFlg) {
            EdgeFlg = false;
        }
        else {
            EdgeFlg = true;
        }
    }

    /// <summary>
    /// Exposes rightPitfallFlg, while SetEdge compares its argument with leftPitfallFlg.
    /// </summary>
    public bool GetEdge() {
        return rightPitfallFlg;
    }

    //--------------------------------
    // 背景画像セット
    //--------------------------------
    public void SetBackGround(int MapNo ,tk2dSpriteCollectionData MapCollection) {

        // 画像を決める
        int GroundId = MapCollection.GetSpriteIdByName("map_" + MapNo + "_ground");
        // In the AREA_SAD map, every Floor collider under this segment becomes a trigger and stops
        // blocking physically, except in objects named StageMap0(Clone) or StageMapG(Clone).
        if (MapNo == Define.AREA_SAD) {
            Collider[] _colliders = this.transform.GetComponentsInChildren<Collider>();
            for (int i = 0; i < _colliders.Length; i++) {
                if (_colliders[i].gameObject.tag == "Floor") {
                    if (this.name != "StageMap0(Clone)" && this.name != "StageMapG(Clone)") {
                        _colliders[i].isTrigger = true;
                    }
                }
            }
        }

        // One ground sprite id goes to the plain, back and clipped ground sprites; MapNo 3, for
        // example, uses the sprite named map_3_ground.
        for (int i = 0; i < this.groundList.Count; ++i) {
            groundList[i].SetSprite(MapCollection, GroundId);
        }
        for (int i = 0; i < this.groundBackList.Count; ++i) {
            // The endless area hides the back ground pieces instead of reskinning them.
            if (MapNo == Define.AREA_ENDLESS) {
                this.groundBackList[i].gameObject.SetActive(false);
            }
            else {
                groundBackList[i].SetSprite(MapCollection, GroundId);
            }
        }
        for (int i = 0; i < this.groundClipList.Count; ++i) {
            groundClipList[i].SetSprite(MapCollection, GroundId);
        }
        int EdgeId = 0;
        // Bonus areas skip the edge sprites and force EdgeFlg off, so the leftover EdgeId of 0 is
        // never applied.
        if (MapNo != Define.AREA_BONUS) {
            EdgeId = MapCollection.GetSpriteIdByName("map_" + MapNo + "_edge");
            for (int i = 0; i < this.edgeList.Count; ++i) {
                this.edgeList[i].SetSprite(MapCollection, EdgeId);
            }
        }
        else {
            EdgeFlg = false;
        }
        // edgeLeft is optional; it is shown only when EdgeFlg is set, and then it gets the same
        // edge sprite.
        if (edgeLeft != null) {
            this.edgeLeft.SetActive(EdgeFlg);
            if (EdgeFlg) {
                this.edgeLeft.GetComponent<tk2dSprite>().SetSprite(MapCollection, EdgeId);
            }
        }

        // ライバルの画像をすべて非表示に
        RivalMapInitization();
        // All rival images are hidden first, so at most one stays visible; a segment without a
        // rival shows none.
        if (this.rival != null) {
            SetRivalMap(MapNo);
        }

        if (objectTopListc != null) {
            objectTopListc = new List<GameObject>(objectTopListc);
        }
        // A fresh copy is made on each call, so every call starts again from all slots.
        if (objectDownList_1 != null) {
            objectDownList_1c = new List<GameObject>(objectDownList_1);
        }
        if (objectDownList_2 != null) {
            objectDownList_2c = new List<GameObject>(objectDownList_2);
        }

        // Map 5 uses SetObjectMap9 and the Map_9 resources; maps 4, 7, 8 and 9 and any other
        // number spawn nothing.
        switch (MapNo) {
            case 1:
                SetObjectMap1();
                break;
            case 2:
                SetObjectMap2();
                break;
            case 3:
                SetObjectMap3();
                break;
            case 4:
                break;
            case 5:
                SetObjectMap9();
                break;
            case 6:
                SetObjectMap6();
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }

    //--------------------------------
    // ステージ1のオブジェットを設定
    //--------------------------------
    private void SetObjectMap1() {

        // The stage number decides which resource names feed the second branch; stages 6 and above
        // set Skip to 1.
        int StageNo = PlayerPrefs.GetInt("SELECT_STAGE");
        int Skip = 0;
        if (StageNo >= 6) {
            Skip = 1;
        }
        // Stage 2, for instance, offers DownObject_2_1, _2 and _5, each loaded from
        // MapObject/Map_1/ through MAP_PATH.
        switch (StageNo) {
            case 1:
                InsName.Add("1/DownObject_2_" + 1);
                InsName.Add("1/DownObject_2_" + 2);
                break;
            case 2:
                InsName.Add("1/DownObject_2_" + 1);
                InsName.Add("1/DownObject_2_" + 2);
                InsName.Add("1/DownObject_2_" + 5);
                break;
            case 3:
                InsName.Add("1/DownObject_2_" + 4);
                break;
            case 4:
                InsName.Add("1/DownObject_2_" + 6);
                break;
            case 5:
                InsName.Add("1/DownObject_2_" + 3);
                break;
        }

        Vector3 InsPos = new Vector3(0, 0, 0.1f);
        // With Skip 0, Random.Range(Skip, 2) gives 0 or 1, so stages below 6 take either branch
        // about equally. With Skip 1 it always gives 1, so the second branch is always taken; on a
        // first call no names were added there, and its loop does not run.
        if (Random.Range(Skip, 2) == 0) {
            // Places one or two DownObject_1_1 copies, each in a different random slot; the loop
            // stops early if the slots run out.
            for(int i = Random.Range(1, 3) ; objectDownList_1c.Count > 0 && i > 0 ; --i) {
                int ListNo = Random.Range(0, objectDownList_1c.Count);
                // Each copy gets a uniform scale between 0.8 and 1.1 on x and y.
                float Scale = Random.Range(0.8f, 1.1f);
                GameObject ins = (GameObject)Instantiate(Resources.Load("MapObject/Map_1/DownObject_1_1"));
                ins.transform.parent = objectDownList_1c[ListNo].transform;
                ins.transform.localPosition = InsPos;
                ins.transform.localScale = new Vector3(Scale, Scale, 1);
                objectDownList_1c.RemoveAt(ListNo);
            }
        }
        else {
            // Places one to three objects, each a random name from InsName, in distinct slots of
            // the second list; the loop stops when slots or names run out.
            for (int i = Random.Range(1, 4) ; objectDownList_2c.Count > 0 && InsName.Count > 0 && i > 0 ; --i) {
                int ListNo = Random.Range(0, objectDownList_2c.Count);
                float Scale = Random.Range(0.8f, 1.1f);
                GameObject ins = (GameObject)Instantiate(Resources.Load(MAP_PATH + InsName[Random.Range(0, InsName.Count)]));
                // A null slot leaves the instance unparented, so InsPos becomes its world
                // position; the slot is still removed.
                if (objectDownList_2c[ListNo] != null) {
                    ins.transform.parent = objectDownList_2c[ListNo].transform;
                }
                ins.transform.localPosition = InsPos;
                ins.transform.localScale = new Vector3(Scale, Scale, 1);
                objectDownList_2c.RemoveAt(ListNo);
            }
        }
    }

    //--------------------------------
    // ステージ2のオブジェットを設定
    //--------------------------------
    private void SetObjectMap2() {
        Vector3 InsPos = new Vector3(0, 0, 0.1f);
        // Places one to three copies of DownObject_2_1 in distinct random slots of the second
        // list.
        for (int i = Random.Range(1, 4) ; objectDownList_2c.Count > 0 && i > 0 ; --i) {
            int ListNo = Random.Range(0, objectDownList_2c.Count);
            float Scale = Random.Range(0.8f, 1.1f);
            GameObject ins = (GameObject)Instantiate(Resources.Load("MapObject/Map_2/DownObject_2_1"));
            ins.transform.parent = objectDownList_2c[ListNo].transform;
            ins.transform.localPosition = InsPos;
            ins.transform.localScale = new Vector3(Scale, Scale, 1);
            objectDownList_2c.RemoveAt(ListNo);
        }
    }

    //--------------------------------
    // ステージ3のオブジェットを設定
    //--------------------------------
    private void SetObjectMap3() {
        Vector3 InsPos = new Vector3(0, 0, 0.1f);
        for (int i = Random.Range(1, 4) ; objectDownList_2c.Count > 0 && i > 0 ; --i) {
            int ListNo = Random.Range(0, objectDownList_2c.Count);
            float Scale = Random.Range(0.8f, 1.1f);
            // Each object is a random pick from DownObject_3_1 to DownObject_3_7, because the int
            // upper bound 8 is excluded.
            GameObject ins = (GameObject)Instantiate(Resources.Load("MapObject/Map_3/DownObject_3_" + Random.Range(1, 8)));
            ins.transform.parent = objectDownList_2c[ListNo].transform;
            ins.transform.localPosition = InsPos;
            ins.transform.localScale = new Vector3(Scale, Scale, 1);
            objectDownList_2c.RemoveAt(ListNo);
        }
    }

    //--------------------------------
    // ステージ6のオブジェットを設定
    //--------------------------------
    private void SetObjectMap6() {
        Vector3 InsPos = new Vector3(0, 0, 0.1f);
        // Places one to three objects, chosen from DownObject_1_2 to DownObject_1_5, in the first
        // list's slots at prefab scale.
        for (int i = Random.Range(1, 4) ; objectDownList_1c.Count > 0 && i > 0 ; --i) {
            int ListNo = Random.Range(0, objectDownList_1c.Count);
            GameObject ins = (GameObject)Instantiate(Resources.Load("MapObject/Map_6/DownObject_1_" + Random.Range(2, 6)));
            ins.transform.parent = objectDownList_1c[ListNo].transform;
            ins.transform.localPosition = InsPos;
            objectDownList_1c.RemoveAt(ListNo);
        }
    }

    //--------------------------------
    // ステージ5のオブジェットを設定
    //--------------------------------
    private void SetObjectMap9() {
        Vector3 InsPos = new Vector3(0, 0, 0.1f);
        // Rate runs from 0 to 98, so the 65 values from 34 to 98 spawn decorations and the rest
        // leave the segment bare.
        int Rate = Random.Range(0, 99);
        if (Rate > 33) {
            for (int i = Random.Range(1, 4) ; objectDownList_2c.Count > 0 && i > 0 ; --i) {
                int ListNo = Random.Range(0, objectDownList_2c.Count);
                // The pick ranges from DownObject_2_0 to DownObject_2_4.
                GameObject ins = (GameObject)Instantiate(Resources.Load("MapObject/Map_9/DownObject_2_" + Random.Range(0, 5)));
                ins.transform.parent = objectDownList_2c[ListNo].transform;
                ins.transform.localPosition = InsPos;
                objectDownList_2c.RemoveAt(ListNo);
            }
        }
    }

    //--------------------------------
    // 画像初期化
    //--------------------------------
    private void RivalMapInitization() {
        // Each rival image is optional and is skipped when unassigned.
        if (rivalObject_Map1 != null) {
            this.rivalObject_Map1.SetActive(false);
        }
        if (rivalObject_Map2 != null) {
            this.rivalObject_Map2.SetActive(false);
        }
        if (rivalObject_Map3 != null) {
            this.rivalObject_Map3.SetActive(false);
        }
        if (rivalObject_Map4 != null) {
            this.rivalObject_Map4.SetActive(false);
        }
        if (rivalObject_Map5 != null) {
            this.rivalObject_Map5.SetActive(false);
        }
    }

    //--------------------------------
    // ライバルの表示を設定する
    //--------------------------------
    private void SetRivalMap(int MapNo) {
        // Maps 3 and 4 show rivalObject_Map4 and rivalObject_Map3 respectively; other map numbers
        // show none.
        switch (MapNo) {
            case 1:
                if (this.rivalObject_Map1 != null) {
                    this.rivalObject_Map1.SetActive(true);
                }
                break;
            case 2:
                if (this.rivalObject_Map2 != null) {
                    this.rivalObject_Map2.SetActive(true);
                }
                break;
            case 3:
                if (this.rivalObject_Map4 != null) {
                    this.rivalObject_Map4.SetActive(true);
                }
                break;
            case 4:
                if (this.rivalObject_Map3 != null) {
                    this.rivalObject_Map3.SetActive(true);
                }
                break;
            case 5:
                if (this.rivalObject_Map5 != null) {
                    this.rivalObject_Map5.SetActive(true);
                }
                break;
        }
    }


}

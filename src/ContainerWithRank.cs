/*
 * Lets the player carry a filled scoop over a sushi piece and drop two ingredients onto it, rating
 * each drop by how close it lands. It shares GameData.FillIndex with Scoop. Scoop moves the index
 * from 1 to 2 and from 3 to 4 at the bowl. This component handles steps 2 and 4: it places
 * ingrediant1 or ingrediant2 at the scoop center and moves the index to 3 or back to 1. After the
 * second drop it stores the averaged distance and both positions in GameData and posts a progress
 * notification.
 */
using UnityEngine;

public class ContainerWithRank : MonoBehaviour
{
    /// <summary>
    /// These names are resolved once in Start, and the found objects are then used every frame, so
    /// each must match an object present when Start runs.
    /// </summary>
    public string strScoopCenter;
    public string strScoop;
    public string strTips;
    public string strIngrediantOnScoop;
    private GameObject tips;
    private GameObject scoopCenter;
    private GameObject scoop;
    private GameObject ingrediantOnScoop;
    /// <summary>
    /// Drop radius in world units. A scoop center closer than this to the target ingredient counts
    /// as a drop, and the radius is split into thirds for the heart rating.
    /// </summary>
    public float distanceDemanded;
    public AudioClip clipTouch;
    private Sprite spt1Heart;
    private Sprite spt2Heart;
    private Sprite spt3Heart;
    private Vector3 originalScoopPos;
    public GameObject ingrediant1;
    public GameObject ingrediant2;
    private Vector3 actualPoint1;
    private Vector3 actualPoint2;
    private float distance1Drop;
    private float distance2Drop;
    private bool isDragingScoop;
    /// <summary>
    /// Chooses which GameData slots, Piece1 or Piece2, get the result. Values other than 1 and 2
    /// store nothing but still post the notification.
    /// </summary>
    public int PieceIndex = 1;

    void Start()
    {
        spt1Heart = Resources.Load<Sprite>("circle1Heart");
        spt2Heart = Resources.Load<Sprite>("circle2Heart");
        spt3Heart = Resources.Load<Sprite>("circle3Heart");
        scoopCenter = GameObject.Find(strScoopCenter);
        scoop = GameObject.Find(strScoop);
        // Scoop is switched on here and off again after the second drop, so its per-frame dragging
        // runs only while this piece is being filled.
        scoop.GetComponent<Scoop>().enabled = true;
        ingrediantOnScoop = GameObject.Find(strIngrediantOnScoop);
        originalScoopPos = scoop.transform.position;
        tips = GameObject.Find(strTips);
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A ray with zero direction only finds the collider under the clicked point. Any
            // collider whose name contains "scoop" starts a drag.
            RaycastHit2D hit2D = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            if (hit2D.collider != null && hit2D.collider.name.Contains("scoop"))
            {
                isDragingScoop = true;
            }
        }

        if (Input.GetMouseButtonUp(0) && isDragingScoop)
        {
            isDragingScoop = false;
        }

        if (isDragingScoop)
        {
            float distance = 0f;
            // The target is ingrediant1 at step 2 and ingrediant2 at step 4. At any other step the
            // distance stays 0, and the return below skips the preview.
            if (GameData.FillIndex == 2)
            {
                tips.transform.position = ingrediant1.transform.position;
                distance = Vector2.Distance(scoopCenter.transform.position, ingrediant1.transform.position);
            }
            else if (GameData.FillIndex == 4)
            {
                tips.transform.position = ingrediant2.transform.position;
                distance = Vector2.Distance(scoopCenter.transform.position, ingrediant2.transform.position);
            }

            if (distance < distanceDemanded)
            {
                if (GameData.FillIndex != 2 && GameData.FillIndex != 4)
                {
                    return;
                }
                scoop.GetComponent<SpriteRenderer>().enabled = false;
                ingrediantOnScoop.GetComponent<SpriteRenderer>().enabled = true;
                tips.GetComponent<SpriteRenderer>().enabled = true;

                //距离越近，心越多
                if (distance > distanceDemanded * 2f / 3f && distance < distanceDemanded)
                {
                    // With distanceDemanded 3, a distance of 2.5 gives one heart, 1.5 gives two
                    // and 0.4 gives three. A distance of exactly 1 or 2 matches no branch and
                    // keeps the previous sprite.
                    tips.GetComponent<SpriteRenderer>().sprite = spt1Heart;
                }
                else if (distance > distanceDemanded * 1f / 3f && distance < distanceDemanded * 2f / 3f)
                {
                    tips.GetComponent<SpriteRenderer>().sprite = spt2Heart;
                }
                else if (distance > 0f && distance < distanceDemanded * 1f / 3f)
                {
                    tips.GetComponent<SpriteRenderer>().sprite = spt3Heart;
                }
            }
            else
            {
                scoop.GetComponent<SpriteRenderer>().enabled = true;
                tips.GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        else
        {
            // This branch runs every frame the scoop is not held, so a scoop released or resting
            // within range of the target performs the drop.
            if (GameData.FillIndex != 2 && GameData.FillIndex != 4)
            {
                return;
            }

            float distance = 0f;
            if (GameData.FillIndex == 2)
            {
                distance = Vector2.Distance(scoopCenter.transform.position, ingrediant1.transform.position);
            }
            else if (GameData.FillIndex == 4)
            {
                distance = Vector2.Distance(scoopCenter.transform.position, ingrediant2.transform.position);
            }

            if (distance < distanceDemanded)
            {
                scoop.GetComponent<SpriteRenderer>().enabled = true;
                Vector3 centerPos = scoopCenter.transform.position;
                tips.GetComponent<SpriteRenderer>().enabled = false;
                scoop.transform.position = originalScoopPos;
                ingrediantOnScoop.GetComponent<SpriteRenderer>().enabled = false;

                if (GameData.FillIndex == 2)
                {
                    SoundManager.instance.PlaySingle(clipTouch);
                    distance1Drop = distance;
                    ingrediant1.GetComponent<SpriteRenderer>().enabled = true;
                    // The ingredient takes the scoop center's x and y with a fixed z. Using -0.7
                    // for ingrediant2 and -0.6 for ingrediant1 gives the two different depths.
                    actualPoint1 = new Vector3(centerPos.x, centerPos.y, -0.6f);
                    ingrediant1.transform.position = actualPoint1;
                    GameData.FillIndex++;
                }
                else if (GameData.FillIndex == 4)
                {
                    SoundManager.instance.PlaySingle(clipTouch);
                    distance2Drop = distance;
                    ingrediant2.GetComponent<SpriteRenderer>().enabled = true;
                    actualPoint2 = new Vector3(centerPos.x, centerPos.y, -0.7f);
                    ingrediant2.transform.position = actualPoint2;
                    GameData.FillIndex = 1;
                    GameData.CurrentSushiPiece = 2;
                    // MoveToPos on this sushi is enabled and the scoop stops dragging, which ends
                    // filling for this piece.
                    this.gameObject.GetComponent<MoveToPos>().enabled = true;
                    scoop.GetComponent<Scoop>().enabled = false;

                    if (PieceIndex == 1)
                    {
                        // The score is the mean of both drop distances; for example, 0.6 and 1.4
                        // give 1.0. Positions are saved as local positions, relative to each
                        // ingredient's parent.
                        GameData.Piece1Distance = (distance1Drop + distance2Drop) / 2f;
                        GameData.Piece1Pos1 = ingrediant1.transform.localPosition;
                        GameData.Piece1Pos2 = ingrediant2.transform.localPosition;
                        Debug.Log("第一块的平均距离值" + GameData.Piece1Distance);
                        Debug.Log("distance1Drop是" + distance1Drop);
                        Debug.Log("distance2Drop是" + distance2Drop);
                    }
                    else if (PieceIndex == 2)
                    {
                        GameData.Piece2Distance = (distance1Drop + distance2Drop) / 2f;
                        GameData.Piece2Pos1 = ingrediant1.transform.localPosition;
                        GameData.Piece2Pos2 = ingrediant2.transform.localPosition;
                        Debug.Log("第二块的平均距离值" + GameData.Piece2Distance);
                        Debug.Log("distance1Drop是" + distance1Drop);
                        Debug.Log("distance2Drop是" + distance2Drop);
                    }

                    NotificationCenter.DefaultCenter().PostNotification(this, "UI_GameProgress_UpdateLevel");
                }
            }
        }
    }
}

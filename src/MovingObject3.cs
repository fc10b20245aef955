/*
 * Drags a tagged object by the cursor's frame-to-frame movement and reports each phase with a
 * configurable notification. DragMethodName goes out when a press starts. ComeBackMethodName goes
 * out on a release away from a target, and the object snaps home. TouchMethodName, carrying the
 * object's name, goes out on a release after Enter, and then the component disables itself. Enter
 * and Levea set isCollided, and canSend limits each notification to the press or release frame.
 */
using UnityEngine;

/// <summary>
/// 缁欐鍎跨(鍣滈う) 鑾峰緱銆佺Щ鍔ㄦ嫋鍔ㄧ殑闇姹 楗板Ν鍙互閫氳繃 negitive{x,y}鏉ヨ蛋璺
/// </summary>
public class MovingObject3 : MonoBehaviour
{
    public Vector3 originalPos ;
  
    public Vector3 destPos;

    private bool isMouseDown ;

    private Vector3 lastMousePosition = Vector3.zero ;

    private Vector3 originalPosition = Vector3.zero ; // 涓嶇┛ 鍒殑濮嬬粓鍘熷潥娉

    private bool isCollided;

    // 鐢ㄤ涓庡箙绡ょ殑 鍒ゆ柗鍙戠敓纰版挒 
    private string whowasclicked;

    //鍙戦佷紶鍙栨簮绋嬪簭涓剰鍊
    public string TouchMethodName = "charactorEat_Eat";

    public string DragMethodName = "charactorEat_OpenMouth";

    public string ComeBackMethodName = "charactorEat_Normal";

    void Start()
    {
        originalPosition = originalPos;
        NotificationCenter.DefaultCenter().AddObserver(this,"Enter" );
        NotificationCenter.DefaultCenter().AddObserver(this,"Levea" );
    }

    void Enter() {
        isCollided = true;
    }

    void Levea() {
        isCollided = false;
    }

    /// <summary>
    /// Cleared at the start of every Update and set only on the press or release frame, so each
    /// notification below goes out once per event instead of every frame.
    /// </summary>
    private bool canSend = true;

    void Update()
    {
        canSend = false;
        //濡傛灉榧犳爣宸
        if (Input.GetMouseButtonDown (0)) {

            RaycastHit2D ray = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if(ray.collider!=null&& ray.collider.tag.Contains("Ingrediant"))
            {
                canSend = true;
                isMouseDown = true;
                whowasclicked = ray.collider.name;
            }
        }
        // Every instance receives the same click, and only the one whose name matches goes on.
        if (whowasclicked != gameObject.name)return;

        //濡傛灉榧犳爣鐚涳拷 寮曠敤 null  閲嶈 涓夋潯璇彞 噷 绗簩鏉¤彍鑳藉伐浣溿
        if (Input.GetMouseButtonUp (0)) {
            if(isMouseDown){
                canSend = true;
                isMouseDown = false;
                lastMousePosition = Vector3.zero;
            }
        }

        //濡傛灉榧犳爣 鎸変笅锛氬垯瀹炵幇鎷栨嫿 
        if (isMouseDown) {
            if (lastMousePosition != Vector3.zero) {
                // Moving by the cursor delta keeps the grab point under the cursor.
                // GameObject.Find returns the first object with the clicked name, which is this
                // one while names are unique.
                Vector3 offset = Camera.main.ScreenToWorldPoint (Input.mousePosition) -lastMousePosition  ;
                GameObject.Find(whowasclicked).transform.position += offset;
            }
            lastMousePosition = Camera.main.ScreenToWorldPoint (Input.mousePosition);
            if(canSend && !string.IsNullOrEmpty(DragMethodName))
            {
                NotificationCenter.DefaultCenter().PostNotification(this,DragMethodName);
                canSend = false;
            }
        }
        else {
            if(!isCollided)
            {
                if(transform.position != originalPosition)
                {
                    transform.position = originalPosition;
                }
                // 鍔ㄦ晥锛 濡傛灉涔嬪墠娌¤綅绉绘殏鍋滃姩鐢诲苟涓嶇┛璋冪敤骞叉媻锛屽姩鍋淲alk
                if(canSend && !string.IsNullOrEmpty(ComeBackMethodName))
                {
                    NotificationCenter.DefaultCenter().PostNotification(this,ComeBackMethodName);
                    canSend = false;
                }
            }
            else
            {
                // 鍔ㄦ晥锛 璋冪敤浼犲彇婧愮▼搴忛噷鐨 鍖呭瓙娆㈠懙
                if(canSend && !string.IsNullOrEmpty(TouchMethodName))
                {
                    NotificationCenter.DefaultCenter().PostNotification(this,TouchMethodName,this.gameObject.name);
                    canSend = false;
                }
                // Disabled after a drop on the target, so the object stays where it was dropped
                // and the touch notification is not repeated.
                gameObject.GetComponent<MovingObject3>().enabled = false;
            }

        }
    }

}

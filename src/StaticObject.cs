/*
 * Acts as a drop target. It learns a name fragment from StaticObject_RereshWhoTouchMe and posts
 * Enter or Levea when a trigger collider whose name contains that fragment arrives or leaves.
 */
using UnityEngine;

/// <summary>
/// 闈欐鐗╀綋锛 琚⒕鏈綅缃繙杩 鑳介粹鍚堢殑鐗╀綋
/// </summary>
public class StaticObject : MonoBehaviour
{
	public string whoTouchMe ;

	void Start()
	{
	
	}

	void Awake()
	{
		//娉ㄥ唽涓浜涢厤浠跺緱鍒颁綅缃数璺熺┖闂存暟鎹笅闅忔敼鍙樼殑鍙橀噺浜嬪疄 
		NotificationCenter.DefaultCenter().AddObserver(this,"StaticObject_RereshWhoTouchMe");
	}
	
	void Update()
	{
		
	}

	void StaticObject_RereshWhoTouchMe(Notification noti)
	{
		whoTouchMe = (string)noti.data; 

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// An empty whoTouchMe matches every name.
		if (other.gameObject.name.Contains (whoTouchMe)) {
			NotificationCenter.DefaultCenter().PostNotification(this,"Enter");
		}


	}

	void OnTriggerExit2D(Collider2D other) 
	{
		if (other.gameObject.name.Contains (whoTouchMe)) {
			NotificationCenter.DefaultCenter().PostNotification(this,"Levea");
		}
	}

}

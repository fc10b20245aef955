/*
 * Hides the drag tip when ClickTips_ShowTips arrives, moves this sprite to the clicked point and
 * shows it. A coroutine hides the sprite again after DestroyTimes seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//图片
//   隐藏拖曳提示，在点击位置显示提示图像，一段时间后隐藏。使用到协同，wait等函数

    public class ClickTips : MonoBehaviour
    {
        public GameObject dragTips;             //需要隐藏的拖曳提示对象

        // wait 时间
        public float DestroyTimes = 1.2f;
        void Awake()
        {
            NotificationCenter.DefaultCenter().AddObserver(this, "ClickTips_ShowTips");
        }
        void ClickTips_ShowTips(Notification noti)
        {

            //传参数
            dragTips.GetComponent<SpriteRenderer>().enabled = false;

            // The data must be a boxed Vector3, or the unboxing cast throws.
            Vector3 point = (Vector3)noti.data;
            // Keeps this object's own z, so its draw depth is unchanged.
            gameObject.transform.position = new Vector3(point.x, point.y, gameObject.transform.position.z);
            gameObject.GetComponent<SpriteRenderer>().enabled = true;

            StartCoroutine(HideAfterSeconds());
        }
        IEnumerator HideAfterSeconds()
        {
            //等待
            yield return new WaitForSeconds(DestroyTimes);

            //隐藏
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

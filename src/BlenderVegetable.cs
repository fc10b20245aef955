/*
 * Plays a long tip sound at scene start, looks up the vegetable and bowl objects by name and gives
 * the particle outlet the vegetable material. Awake registers two notification handlers: one
 * records which vegetable to blend, the other starts a timed coroutine. That coroutine plays the
 * blender sounds and runs the particles, then steps the vegetable and bowl sprites through stages.
 * Finally it destroys the vegetable, stops the particles and posts the notification named by
 * MethodName.
 */
using UnityEngine;
using System.Collections;

//场景3，蔬菜放进榨汁机，榨汁机运行，蔬菜逐渐变化，然后蔬菜消失，杯子变色

    public class BlenderVegetable : MonoBehaviour
    {
        public GameObject particleOutlet;                       //绑定绿光对象

        public string vegetableName;                          //蔬菜名称
        public string bowlName;               //水杯名字

        /// <summary>
        /// Name of the notification posted once blending finishes.
        /// </summary>
        public string MethodName;

        public Material vegetableMaterial;                  //绿光

        public AudioClip clipBlend;                             //榨汁机榨汁---音效类型：音效
        public AudioClip clipLand;                              //榨汁机运行---音效类型：音效
        public AudioClip clipTips;                              //蔬菜音效---音效类型：长音

        private GameObject goVegetable;     //蔬菜对象
        private GameObject goBowl;
        // Use this for initialization
        void Start()
        {
            SoundManager.instance.PlayLongEffect(clipTips);

            // 在一个对象里，获取另一个对象
            goVegetable = GameObject.Find(vegetableName);
            // Only Start turns vegetableName into goVegetable, so a name set by
            // BlenderVegetable_WhoToBlend takes effect only if it arrives before Start runs.
            goBowl = GameObject.Find(bowlName);

            // 这里设置粒子材质
            particleOutlet.GetComponent<ParticleSystem>().GetComponent<Renderer>().material = vegetableMaterial;
        }

        //监听
        void Awake()
        {
            // Awake runs before Start, so both handlers are registered before the lookups happen.
            NotificationCenter.DefaultCenter().AddObserver(this, "BlenderVegetable_StartBlend");
            NotificationCenter.DefaultCenter().AddObserver(this, "BlenderVegetable_WhoToBlend");
        }

        void BlenderVegetable_WhoToBlend(Notification noti)
        {
            // The notification data must be a string, or the cast throws.
            vegetableName = (string)noti.data;
        }

        void BlenderVegetable_StartBlend()
        {
            StartCoroutine(startBlend());
        }

        private IEnumerator startBlend()
        {
            SoundManager.instance.PlaySingle(clipLand);
            // The full sequence waits 0.5 + 1.2 + 1.2 + 1.2 = 4.1 seconds before posting
            // MethodName.
            yield return new WaitForSeconds(0.5f);

            SoundManager.instance.PlaySingle(clipBlend);
            particleOutlet.GetComponent<ParticleSystem>().Play();
            yield return new WaitForSeconds(1.2f);

            goVegetable.GetComponent<Vegetable>().ChangeSprite(1);
            goBowl.GetComponent<BlenderBowl>().ChangeSprite(1);
            yield return new WaitForSeconds(1.2f);


            goVegetable.GetComponent<Vegetable>().ChangeSprite(2);
            goBowl.GetComponent<BlenderBowl>().ChangeSprite(2);
            yield return new WaitForSeconds(1.2f);

            // The bowl reaches stage 3, while the vegetable stops at stage 2 and is destroyed.
            goBowl.GetComponent<BlenderBowl>().ChangeSprite(3);

            //最终销毁对象
            Destroy(goVegetable);
            particleOutlet.GetComponent<ParticleSystem>().Stop();

            // 传值给 main ，进行下一步处理
            NotificationCenter.DefaultCenter().PostNotification(this, MethodName);
        }
        // Update is called once per frame
        void Update()
        {

        }
    }

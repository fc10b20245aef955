using UnityEngine;

namespace Base.DataAndController
{
    /// <summary>
    /// 蔬菜实体类
    /// </summary>
    [System.Serializable]
    public class VegetableEntity
    {
        //蔬菜的名称
        public string VegetableName;
        //蔬菜的Sprite1
        public Sprite VegetableSprite1;
        //蔬菜的Sprite2
        public Sprite VegetableSprite2;
        //蔬菜的Sprite3
        public Sprite VegetableSprite3;
        //蔬菜的Material
        public Material VegetableMaterial;
    }
}

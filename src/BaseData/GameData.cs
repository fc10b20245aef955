using Mono.Data.Sqlite;
using UnityEngine;

namespace BaseData {
    /// <summary>
    /// One recipe per order: up to five step names plus lock, stars and final sprite.
    /// </summary>
    public class CookingInfo {
        public int OrderID { get; set; }
        public string OrderName { get; set; }
        public string Step1 { get; set; }
        public string Step2 { get; set; }
        public string Step3 { get; set; }
        public string Step4 { get; set; }
        public string Step5 { get; set; }
        public string Material { get; set; }
        public bool IsLock { get; set; }
        public int Stars { get; set; }
        public string FinalSprite { get; set; }
    }

    /// <summary>
    /// A prefab loaded from Resources by ObjectName for one stage.
    /// </summary>
    public class CookingObject {
        public string ObjectName { get; set; }
        public Vector3 StartPosition { get; set; }
    }

}

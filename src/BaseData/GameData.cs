using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

/// <summary>
/// The round's state, the recipes read from Game.db, the saved coins and shop lock, and the stars.
/// </summary>
public static class GameData {
    public static int CurrentOrderID;
    public static int CurrentStageIndex;
    public static int CurrentProgressIndex;
    public static int FillIndex;
    // 0 spring roll, 1 steamed bun.
    public static int RestaurantIndex;
    // 0 to 3.
    public static int CurrentCharactorIndex;
    public static int CurrentSushiPiece;
    // 0 to 8.
    public static int SpringRollFriedLevel;
    public static int StarsTotal;
    public static int Piece1Star;
    public static int Piece2Star;
    public static int Coins;

    public static float SecondsPassed;
    public static float SecondsThisRound = 60;
    public static float FriedTimePass;
    public static float TotalFriedTime = 10;
    public static float Piece1Distance;
    public static float Piece2Distance;

    public static Vector3 Piece1Pos1;
    public static Vector3 Piece1Pos2;
    public static Vector3 Piece2Pos1;
    public static Vector3 Piece2Pos2;

    public static bool IsTips = true;
    public static bool FirstTimeEnter = true;

    public static List<BaseData.CookingInfo> CookingInfoList = new List<BaseData.CookingInfo>();
    public static List<BaseData.CookingObject> CookingObjectList = new List<BaseData.CookingObject>();

    public enum FriedType { HaveFried }

    private static string ConnectionString {
        get { return "URI=file:" + Application.persistentDataPath + "/Game.db"; }
    }

    private static string TableOf(int restaurantIndex) {
        return restaurantIndex == 1 ? "tb_baozi" : "tb_springroll";
    }

    public static void InitSpringRollCookingInfoList() {
        InitCookingInfoList(TableOf(0));
    }

    public static void InitBaoZiCookingInfoList() {
        InitCookingInfoList(TableOf(1));
    }

    private static void InitCookingInfoList(string table) {
        CookingInfoList = new List<BaseData.CookingInfo>();
        DbAccess db = new DbAccess(ConnectionString);
        SqliteDataReader reader = db.ExecuteQuery("select ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite from " + table + " order by ID");
        while (reader.Read()) {
            CookingInfoList.Add(new BaseData.CookingInfo {
                OrderID = Convert.ToInt32(reader["ID"]),
                OrderName = Convert.ToString(reader["OrderName"]),
                Step1 = Convert.ToString(reader["Step1"]),
                Step2 = Convert.ToString(reader["Step2"]),
                Step3 = Convert.ToString(reader["Step3"]),
                Step4 = Convert.ToString(reader["Step4"]),
                Step5 = Convert.ToString(reader["Step5"]),
                Material = Convert.ToString(reader["Material"]),
                IsLock = Convert.ToInt32(reader["IsLock"]) == 1,
                Stars = Convert.ToInt32(reader["Stars"]),
                FinalSprite = Convert.ToString(reader["FinalSprite"])
            });
        }
        db.CloseSqlConnection();
    }

    /// <summary>
    /// An order that is not in the list counts as locked.
    /// </summary>
    public static bool CheckLock(int orderId) {
        BaseData.CookingInfo info = CookingInfoList.Find(el => el.OrderID == orderId);
        return info == null || info.IsLock;
    }

    /// <summary>
    /// One object per '|'-separated name of the order's step; an empty step, or a stage past
    /// Step5, gives an empty list.
    /// </summary>
    public static void InitCookingObjectList(int orderId, int stageIndex) {
        CookingObjectList = new List<BaseData.CookingObject>();
        BaseData.CookingInfo info = CookingInfoList.Find(el => el.OrderID == orderId);
        if (info == null) {
            return;
        }
        string[] steps = { info.Step1, info.Step2, info.Step3, info.Step4, info.Step5 };
        if (stageIndex < 1 || stageIndex > steps.Length || string.IsNullOrEmpty(steps[stageIndex - 1])) {
            return;
        }
        foreach (string objectName in steps[stageIndex - 1].Split('|')) {
            CookingObjectList.Add(new BaseData.CookingObject { ObjectName = objectName });
        }
    }

    /// <summary>
    /// Stores the stars on the order and unlocks the order after it.
    /// </summary>
    public static void UnlockNextLevel(int restaurantIndex, int orderId, int stars) {
        DbAccess db = new DbAccess(ConnectionString);
        db.ExecuteQuery("update " + TableOf(restaurantIndex) + " set Stars = @stars where ID = @id",
            new SqliteParameter("@stars", stars), new SqliteParameter("@id", orderId));
        db.ExecuteQuery("update " + TableOf(restaurantIndex) + " set IsLock = 0 where ID = @next",
            new SqliteParameter("@next", orderId + 1));
        db.CloseSqlConnection();
    }

    public static int GetCoins() {
        Coins = PlayerPrefs.GetInt("Coins", 0);
        return Coins;
    }

    public static void SetCoins(int coins) {
        PlayerPrefs.SetInt("Coins", coins);
    }

    /// <summary>
    /// "y" while the steamed-bun shop is locked (the default), "n" once it is unlocked.
    /// </summary>
    public static string GetBaoZiIsLock() {
        return PlayerPrefs.GetString("BaoZiIsLock", "y");
    }

    public static void SetBaoZiIsLock(string isLock) {
        PlayerPrefs.SetString("BaoZiIsLock", isLock);
    }

    /// <summary>
    /// Each piece's stars come from its average drop distance (under 1 gives 3, under 2 gives 2,
    /// else 1); a raw or burnt roll (fried level outside 3 to 6) takes one off each piece.
    /// StarsTotal is the two pieces' stars added and halved.
    /// </summary>
    public static void CalculateStars(FriedType friedType) {
        Piece1Star = StarsByDistance(Piece1Distance);
        Piece2Star = StarsByDistance(Piece2Distance);
        if (friedType == FriedType.HaveFried && (SpringRollFriedLevel < 3 || SpringRollFriedLevel > 6)) {
            Piece1Star--;
            Piece2Star--;
        }
        StarsTotal = (Piece1Star + Piece2Star) / 2;
    }

    private static int StarsByDistance(float distance) {
        if (distance < 1f) {
            return 3;
        }
        return distance < 2f ? 2 : 1;
    }
}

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

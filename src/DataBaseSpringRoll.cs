/*
 * Makes sure a writable Game.db SQLite database exists under the persistent data path, then
 * creates and seeds the spring roll order table. On first run the database is copied out of the
 * packaged assets. Afterwards it posts "UI_Loading_LoadFinish" so loading can finish.
 */
using UnityEngine;
using System.IO;

public class DataBaseSpringRoll : MonoBehaviour 
{
    void Start ()
    {
        string filepath = Application.persistentDataPath + "/Game.db";
		
        if (!File.Exists(filepath))
        {
            // The jar:file path points at the database packed inside the Android package; its
            // bytes are written once the read is done.
            WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/Game.db");
            // Busy-waits, so Start blocks the frame until the whole file is read.
            while (!www.isDone) { }
            File.WriteAllBytes(filepath, www.bytes);
            www.Dispose();
        }
        
        DbAccess db = new DbAccess("URI=file:" + filepath);
		
		// Step and Material columns hold pipe-separated object names; Step6 is never set by the
		// inserts below, so it stays NULL.
		db.ExecuteQuery("create table if not exists tb_springroll (ID INTEGER PRIMARY KEY, OrderName TEXT,Step1 TEXT,Step2 TEXT,Step3 TEXT,Step4 TEXT,Step5 TEXT,Step6 TEXT,Material TEXT,IsLock INTEGER,Stars INTEGER,FinalSprite TEXT)");

		// "insert or ignore" skips rows whose ID already exists, so later runs keep stored IsLock
		// and Stars values and only a fresh database gets these defaults.
		db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(1,'PorkScallion','BlenderBowlScallion|BlenderScallion|Scallion','SoySaurceBottle|SaltBottle|PlateFrom|PorkAddIngrediant|PickleManager','BlenderPork|BlenderBowlPork|Pork|PlateFrom','PutTogetherBowlPorkOne|PutTogetherBowlScallionOne|PutTogetherScoopOne|SpringRollOne1','','ScallionBall|PorkRoll',0,0,'SpringRollWrapper4')");
		db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(2,'ShrimpCelery','BlenderBowlCelery|BlenderCelery|Celery','PutTogetherBowlShrimpTwo|PutTogetherBowlCeleryTwo|PutTogetherScoopTwo|SpringRollTwo1','','','','CeleryBall|BeefCubeBall',1,0,'SpringRollWrapper4')");
		db.ExecuteQuery("insert or ignore into tb_springroll (ID,OrderName,Step1,Step2,Step3,Step4,Step5,Material,IsLock,Stars,FinalSprite) values(3,'BeefMushroom','BlenderBowlMushroom|BlenderMushroom|Mushroom','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager','BlenderBeef|BlenderBowlBeef|Beef|PlateFrom','PutTogetherBowlBeefThree|PutTogetherBowlMushroomThree|PutTogetherScoopThree|SpringRollThree1','','MushroomBall|BeefCubeBall',1,0,'SpringRollWrapper4')");

		// The connection is closed before the finish notification, so listeners find the seeded
		// database ready.
		db.CloseSqlConnection();

		NotificationCenter.DefaultCenter().PostNotification(this, "UI_Loading_LoadFinish");
    }
	
    void Update ()
    {
	
    }
}

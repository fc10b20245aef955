/*
 * Prepares the game database on startup and then signals that loading is done. Start copies the
 * packaged Game.db into persistent storage if no copy is there yet, opens it through DbAccess,
 * makes sure table tb_baozi exists, seeds three recipe rows, closes the connection and posts
 * UI_Loading_LoadFinish through NotificationCenter.
 */
using UnityEngine;

public class DataBaseBaoZi : MonoBehaviour {

	void Start () {
		
		//产生数据库文件 ======
		string destination = Application.persistentDataPath + "/Game.db";
		if(!System.IO.File.Exists(destination))
		{
			// Android path into the packaged APK; waits for the bundled database and writes it
			// before it is first opened.
			WWW load = new WWW ("jar:file://" + Application.dataPath + "!/assets/Game.db"); 
			// Spins until the request finishes, holding Start here so the file is fully written
			// before DbAccess opens it below.
			while (!load.isDone) { }
			System.IO.File.WriteAllBytes (destination, load.bytes); 
			load.Dispose ();
		}
		//===================================================================


		DbAccess db = new DbAccess("URI=file:" + destination);

		//创建表
		db.ExecuteQuery("create table if not exists tb_baozi "                  
			+"(ID INTEGER PRIMARY KEY, "                
			+"OrderName TEXT,"				
			+"Step1 TEXT,"
			+"Step2 TEXT,"
			+"Step3 TEXT,"
			+"Step4 TEXT,"
			+"Step5 TEXT,"
			+"Step6 TEXT,"
			+"Material TEXT,"
			+"IsLock INTEGER,"
			+"Stars INTEGER,"
			+"FinalSprite TEXT)");

		// Insert or ignore skips a row whose ID already exists, so running Start again leaves
		// earlier rows untouched, including any changed IsLock or Stars values. The Step and
		// Material columns pack several names separated by '|', and Step5 and Step6 are empty
		// here.
		db.ExecuteQuery("insert or ignore into tb_baozi " 
						+"(ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) " 
				   		+"values(1,'PorkScallion','BlenderBowlScallion|BlenderScallion|Scallion','SoySaurceBottle|SaltBottle|PlateFrom|PorkAddIngrediant|PickleManager'," 
						+"'BlenderPork|BlenderBowlPork|Pork|PlateFrom','PutTogetherBaoZiBowlOne|PutTogetherBaoZiScoopOne|BaoZiOne1','','','ScallionBall|PorkRoll',0,0,'SpringRollWrapper4')");
		 
		db.ExecuteQuery("insert or ignore into tb_baozi " 
						+"(ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) " 
				   		+"values(2,'BeefCarot','BlenderBowlCarot|BlenderCarot|Carot','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager'," 
						+"'BlenderBeef|BlenderBowlBeef|Beef|PlateFrom','PutTogetherBaoZiBowlTwo|PutTogetherBaoZiScoopTwo|BaoZiTwo1','','','ScallionBall|PorkRoll',1,0,'SpringRollWrapper4')");

		db.ExecuteQuery("insert or ignore into tb_baozi " 
						+"(ID,OrderName,Step1,Step2,Step3,Step4,Step5,Step6,Material,IsLock,Stars,FinalSprite) " 
				   		+"values(3,'BeefMaize','BlenderBowlMaize|BlenderMaize|Maize','SoySaurceBottle|SaltBottle|PlateFrom|BeefAddIngrediant|PickleManager'," 
						+"'BlenderBeef|BlenderBowlBeef|Beef|PlateFrom','PutTogetherBaoZiBowlThree|PutTogetherBaoZiScoopThree|BaoZiThree1','','','MushroomBall|BeefCubeBall',1,0,'SpringRollWrapper4')");

		db.CloseSqlConnection();


		// Posted last, after the table is seeded and the connection is closed.
		NotificationCenter.DefaultCenter().PostNotification(this, "UI_Loading_LoadFinish");

	}

	void Update () {
		
	}
}

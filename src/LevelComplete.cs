/*
 * Runs multi-stage parking levels. When this object's trigger meets a collider tagged as a parking
 * point, the code reads MainMenu.Level to choose which vehicles in gamemanager.car lose and gain
 * control, points the main camera at the new vehicle, and swaps GamePlay step objects. Stages
 * follow the tags CarParkingPoint, CarParkingPoint2, CarParkingPoint2a and CarParkingPoint3. Many
 * stages then use Invoke to show the next parking object two seconds later. A final stage
 * schedules LevleComplete, which shows GamePlay's completion panel and raises the saved "levels"
 * unlock counter, then freezes time in Winadd a quarter second later.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelComplete : MonoBehaviour
{
    /// <summary>
    /// Must carry a GamePlay component, because LevleComplete fetches GamePlay from this object on
    /// every call.
    /// </summary>
    public GameObject script;
    /// <summary>
    /// Supplies the car and bikeObjects arrays. Every handover indexes them with fixed numbers, so
    /// the inspector order of these arrays decides which vehicle each level hands control to and
    /// where bikes are placed.
    /// </summary>
    [SerializeField]
    private GameManger gamemanager;

    /// <summary>
    /// Shown by Parking2 two seconds after the first stage of levels 1, 3, 13 and 15.
    /// </summary>
    public GameObject parking2;
    /// <summary>
    /// Shown by Parking2a in levels 13 and 15, and set active directly in the level 11 second
    /// stage.
    /// </summary>
    public GameObject parking2a;
    /// <summary>
    /// Shown by Parking3 in levels 5, 7, 9, 13 and 15.
    /// </summary>
    public GameObject parking3;
    /// <summary>
    /// Enabled only in the level 5 CarParkingPoint2a stage; levels 7, 9 and 11 enable ramps held by
    /// GamePlay instead.
    /// </summary>
    public GameObject Ramp;
    public string Unlock;

    public GameObject bike;
    private void Start()
    {
        
    }
    private void Update()
    {
      
    }

    /// <summary>
    /// Invoke finds these methods, along with LevleComplete and Winadd, by their string names.
    /// Renaming any of them stops the delayed call without a compile error.
    /// </summary>
    void Parking2()
    {
        parking2.SetActive(true);
    }
    void  Parking2a()
    {
        parking2a.SetActive(true);
    }
    void Parking3()
    {
        parking3.SetActive(true);
    }
    /// <summary>
    /// Tag blocks and level checks are separate ifs. Tags and levels are mutually exclusive, so at
    /// most one level block runs per entry. A level not listed, such as any even level, passes
    /// through with no effect, except at CarParkingPoint3, which ignores Level.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
        // First stage. Levels 1 and 3 switch from one car to another. Levels 5 to 11 switch from a
        // car to the bike controlled through car[3]. Levels 13 and 15 switch between bikes.
        if (obj.gameObject.tag == "CarParkingPoint")
        {
            if(MainMenu.Level == 1)
            {
                // Handover order: the old RCCCarControllerV2 loses canControl and both engine
                // flags, the camera's playerCar is retargeted, and only then does car[1] get
                // control and a KillOrStartEngine call. Parking2 runs two seconds after that.
                gamemanager.car[0].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[0].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[0].GetComponent<RCCCarControllerV2>().engineRunning = false;
                // The RCCCarCamera on the object tagged MainCamera follows whatever transform is
                // in playerCar, so this assignment decides which vehicle the view tracks.
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[1].transform;
                gamemanager.car[1].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[1].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                Invoke("Parking2", 2);
            }
                
            if(MainMenu.Level==3)
            {
                gamemanager.car[13].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[13].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[13].GetComponent<RCCCarControllerV2>().engineRunning = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[8].transform;
                gamemanager.car[8].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[8].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                Invoke("Parking2", 2);
            }
            if(MainMenu.Level ==5)
            {
                gamemanager.car[2].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[2].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[2].GetComponent<RCCCarControllerV2>().engineRunning = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[3].transform;
                // The object tagged bike is moved onto marker bikeObjects[1] and its BikeControl
                // is enabled, while activeControl is set on car[3]. GamePlay.Controls runs next,
                // then the active GamePlay object changes from _p5a to _p5b.
                GameObject.FindGameObjectWithTag("bike").transform.position = gamemanager.bikeObjects[1].transform.position;
                GameObject.FindGameObjectWithTag("bike").GetComponent<BikeControl>().enabled = true;
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = true;
                GamePlay.Controls();
                GamePlay._p5a.SetActive(false);
                GamePlay._p5b.SetActive(true);
            }
            if(MainMenu.Level==7)
            {
                gamemanager.car[14].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[14].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[14].GetComponent<RCCCarControllerV2>().engineRunning = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[3].transform;
                // Same steps as level 5, disabling car[14] and using marker bikeObjects[2] and the
                // _p7 objects.
                GameObject.FindGameObjectWithTag("bike").transform.position = gamemanager.bikeObjects[2].transform.position;
                GameObject.FindGameObjectWithTag("bike").GetComponent<BikeControl>().enabled = true;
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = true;
                GamePlay.Controls();
                GamePlay._p7a.SetActive(false);
                GamePlay._p7b.SetActive(true);
            }
            if(MainMenu.Level ==9)
            {
                gamemanager.car[7].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[7].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[7].GetComponent<RCCCarControllerV2>().engineRunning = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[3].transform;
                // Same steps again, disabling car[7] and using marker bikeObjects[6] and the _p9
                // objects.
                GameObject.FindGameObjectWithTag("bike").transform.position = gamemanager.bikeObjects[6].transform.position;
                GameObject.FindGameObjectWithTag("bike").GetComponent<BikeControl>().enabled = true;
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = true;
                GamePlay.Controls();
                GamePlay._p9a.SetActive(false);
                GamePlay._p9b.SetActive(true);
            }
            if(MainMenu.Level == 11)
            {
                gamemanager.car[15].GetComponent<RCCCarControllerV2>().canControl = false;
                gamemanager.car[15].GetComponent<RCCCarControllerV2>().runEngineAtAwake = false;
                gamemanager.car[15].GetComponent<RCCCarControllerV2>().engineRunning = false;
                // Level 11 disables car[15] and uses marker bikeObjects[7], moving and enabling
                // the bike before the camera is retargeted.
                GameObject.FindGameObjectWithTag("bike").transform.position = gamemanager.bikeObjects[7].transform.position;
                GameObject.FindGameObjectWithTag("bike").GetComponent<BikeControl>().enabled = true;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[3].transform;
                GamePlay.Controls();
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = true;
                GamePlay._p11a.SetActive(false);
                GamePlay._p11b.SetActive(true);
                
            }
            if(MainMenu.Level==13)
            {
                // Levels 13 and 15 hand over only through BikeControl.activeControl. Level 13
                // moves car[16] to car[21] here, then car[21] to car[22] and car[22] to car[23] in
                // later stages, calling GamePlay.NewBikeCC at each step.
                gamemanager.car[16].GetComponent<BikeControl>().activeControl = false;
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[21].transform;
                gamemanager.car[21].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking2", 2);
            }
            if(MainMenu.Level==15)
            {
                // Level 15 runs the same chain on car[24] through car[27].
                gamemanager.car[24].GetComponent<BikeControl>().activeControl = false;
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[25].transform;
                gamemanager.car[25].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking2", 2);
            }
        }
        // Second stage. Levels 1 and 3 end here with LevleComplete two seconds after entry. Levels
        // 5 to 11 move from the car[3] bike to the object tagged NewBike, with control given
        // through car[20].
        if (obj.gameObject.tag == "CarParkingPoint2")
        {
            if(MainMenu.Level ==1)
            {
                Invoke("LevleComplete", 2);
            }
            if(MainMenu.Level==3)
            {
                Invoke("LevleComplete", 2);
            }
            if(MainMenu.Level == 5)
            {
                // After car[3] loses control, GamePlay.RCCbike and NewBikeCC run. NewBike is then
                // placed on bikeObjects[1], the same marker the first stage of level 5 used.
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = false;
                GamePlay.RCCbike();
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("NewBike").transform.position = gamemanager.bikeObjects[1].transform.position;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[20].transform;
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = true;
                GamePlay._p5b.SetActive(false);
                GamePlay._p5c.SetActive(true);
            }
            if(MainMenu.Level==7)
            {
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = false;
                // Level 7 also hides _dumbike7 and places NewBike on marker bikeObjects[3].
                GamePlay._dumbike7.SetActive(false);
                GamePlay.RCCbike();
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("NewBike").transform.position = gamemanager.bikeObjects[3].transform.position;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[20].transform;
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = true;
                GamePlay._p7b.SetActive(false);
                GamePlay._p7c.SetActive(true);
            }
            if(MainMenu.Level==9)
            {
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = false;
                GamePlay.RCCbike();
                // Level 9 uses marker bikeObjects[5] and calls NewBikeCC only after car[20] has
                // been given control.
                GameObject.FindGameObjectWithTag("NewBike").transform.position = gamemanager.bikeObjects[5].transform.position;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[20].transform;
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = true;
                GamePlay.NewBikeCC();
                GamePlay._p9b.SetActive(false);
                GamePlay._p9c.SetActive(true);
            }
            // Level 11 shows parking2a at once instead of after a delay.
            if(MainMenu.Level ==11)
            {
                
                GamePlay._p11b.SetActive(false);
                GamePlay._p11c.SetActive(true);
                gamemanager.car[3].GetComponent<BikeControl>().activeControl = false;
                GamePlay._dumbike11.SetActive(false);
                GameObject.FindGameObjectWithTag("NewBike").transform.position = gamemanager.bikeObjects[8].transform.position;
                // Level 11 also enables the BikeControl component on the NewBike object itself,
                // after moving it onto bikeObjects[8].
                GameObject.FindGameObjectWithTag("NewBike").GetComponent<BikeControl>().enabled = true;
                GamePlay.NewBikeCC();
                GamePlay.RCCbike();
                
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[20].transform;
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = true;
                parking2a.SetActive(true);
                
            }
            if(MainMenu.Level == 13)
            {
                gamemanager.car[21].GetComponent<BikeControl>().activeControl = false;
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[22].transform;
                gamemanager.car[22].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking2a", 2);
            }
            if(MainMenu.Level == 15)
            {
                gamemanager.car[25].GetComponent<BikeControl>().activeControl = false;
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[26].transform;
                gamemanager.car[26].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking2a", 2);
            }
            
        }
        // Third stage. Levels 5 to 11 switch from the car[20] bike to a car (car[4], car[11],
        // car[17] or car[18]) and enable a ramp. Levels 13 and 15 make their last bike handover.
        if (obj.gameObject.tag == "CarParkingPoint2a")
        {
            if (MainMenu.Level == 5)
            {
                // Level 5 disables the whole BikeControl component on car[20], not just
                // activeControl. It sets engineRunning to true after KillOrStartEngine, so the
                // flag ends true whatever that call left it as.
                GamePlay.RCCCar();
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = false;
                gamemanager.car[20].GetComponent<BikeControl>().enabled = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[4].transform;
                GamePlay.CarCc();
                gamemanager.car[4].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[4].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                gamemanager.car[4].GetComponent<RCCCarControllerV2>().engineRunning = true;
                Ramp.SetActive(true);
                GamePlay._p5c.SetActive(false);
                GamePlay._p5d.SetActive(true);
                Invoke("Parking3", 2);
            }
            if(MainMenu.Level==7)
            {
                GamePlay._dumbike7.SetActive(false);
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = false;
                GamePlay.RCCCar();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[11].transform;
                GamePlay.CarCc();
                gamemanager.car[11].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[11].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                gamemanager.car[11].GetComponent<RCCCarControllerV2>().engineRunning = true;
                GamePlay._p7c.SetActive(false);
                GamePlay._p7d.SetActive(true);
                GamePlay._ramp.SetActive(true);
                Invoke("Parking3", 2);
            }
            if(MainMenu.Level==9)
            {
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = false;
                GamePlay.RCCCar();
                GamePlay.CarCc();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[17].transform;
                // Levels 9 and 11 call KillOrStartEngine before granting canControl and also set
                // runEngineAtAwake. Levels 5 and 7 grant control first.
                gamemanager.car[17].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                gamemanager.car[17].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[17].GetComponent<RCCCarControllerV2>().runEngineAtAwake = true;
                gamemanager.car[17].GetComponent<RCCCarControllerV2>().engineRunning = true;
                Invoke("Parking3", 2);
                GamePlay._p9c.SetActive(false);
                GamePlay._p9d.SetActive(true);
                GamePlay._ramp9.SetActive(true);
            }
            if(MainMenu.Level==11)
            {
                GamePlay._dumbike11.SetActive(false);
                GamePlay._ramp11.SetActive(true);
                GamePlay._p11c.SetActive(false);
                GamePlay._p11d.SetActive(true);
                gamemanager.car[20].GetComponent<BikeControl>().activeControl = false;
                GamePlay.CarCc();
                GamePlay.RCCCar();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[18].transform;
                gamemanager.car[18].GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                gamemanager.car[18].GetComponent<RCCCarControllerV2>().canControl = true;
                gamemanager.car[18].GetComponent<RCCCarControllerV2>().runEngineAtAwake = true;
                gamemanager.car[18].GetComponent<RCCCarControllerV2>().engineRunning = true;
            }
            if(MainMenu.Level==13)
            {
                gamemanager.car[22].GetComponent<BikeControl>().activeControl = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[23].transform;
                GamePlay.NewBikeCC();
                gamemanager.car[23].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking3", 2);
            }
            if(MainMenu.Level == 15)
            {
                gamemanager.car[26].GetComponent<BikeControl>().activeControl = false;
                GamePlay.NewBikeCC();
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RCCCarCamera>().playerCar = gamemanager.car[27].transform;
                gamemanager.car[27].GetComponent<BikeControl>().activeControl = true;
                Invoke("Parking3", 2);
            }
        }
        // Final stage for every level that reaches it: completion is scheduled two seconds after
        // entry without reading Level.
        if (obj.gameObject.tag == "CarParkingPoint3")
        {
            print("333333333333");
            Invoke("LevleComplete", 2);
        }
    }
    /// <summary>
    /// Runs a quarter second after LevleComplete. The call to ShowUnityAdmobsatartapp is skipped
    /// when the removeads pref is nonzero. timeScale 0 then halts physics and any scaled-time
    /// Invoke still pending, so this must stay the last step; MainMenu.Start sets timeScale back to
    /// 1.
    /// </summary>
    void Winadd()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowUnityAdmobsatartapp();
        }
        Time.timeScale = 0f;
    }

    /// <summary>
    /// The completion panel appears first, and Winadd is queued on scaled time, so the freeze lands
    /// 0.25 s of game time later.
    /// </summary>
    public void LevleComplete()
    {
        script.GetComponent<GamePlay>().GameCompletePanel();
        Invoke("Winadd",0.25f);

        // The saved levels value counts unlocked levels and grows only when the finished level
        // equals it. Example: with levels = 3, finishing level 3 saves 4, while finishing level 2
        // leaves it at 3.
        if (MainMenu.Level== PlayerPrefs.GetInt("levels", 0))
        {
            PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels", 0) + 1);
        }
    }
}

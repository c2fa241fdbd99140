/*
 * Character selection screen that browses a wraparound carousel of Vehicles, sells locked
 * characters for coins kept in PlayerPrefs, and starts a fight. Start clears lock images for
 * opened levels, shows the saved player model, hides each CanvasN whose canvassN flag is 1, and
 * applies the sound setting. next and Previous store the shown index as CharNo. unlock reads that
 * key to pick which price and canvas apply, and Select loads the next scene with CurrentLevels set
 * from the same index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fightSelection : MonoBehaviour
{

    public GameObject[] Vehicles;
    public GameObject[] Players;
    public GameObject[] LockImages;
    /// <summary>
    /// Canvas1 to Canvas9 pair with characters 1 to 9 and with the keys canvass1 to canvass9;
    /// character 0 has no canvas.
    /// </summary>
    public GameObject loading, insufficientDia, Canvas1, Canvas2, Canvas3, Canvas4, Canvas5, Canvas6, Canvas7, Canvas8, Canvas9;
    public Text txtCoins;
    int vehicle;
    int selectedVehicleNo;
    int TotalCoins;
    public int Bike1Price, Bike2Price, Bike3Price, Bike4Price, Bike5Price, Bike6Price, Bike7Price, Bike8Price, Bike9Price;
    int check =0;
    
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("LevelOpens") == 0)
        {
            PlayerPrefs.SetInt("LevelOpens", 1);
        }

        // This follows the same lock rule as the level screen: one image per opened level from
        // index 0, at most 10.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelOpens"); i++)
        {
            if (check < 10)
            {
                LockImages[i].SetActive(false);

                check++;
            }
        }
        print(PlayerPrefs.GetInt("LevelOpens"));

        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        // Only VehicleNo 0 to 3 activate a model; any other value leaves all Players hidden.
        if (PlayerPrefs.GetInt("VehicleNo") == 0)
        {
            Players[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("VehicleNo") == 1)
        { 
            Players[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("VehicleNo") == 2)
        {
            Players[2].SetActive(true);
        }

        if (PlayerPrefs.GetInt("VehicleNo") == 3)
        {
            Players[3].SetActive(true);
        }

        // A flag of 1 marks character N as bought, so CanvasN stays hidden on every later visit.
        if (PlayerPrefs.GetInt("canvass1") == 1)
        {
            Canvas1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass2") == 1)
        {
            Canvas2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass3") == 1)
        {
            Canvas3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass4") == 1)
        {
            Canvas4.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass5") == 1)
        {
            Canvas5.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass6") == 1)
        {
            Canvas6.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass7") == 1)
        {
            Canvas7.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass8") == 1)
        {
            Canvas8.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvass9") == 1)
        {
            Canvas9.SetActive(false);
        }



        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1;
        }else if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;
        }
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }

        // Both values are refreshed every frame, so unlock compares against the current stored
        // total, including coins added by getmorecoins.
        txtCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");


    }


    /// <summary>
    /// The current vehicle is hidden and the next one shown, wrapping from the last back to 0; with
    /// four vehicles, index 3 goes to 0.
    /// </summary>
    public void next()
    {
        
        if (vehicle == Vehicles.Length - 1)
        {
            
            print(Vehicles.Length);
            print("Vehicle: " + vehicle);
            Vehicles[Vehicles.Length-1].SetActive(false);
                vehicle = 0;
            Vehicles[vehicle].SetActive(true);
        }
        else
        {
            vehicle++;
            Vehicles[vehicle].SetActive(true);
            Vehicles[vehicle - 1].SetActive(false);
            print("Vehicle: " + vehicle);
        }
        
        
        selectedVehicleNo = vehicle;
        PlayerPrefs.SetInt("CharNo", selectedVehicleNo);
    }
    /// <summary>
    /// This mirrors next: from index 0 it wraps to the last vehicle, otherwise it steps down by
    /// one.
    /// </summary>
    public void Previous()
    {
        if (vehicle == 0)
        {
            print("Vehicle: " + vehicle);
            Vehicles[0].SetActive(false);
            vehicle = Vehicles.Length-1;
            Vehicles[vehicle].SetActive(true);
        }
        else
        {
            vehicle--;
            Vehicles[vehicle].SetActive(true);
            Vehicles[vehicle + 1].SetActive(false);
            print("Vehicle: " + vehicle);
        }
        
        selectedVehicleNo = vehicle;
        PlayerPrefs.SetInt("CharNo", selectedVehicleNo);
    }

    public void Back()
    {
        
        SceneManager.LoadScene(Application.loadedLevel - 1);
        }


    /// <summary>
    /// selectedVehicleNo changes only in next and Previous, so without browsing it is 0 and
    /// CurrentLevels becomes 1; vehicle index 2 gives CurrentLevels 3.
    /// </summary>
    public void Select()
    {
        staticVar.reset();
        // The fight scene is the one at the next build index after this screen.
        SceneManager.LoadScene(Application.loadedLevel + 1);
        loading.SetActive(true);
        PlayerPrefs.SetInt("CurrentLevels",selectedVehicleNo+1);
        PlayerPrefs.SetInt("CharNo", selectedVehicleNo);

    }
    /// <summary>
    /// Checks characters 1 to 9 in order and buys the first whose price is strictly below the
    /// coins, whose canvass flag is unset and whose number equals CharNo. CharNo 0, an already
    /// owned character or too few coins all fall through to insufficientDia.
    /// </summary>
    public void unlock()
    {



        // Example: with Bike1Price 500, 800 coins, CharNo 1 and no flag, coins drop to 300,
        // Canvas1 hides and canvass1 is saved. With exactly 500 coins the strict comparison fails.
        if (Bike1Price < TotalCoins && PlayerPrefs.GetInt("canvass1") != 1 && PlayerPrefs.GetInt("CharNo") == 1)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike1Price);
            Canvas1.SetActive(false);
            PlayerPrefs.SetInt("canvass1", 1);

        }
        else if (Bike2Price < TotalCoins && PlayerPrefs.GetInt("canvass2") != 1 && PlayerPrefs.GetInt("CharNo") == 2)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike2Price);
            Canvas2.SetActive(false);
            PlayerPrefs.SetInt("canvass2", 1);

        }
        else if (Bike3Price < TotalCoins && PlayerPrefs.GetInt("canvass3") != 1 && PlayerPrefs.GetInt("CharNo") == 3)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike3Price);
            Canvas3.SetActive(false);
            PlayerPrefs.SetInt("canvass3", 1);

        }
        else if (Bike4Price < TotalCoins && PlayerPrefs.GetInt("canvass4") != 1 && PlayerPrefs.GetInt("CharNo") == 4)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike4Price);
            Canvas4.SetActive(false);
            PlayerPrefs.SetInt("canvass4", 1);

        }
        else if (Bike5Price < TotalCoins && PlayerPrefs.GetInt("canvass5") != 1 && PlayerPrefs.GetInt("CharNo") == 5)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike5Price);
            Canvas5.SetActive(false);
            PlayerPrefs.SetInt("canvass5", 1);

        }
        else if (Bike6Price < TotalCoins && PlayerPrefs.GetInt("canvass6") != 1 && PlayerPrefs.GetInt("CharNo") == 6)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike6Price);
            Canvas6.SetActive(false);
            PlayerPrefs.SetInt("canvass6", 1);

        }
        else if (Bike7Price < TotalCoins && PlayerPrefs.GetInt("canvass7") != 1 && PlayerPrefs.GetInt("CharNo") == 7)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike7Price);
            Canvas7.SetActive(false);
            PlayerPrefs.SetInt("canvass7", 1);

        }
        else if (Bike8Price < TotalCoins && PlayerPrefs.GetInt("canvass8") != 1 && PlayerPrefs.GetInt("CharNo") == 8)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike8Price);
            Canvas8.SetActive(false);
            PlayerPrefs.SetInt("canvass8", 1);

        }
        else if (Bike9Price < TotalCoins && PlayerPrefs.GetInt("canvass9") != 1 && PlayerPrefs.GetInt("CharNo") == 9)
        {
            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - Bike9Price);
            Canvas9.SetActive(false);
            PlayerPrefs.SetInt("canvass9", 1);

        }
        else
        {
            insufficientDia.SetActive(true);
        }

    }
    public void close()
    {
        insufficientDia.SetActive(false);
    }
    public void getmorecoins()
    {
        
        // Adds 100 coins with no other check; Update shows the new total on the next frame.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 100);
        insufficientDia.SetActive(false);
    }
}

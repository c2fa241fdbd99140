/*
 * Runs a vehicle picker. next and Previous cycle through the Vehicles objects and save the index
 * as VehicleNo. unlock spends coins to hide Canvas1 to Canvas3, and Back and Select load the
 * previous or next scene. Coins, VehicleNo, the canvas flags and Sound live in PlayerPrefs, so
 * they survive reloads.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehicleSelection : MonoBehaviour
{
    public GameObject[] Vehicles;
    public GameObject loading;
    public GameObject insufficientDia;
    public GameObject Canvas1;
    public GameObject Canvas2;
    public GameObject Canvas3;
    public Text txtCoins;

    /// <summary>
    /// vehicle starts at 0 on every load, and selectedVehicleNo stays 0 until next or Previous
    /// runs, so Select without browsing saves 0.
    /// </summary>
    int vehicle;
    int selectedVehicleNo;
    int TotalCoins;

    public int Bike1Price;
    public int Bike2Price;
    public int Bike3Price;

    void Start()
    {
        // A timeScale left at 0 would freeze this scene, so it is reset to 1.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        // A saved flag of 1 marks a bought vehicle, so its canvas is hidden again on load.
        if (PlayerPrefs.GetInt("canvas1") == 1)
        {
            Canvas1.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvas2") == 1)
        {
            Canvas2.SetActive(false);
        }
        if (PlayerPrefs.GetInt("canvas3") == 1)
        {
            Canvas3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 1.0f;
        }
        else
        {
            // GetInt returns 0 for a missing key, so having no saved setting mutes audio. Values
            // other than 0 and 1 leave the volume unchanged.
            if (PlayerPrefs.GetInt("Sound") == 0)
            {
                AudioListener.volume = 0.0f;
            }
        }
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Back();
        }
        // The coins are reread every frame, so the label and the cached TotalCoins used by unlock
        // follow any PlayerPrefs change.
        txtCoins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        TotalCoins = PlayerPrefs.GetInt("TotalCoins");
    }

    public void next()
    {
        // Wraps around: with three vehicles, index 2 hides vehicle 2 and shows vehicle 0. Previous
        // mirrors this.
        if (vehicle == Vehicles.Length - 1)
        {
            print(Vehicles.Length);
            print("Vehicle: " + vehicle);
            Vehicles[Vehicles.Length - 1].SetActive(false);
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
        PlayerPrefs.SetInt("VehicleNo", selectedVehicleNo);
    }
    public void Previous()
    {
        if (vehicle == 0)
        {
            print("Vehicle: " + vehicle);
            Vehicles[0].SetActive(false);
            vehicle = Vehicles.Length - 1;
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
        PlayerPrefs.SetInt("VehicleNo", selectedVehicleNo);
    }

    public void Back()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }
    public void Select()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
        loading.SetActive(true);
        PlayerPrefs.SetInt("VehicleNo", selectedVehicleNo);
    }
    public void unlock()
    {
        // The price must be strictly below the cached coins, the vehicle not yet bought, and the
        // saved VehicleNo equal to that index. For example, Bike1Price 500 with 600 coins leaves
        // 100 and saves canvas1 as 1. Index 0 has no branch, and any failed check opens
        // insufficientDia.
        if (Bike1Price < TotalCoins && PlayerPrefs.GetInt("canvas1") != 1  && PlayerPrefs.GetInt("VehicleNo") == 1)
        {
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins")) - Bike1Price);
            Canvas1.SetActive(false);
            PlayerPrefs.SetInt("canvas1", 1);

        }
        else if (Bike2Price < TotalCoins && PlayerPrefs.GetInt("canvas2") != 1  && PlayerPrefs.GetInt("VehicleNo") == 2)
        {
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins")) - Bike2Price);
            Canvas2.SetActive(false);
            PlayerPrefs.SetInt("canvas2", 1);
        }
        else if (Bike3Price < TotalCoins && PlayerPrefs.GetInt("canvas3") != 1  && PlayerPrefs.GetInt("VehicleNo") == 3)
        {
            PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins")) - Bike3Price);
            Canvas3.SetActive(false);
            PlayerPrefs.SetInt("canvas3", 1);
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
        // Adds a flat 100 coins and closes the dialog, and Update then shows the new total.
        PlayerPrefs.SetInt("TotalCoins", (PlayerPrefs.GetInt("TotalCoins")) + 100);
        insufficientDia.SetActive(false);
    }
}

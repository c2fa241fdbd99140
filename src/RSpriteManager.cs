/*
 * Restores round progress when the scene starts, using two stored integers that are each expected
 * to be 0 or 1. Their pair picks which round object to show and which ER and PR entries to
 * activate. staticVar.reset zeroes both values, which leads here to the first round.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RSpriteManager : MonoBehaviour
{
    public GameObject Round1;
    public GameObject Round2;
    public GameObject FinalRound;
    public GameObject[] PR;
    public GameObject[] ER;
    void Start(){
        print("static fail:"+staticVar.fail);
        print("static complete:"+staticVar.complete);
         // Missing keys read as 0, so a first run lands here. The four conditions exclude each
         // other, and each branch writes back the values it tested, so at most one branch runs. A
         // stored value other than 0 or 1 matches none, leaving every object as the scene set it.
         if((PlayerPrefs.GetInt ("RoundsComplete") == 0)&&(PlayerPrefs.GetInt ("RoundsFail") == 0)){
            PlayerPrefs.SetInt ("RoundsFail", 0);
            PlayerPrefs.SetInt ("RoundsComplete", 0);
            ER[0].SetActive(false);
            ER[1].SetActive(false);
            PR[0].SetActive(false);
            PR[1].SetActive(false);
            Round1.SetActive(true);
        }
        if((PlayerPrefs.GetInt("RoundsFail") == 1)&&(PlayerPrefs.GetInt("RoundsComplete")==0)){
            PlayerPrefs.SetInt ("RoundsFail", 1);
            PlayerPrefs.SetInt ("RoundsComplete", 0);
            ER[0].SetActive(true);
            ER[1].SetActive(false);
            PR[0].SetActive(false);
            PR[1].SetActive(false);
            Round2.SetActive(true);
        }
        if((PlayerPrefs.GetInt("RoundsFail") == 0)&&(PlayerPrefs.GetInt("RoundsComplete")==1)){
            PlayerPrefs.SetInt ("RoundsFail", 0);
            PlayerPrefs.SetInt ("RoundsComplete", 1);
            ER[0].SetActive(false);
            ER[1].SetActive(false);
            PR[0].SetActive(true);
            PR[1].SetActive(false);
            Round2.SetActive(true);
        }
        if((PlayerPrefs.GetInt("RoundsFail") == 1)&&(PlayerPrefs.GetInt("RoundsComplete")==1)){
            PlayerPrefs.SetInt ("RoundsComplete", 1);
            PlayerPrefs.SetInt ("RoundsFail", 1);
            ER[0].SetActive(true);
            ER[1].SetActive(false);
            PR[0].SetActive(true);
            PR[1].SetActive(false);   
            FinalRound.SetActive(true);
     }
 }
}

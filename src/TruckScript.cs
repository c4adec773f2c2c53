/*
 * Ends a level when this object enters a trigger tagged EndPoint. One second later, LevleComplete
 * shows the completion panel, raises the levels unlock counter and queues Winadd, which freezes
 * time after an optional ad call.
 */
using UnityEngine;

public class TruckScript : MonoBehaviour
{
    public GameObject script;
    void Start()
    {
        
    }
    void Update()
    {
  
    }
    void Winadd()
    {
        if (PlayerPrefs.GetInt("removeads", 0) == 0)
        {
            AdsManager.Instance.ShowUnityAdmobsatartapp();
        }
        Time.timeScale = 0f;
    }
    public void LevleComplete()
    {
        script.GetComponent<GamePlay>().GameCompletePanel();
        Invoke("Winadd", 0.25f);

        if (MainMenu.Level == PlayerPrefs.GetInt("levels", 0))
        {
            PlayerPrefs.SetInt("levels", PlayerPrefs.GetInt("levels", 0) + 1);
        }
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "EndPoint")
        {
            Invoke("LevleComplete",1);
            print("endpoint");
        }
    }

}

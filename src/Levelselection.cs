/*
 * Makes the first "levels" buttons interactable; a saved value of 4 enables LevelsToUnlock[0]
 * through [3].
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class Levelselection : MonoBehaviour {

	private int unlockedLevels;
	public List <GameObject> LevelsToUnlock;
    void Start()
    {
        unlockedLevels = PlayerPrefs.GetInt("levels");
        for (int i = 0; i < unlockedLevels; i++)
        {
            LevelsToUnlock[i].GetComponent<Button>().interactable = true;
        }

    }
    void Update()
    {
        
    }



}

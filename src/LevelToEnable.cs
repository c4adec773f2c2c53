/*
 * Activates the start and end objects for the chosen level, so MainMenu.Level 1 uses child 0 of
 * each.
 */
using UnityEngine;

public class LevelToEnable : MonoBehaviour 
{
	public GameObject LevelStart;
	public GameObject LevelEnd;

	void Awake ()
	{
        LevelStart.transform.GetChild(MainMenu.Level - 1).gameObject.SetActive(true);
        LevelEnd.transform.GetChild(MainMenu.Level - 1).gameObject.SetActive(true);
	}
}

/*
 * Runs the level picker. Start makes sure at least one level is unlocked, plays the animation of
 * the newest unlocked level's picture and dims the locked ones. A click raycast maps the hit
 * picture's array index to CheckLevelLocked, which loads the level or shows a locked dialog. While
 * that dialog is up, picture clicks are ignored until the dialog itself is clicked. The back
 * button returns to scene 0 after half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelSelectionSceneScript : MonoBehaviour
{
    public AudioClip sound_touch;
    RaycastHit hit;
    public GameObject[] LevelPictures;
    public GameObject levelLockedDialogue;
    public GameObject[] Locks;
    public GameObject Backbutton;
    public GameObject loading;

    int unlockedLevels;
    int selectedLevel;
    bool IsShowLevelLockDialogue;
    private int totalLevels = 20; 
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
                LeadBoltWrapper.LoadAlert();
        }
        // A missing key reads as 0, so a fresh install starts with level 1 unlocked.
        if (PlayerPrefs.GetInt("levels", 0) == 0)
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        unlockedLevels = PlayerPrefs.GetInt("levels");
        Debug.Log(unlockedLevels);
        // With levels = 3, index 2 is the third picture, the highest level open.
        CurrentLeveltoPlay(unlockedLevels - 1);
        LevelLockDisplay(unlockedLevels);
    }
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            for (int i = 0; i < LevelPictures.Length; i++)
            {
                if (hit.collider.gameObject == LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
                {
                    CheckLevelLocked(i); 
                }              
            }

            if (hit.collider.gameObject == levelLockedDialogue)
            {
                levelLockedDialogue.SetActive(false);
                IsShowLevelLockDialogue = false;
            }

            if (hit.collider.gameObject == Backbutton)
            {
                audio.PlayOneShot(sound_touch);
                StartCoroutine(WaitForLevel());
            }
        }
    }


    public void sound_click()
    {
        audio.PlayOneShot(sound_touch);
    }
   
    public void CheckLevelLocked(int levelIndex)
    {
        Debug.Log(unlockedLevels);
        audio.PlayOneShot(sound_touch);
        // levelIndex is zero-based. With levels = 3, indices 0 to 2 are playable. It stores the
        // level number levelIndex + 1 and loads scene levelIndex + 2, because scenes 0 and 1 are
        // the menu and the picker.
        if (levelIndex < unlockedLevels)
        {
            if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
            {
            }
            PlayerPrefs.SetInt("level", levelIndex + 1);
            PlayerPrefs.Save();          
            loading.SetActive(true);
            Application.LoadLevel(levelIndex +2);
        }      
        else
        {
            levelLockedDialogue.SetActive(true);
            IsShowLevelLockDialogue = true;
        }
    }

    public void LevelLockDisplay(int firstLocked)
    {
        // Pictures from index firstLocked onward get half alpha; with levels = 3, index 3 upward
        // is dimmed.
        for (int i = firstLocked; i < Locks.Length; i++)
        {
            LevelPictures[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, .5f);
        }
    }
    IEnumerator WaitForLevel()
    {
        yield return new WaitForSeconds(.5f);
        Application.LoadLevel(0);
    }

    public void CurrentLeveltoPlay(int levelIndex)
    {
        LevelPictures[levelIndex].animation.Play();
    }

}

/*
 * Mutes or unmutes all game audio through the global AudioListener.pause flag and shows only the
 * button matching the current state. Start resets the time scale to 1.
 */
using UnityEngine;

public class game_sound : MonoBehaviour {
    public GameObject btn_soundON;
    public GameObject btn_soundOFF;

 

    private void Start()
    {
        Time.timeScale = 1;
    }



    private void Update()
    {

    }

    public void game_soundOF()
    {
        AudioListener.pause = true;
        btn_soundON.SetActive(false);
        btn_soundOFF.SetActive(true);
    }

    public void game_soundOn()
    {
        AudioListener.pause = false;
        btn_soundON.SetActive(true);
        btn_soundOFF.SetActive(false);
    }
}

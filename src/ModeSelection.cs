/*
 * Runs the mode picker: Start wires the three DialogButtons' touch events to handlers that play a
 * shared click sound, store the chosen GameMode in GameConstants and move to the next scene.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
    public GameObject CareerModeButton;
    public GameObject FreeModeButton;
    public GameObject BackButton;
    public SceneSwitcher sceneSwitcher;
    AudioSource audio_button;
    AudioSource sound_buttonClick;
    GameObject ButtonSoundObject;


    void Start()
    {
        Debug.Log("ModeSelection OnStart()");
        // Both lookups are by name, so a SceneSwitcher and a ButtonSoundObject must exist in the
        // loaded scene.
        sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
        CareerModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += CareerModeButton_OnClick;
        FreeModeButton.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeButton_OnClick;
        BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButton_OnClick;
        ButtonSoundObject = GameObject.Find("ButtonSoundObject");
    }

    public void CareerModeButton_OnClick(GameObject sender)
    {
        Debug.Log("CareerModeButton");
        ButtonSoundObject.audio.Play();
        GameConstants.CurrentGameMode = GameMode.CareerMode;
        sceneSwitcher.LoadCarSelectionScene(this.transform.gameObject);
    }

    public void FreeModeButton_OnClick(GameObject sender)
    {
        Debug.Log("FreeModeButton");
        ButtonSoundObject.audio.Play();
        GameConstants.CurrentGameMode = GameMode.FreeMode;
        // Free mode skips car selection and the SceneSwitcher and loads the Game scene directly.
        Application.LoadLevel("Game");
    }

    public void BackButton_OnClick(GameObject sender)
    {
        ButtonSoundObject.audio.Play();
        sceneSwitcher.LoadMainMenuScene(this.transform.gameObject);
    }
}

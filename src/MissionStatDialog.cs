/*
 * Drives an animated objective banner. Start caches the current-objective panel, the
 * next-objective panel and the scene's tick sprite with their starting positions and scales, and
 * Reset restores and hides them. The Show methods reactivate the dialog, set text, bounce the
 * panels with iTween and play a sound. iTween's oncomplete callbacks run by method name on this
 * object, chaining F1 into F2 or running F3. A three-second Complete coroutine then raises
 * OnCompleteEvent, and Start must run before any Show or Reset call because they all use its
 * cached references.
 */
using UnityEngine;
using System.Collections;

public class MissionStatDialog : MonoBehaviour 
{
    GameObject TickSprite;
    GameObject CurrentObjectiveSprite;
    GameObject NextObjectiveSprite;
    /// <summary>
    /// Saved once in Start; Reset copies these back so each animation begins from the layout placed
    /// in the scene.
    /// </summary>
    Vector3 TickSpritePositionOld;
    Vector3 CurrentObjectiveSpritePositionOld;
    Vector3 NextObjectiveSpritePositionOld;
    Vector3 TickSpriteScaleOld;
    Vector3 CurrentObjectiveSpriteScaleOld;
    Vector3 NextObjectiveSpriteScaleOld;
    TextMesh text_current;
    TextMesh text_next;
    TextMesh text_current_caption;
    TextMesh text_next_caption;

    public event System.Action<GameObject> OnCompleteEvent;

    public AudioClip objectiveSoundClip;
    AudioSource objectiveAudioSource;

    public GameObject CurrentObjectiveText;
    public GameObject NextObjectiveText;

    void Start()
    {
        objectiveAudioSource = gameObject.AddComponent<AudioSource>();
        objectiveAudioSource.clip = objectiveSoundClip;
        objectiveAudioSource.loop = false;
        objectiveAudioSource.playOnAwake = false;
        objectiveAudioSource.rolloffMode = AudioRolloffMode.Linear;
        objectiveAudioSource.maxDistance = 10000;
        // The tick is looked up by name across the whole scene, while both panels must be direct
        // children of this transform.
        TickSprite = GameObject.Find("ObjectiveTick");
        CurrentObjectiveSprite = transform.FindChild("CurrentObjectiveSprite").gameObject;
        NextObjectiveSprite = transform.FindChild("NextObjectiveSprite").gameObject;

        CurrentObjectiveSpritePositionOld = CurrentObjectiveSprite.transform.position;
        CurrentObjectiveSpriteScaleOld = CurrentObjectiveSprite.transform.localScale;

        NextObjectiveSpritePositionOld = NextObjectiveSprite.transform.position;
        NextObjectiveSpriteScaleOld = NextObjectiveSprite.transform.localScale;

        TickSpritePositionOld = TickSprite.transform.position;
        TickSpriteScaleOld = TickSprite.transform.localScale;
        text_current = CurrentObjectiveSprite.transform.FindChild("text_current").GetComponent<TextMesh>();
        text_next = NextObjectiveSprite.transform.FindChild("text_next").GetComponent<TextMesh>();
        text_current_caption = CurrentObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
        text_next_caption = NextObjectiveSprite.transform.FindChild("text_caption").GetComponent<TextMesh>();
        // This runs last so the restore uses the values captured just above, and it leaves all
        // three sprites hidden.
        Reset();

    }

    public void SetActive(bool isActive)
    {
        this.transform.gameObject.SetActive(isActive);
    }

    public void Reset()
    {
        CurrentObjectiveSprite.transform.position = CurrentObjectiveSpritePositionOld;
        CurrentObjectiveSprite.transform.localScale = CurrentObjectiveSpriteScaleOld;

        NextObjectiveSprite.transform.position = NextObjectiveSpritePositionOld;
        NextObjectiveSprite.transform.localScale = NextObjectiveSpriteScaleOld;

        TickSprite.transform.position = TickSpritePositionOld;
        TickSprite.transform.localScale = TickSpriteScaleOld;
        TickSprite.SetActive(false);
        CurrentObjectiveSprite.SetActive(false);
        NextObjectiveSprite.SetActive(false);
    }

    public void ShowObjectiveComplete()
    {
        gameObject.SetActive(true);
        CurrentObjectiveSprite.SetActive(true);
        NextObjectiveSprite.SetActive(false);

        text_current_caption.text = "Objective Completed";
        text_current.text = "Good Job...! ";

        // The target is 0.1 below the saved scale, so a saved (1, 1) settles at (0.9, 0.9); no
        // Reset runs first, so the panel animates from its current scale.
        iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x",CurrentObjectiveSpriteScaleOld.x-0.1f,"y",CurrentObjectiveSpriteScaleOld.y-0.1f,"time",0.4f,"easetype",iTween.EaseType.easeOutBounce ));
        TickSprite.SetActive(true);
        // The tick grows from its saved scale to an absolute (1, 1).
        iTween.ScaleTo(TickSprite, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
        objectiveAudioSource.PlayOneShot(objectiveSoundClip);
        StartCoroutine(Complete(3.0f));
    }

    public void ShowNextObjective(string currentObjectiveText, string nextObjectiveText)
    {
		// Reset puts the sprites back at their saved transforms so a repeated call does not stack
		// movements.
		Reset ();
        gameObject.SetActive(true);
        CurrentObjectiveSprite.SetActive(true);        
        // When this scale finishes, iTween sends F1 to this GameObject, which starts the tick and
        // slide-up stage.
        iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "F1", "oncompletetarget", gameObject));

        text_next.text = nextObjectiveText;
        text_current.text = currentObjectiveText;
        objectiveAudioSource.PlayOneShot(objectiveSoundClip);
    }
    public void ShowCurrentObjective(string currentObjectiveText)
    {
		Reset ();
        gameObject.SetActive(true);
        CurrentObjectiveSprite.SetActive(true);
        // Its oncomplete runs F3, but the Complete coroutine below starts right away, so
        // OnCompleteEvent fires three seconds after this call whatever F3's one-second delay and
        // one-second move are doing.
        iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", CurrentObjectiveSpriteScaleOld.x - 0.1f, "y", CurrentObjectiveSpriteScaleOld.y - 0.1f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "F3", "oncompletetarget", gameObject));
        text_current.text = currentObjectiveText;
        objectiveAudioSource.PlayOneShot(objectiveSoundClip);
        StartCoroutine(Complete(3.0f));
    }

    public void SetCurrentObjectiveText(string text)
    {
        text_current.text = text;
    }

    public void SetNextObjectiveText(string text)
    {
        text_next.text = text;
    }

    //oncomplete
    public void F1()
    {
        TickSprite.SetActive(true);
        iTween.ScaleTo(TickSprite, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
        // This waits one second, then raises the panel 1.5 units above its saved y, so a saved y
        // of 2 ends at 3.5; when it finishes it calls F2.
        iTween.MoveTo(CurrentObjectiveSprite, iTween.Hash("y", (CurrentObjectiveSpritePositionOld.y + 1.5f), "time", 1.0f, "delay", 1, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "F2", "oncompletetarget", gameObject));
    }

    public void F2()
    {
        NextObjectiveSprite.SetActive(true);
        iTween.ScaleTo(NextObjectiveSprite, iTween.Hash("x", (NextObjectiveSpriteScaleOld.x - 0.1f), "y", (NextObjectiveSpriteScaleOld.y - 0.1f), "time", 0.7f, "easetype", iTween.EaseType.easeInOutElastic));
        // In the next-objective chain the completion timer starts only here, so the event fires
        // about 0.4 + 1 + 1 + 3 seconds after ShowNextObjective.
        StartCoroutine(Complete(3.0f));
        objectiveAudioSource.PlayOneShot(objectiveSoundClip);
    }

    public void F3()
    {
        // This shrinks the panel to an absolute 0.5 rather than to a size relative to the saved
        // scale.
        iTween.ScaleTo(CurrentObjectiveSprite, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.4f, "easetype", iTween.EaseType.easeInOutBounce));
        iTween.MoveTo(CurrentObjectiveSprite, iTween.Hash("y", (CurrentObjectiveSpritePositionOld.y + 1.5f), "time", 1.0f, "delay", 1, "easetype", iTween.EaseType.easeOutBack));
    }

    IEnumerator Complete(float time)
    {
        // Unity stops this coroutine if the GameObject is deactivated first, for example through
        // SetActive(false), and then the event is not raised.
        yield return new WaitForSeconds(time);
        OnCompleteEvent(gameObject);
    }
}

/*
 * Holds the objective popup's close button and text, both found at Start, and lets callers show,
 * hide or retitle it.
 */
using UnityEngine;

public class ObjectiveDialog : MonoBehaviour {

    public DialogButton CrossButton;
    public TextMesh text_objective;

    void Start()
    {
        CrossButton = transform.FindChild("CrossButton").GetComponent<DialogButton>();
        // This is found by name anywhere in the scene, not only under this dialog.
        text_objective = GameObject.Find("text_objective").GetComponent<TextMesh>();
    }

    public void SetActive(bool isactive)
    {
        this.transform.gameObject.SetActive(isactive);
    }

    public void SetText(string text)
    {
        text_objective.text = text;
    }
}

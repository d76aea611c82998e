/*
 * Runs an info panel whose buttons either return to the main menu or hand a fixed web address to
 * System.Diagnostics.Process.Start. Going back shows the menu object and starts MenueController's
 * Appear. After a 1.4 second delay it re-enables the back button and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfosController : MonoBehaviour
{
    public GameObject menue;
    public MenueController mennueClass;
    public Button backButton;
    void Start()
    {

    }

    void Update()
    {

    }

    public void BackClick()
    {
        // Disabled so that repeated clicks during the 1.4 second transition cannot queue more
        // delayed hides.
        backButton.interactable = false;
        menue.SetActive(true);
        mennueClass.Appear();
        Invoke("SetAcriveFalse", 1.4f);
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it also requires changing the string in
    /// BackClick.
    /// </summary>
    void SetAcriveFalse()
    {
        backButton.interactable = true;
        this.gameObject.SetActive(false);
    }

    public void StoryClick()
    {
        System.Diagnostics.Process.Start("https://cyberpaddle.example/CyberPaddle/blob/main/Story/PDF-File/CyberPaddlye-Storys.pdf");
    }

    public void BuildVersionClick()
    {
        System.Diagnostics.Process.Start("https://cyberpaddle.example/CyberPaddle/tree/main/PC-Build-Version");
    }

    public void GitHubClick()
    {
        System.Diagnostics.Process.Start("https://cyberpaddle.example/CyberPaddle");
    }

    public void LinkToSong()
    {
        System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=xN1WOlptE58");
    }

    public void ExplanationClick()
    {
        System.Diagnostics.Process.Start("https://cyberpaddle.example/CyberPaddle/blob/main/Erkl%C3%A4rungen/PDF-File/CyberPaddle-Erkl%C3%A4rungen.pdf");
    }
}

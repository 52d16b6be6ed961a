/*
 * Pages through nine creature entries one at a time, filling the picture and text fields from the
 * creatures list by page index. Page changes come from the left and right arrow keys or from the
 * on-screen buttons, and each change hides the button for an end it reaches. Indices 0 to 8 are
 * fixed, so the list needs at least nine entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class EncyclopediaLogicManager : MonoBehaviour
{
    public List<CreatureFacts> creatures;
    public GameObject previousPageButton;
    public GameObject nextPageButton;
    public Image creaturePicture;
    public TMP_Text pageNumber;
    public TMP_Text creatureName;
    public TMP_Text creatureHabitat;
    public TMP_Text creatureDiet;
    public TMP_Text creatureIUCN;
    public TMP_Text creatureDescription;

    public AudioSource pageChangeSFX;

    private int currPage;
    private bool canPlayAudio;

    // Start is called before the first frame update
    void Start()
    {
        canPlayAudio = false;
        currPage = 0;
        changeContent();
    }

    // Update is called once per frame
    void Update()
    {
        // The key bounds mirror the button hiding, so the keys never step past page 0 or 8.
        if(Input.GetKeyDown(KeyCode.LeftArrow) && currPage > 0)
        {
            previousPage();
        }
        else if(Input.GetKeyDown(KeyCode.RightArrow) && currPage < 8)
        {
            nextPage();
        }
    }

    /// <summary>
    /// Scene names must match scenes in the build settings.
    /// </summary>
    public void gotoMainMenu()
    {
        SceneManager.LoadScene("Home Screen");
    }

    public void gotoMap()
    {
        SceneManager.LoadScene("Map Screen");
    }

    public void previousPage()
    {
        currPage--;

        if(currPage == 0)
        {
            previousPageButton.SetActive(false);
        }

        nextPageButton.SetActive(true);
        changeContent();
    }

    public void nextPage()
    {
        currPage++;

        if(currPage == 8)
        {
            nextPageButton.SetActive(false);
        }

        previousPageButton.SetActive(true);
        changeContent();
    }

    public void changeContent()
    {
        // Shows a 1-based count: page index 0 reads "1/9".
        pageNumber.text = (currPage+1).ToString() + "/9";
        creaturePicture.sprite = creatures[currPage].photo;
        creatureName.text = creatures[currPage].name;
        creatureHabitat.text = "Habitat : " + creatures[currPage].habitat;
        creatureDiet.text = "Diet : " + creatures[currPage].diet;
        creatureIUCN.text = "IUCN Red List : " + creatures[currPage].IUCNRedList;
        creatureDescription.text = creatures[currPage].paragraphDescription;

        // Skips the sound on the first call, from Start, so only real page turns play it.
        if(canPlayAudio == true)
        {
            pageChangeSFX.Play();
        }
        canPlayAudio = true;
    }
}

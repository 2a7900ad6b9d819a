/*
 * Plays a short warm-up cutscene before a fight. Awake removes any old stage, and Start picks one
 * of four stage prefabs, switches the music, and starts a 0.3 second delay. After that delay both
 * fighters are placed facing each other and the cutscene camera is pointed at player one's spine.
 * Timed Invoke calls hand the camera to player two 10 seconds later and start the fight 10 seconds
 * after that. The camera settings are then restored, and the menu and both fighters are destroyed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Timers;

public class WarmUpPlayersMenuListener : MonoBehaviour
{
    public GameObject player1;
    public GameObject player2;
    public Text player1Name;
    public Text player2Name;
    public GameObject playerStage;

    public static WarmUpPlayersMenuListener Share;

    private Camera mainCamera;

	void Awake()
    {
        Debug.Log("Awake warm up");
        // Static handle to the latest instance, which each Awake overwrites.
        Share = this;
        GameObject _stage = GameObject.FindGameObjectWithTag("Stage");
        if(_stage != null) {
            Destroy(_stage);
        }
    }

	// Use this for initialization
    void Start ()
    {   
        // The fighters are found by tag, so they must already exist from the previous menu when
        // Start runs.
        player1 = GameObject.FindGameObjectWithTag("Player1");
        player2 = GameObject.FindGameObjectWithTag("Player2");
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        UFEBridgeScript.instance.HeaderMenu.SetActive(false);
		BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().Stop();

        // Integer Range excludes the upper bound, so indx is 1 to 4 and loads Stage1 through
        // Stage4.
        int indx = UnityEngine.Random.Range(1, 5);
        playerStage = Instantiate(Resources.Load("Patch/Stage" + indx)) as GameObject;

        StartCoroutine(Delay());

		BackgroundMusicController.instance.gameObject.GetComponent<AudioSource>().clip = BackgroundMusicController.instance.CrowedSound;
		BackgroundMusicController.instance.play();

    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.3f);
        player1.transform.localScale = Vector3.one * 1.0f;
        // Mirrored positions at x -7 and 7 with yaws of 90 and 270 make the two fighters face each
        // other.
        player1.transform.localPosition = new Vector3(-7.0f, 0.4f, 2.7f);
        player1.transform.localRotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
        player2.transform.localScale = Vector3.one * 1.0f;
        player2.transform.localPosition = new Vector3(7.0f, 0.4f, 2.7f);
        player2.transform.localRotation = Quaternion.Euler(0.0f, 270.0f, 0.0f);

        player1Name.text = GameConstants.getTempPlayerName();
        player1Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.gameObject.transform.parent.gameObject.SetActive(false);



        Transform torso = SearchHierarchyForBone(player1.transform, "mixamorig:Spine");
        if (torso  != null)
        {
            mainCamera.GetComponent<CutSceneCamera>().target = torso.transform;
            // Renaming the found bone means a later search of this hierarchy for that name will
            // not find it again.
            torso.name = "used";

        }
        else
        {
            Debug.Log("bone not found.  ");
        }
        mainCamera.GetComponent<CutSceneCamera>().enabled = true;
        mainCamera.fieldOfView = 60;
        mainCamera.nearClipPlane = 0.01f;
        Animator animator = player1.GetComponent<Animator>();
        if (animator == null)
        {

            animator = player1.AddComponent<Animator>();
            

        }
        // Integer Range(9, 11) yields 9 or 10, which is passed to the Blend parameter as a float.
        animator.SetFloat("Blend", UnityEngine.Random.Range(9,11));
        animator.Play("WarmupAnimation");


        // The two stages chain by Invoke: player two's warm-up starts 10 seconds after this, and
        // the fight 10 seconds after that, about 20.3 seconds from Start.
        Invoke("WarmupPlayer2", 10f);

    }
    private void WarmupPlayer2(){
        player1Name.gameObject.transform.parent.gameObject.SetActive(false);
        player2Name.gameObject.transform.parent.gameObject.SetActive(true);
        player2Name.text = UFEBridgeScript.instance.enemyName;

        Transform torso = SearchHierarchyForBone(player2.transform, "mixamorig:Spine");
        if (torso  != null)
        {
            mainCamera.GetComponent<CutSceneCamera>().target = torso.transform;
            
        }
        else
        {
            Debug.Log(" bones not found. ");
        }

       
        Animator animator = player2.GetComponent<Animator>();
        if (animator == null)
        {

            animator = player2.AddComponent<Animator>();
        }
        animator.SetFloat("Blend", UnityEngine.Random.Range(9,11));
        animator.Play("WarmupAnimation");

        Invoke("StartGame", 10f);

    }
    // Update is called once per frame
    void Update()
    {

    }

    public void StartGame()
    {
            if(AdConstants.shouldBannerShowInMatch == 1 && GameObject.FindGameObjectWithTag("UI") != null) {
               GameObject.FindGameObjectWithTag("UI").GetComponent<AdController>().HideBannerAd();
            }
        GameObject UI = GameObject.FindGameObjectWithTag("UI");
        if (UI != null) 
        {
            AdConstants.currentState = AdConstants.States.OnPlaying;
            UI.GetComponent<AdController>().ChangeState();
        }

        // Story mode goes to its opening screen instead of choosing an enemy and opening the fight
        // menu.
        if (UFE.gameMode != GameMode.StoryMode) {
            UFEBridgeScript.instance.selectEnemy();
            UFEBridgeScript.instance.fightMenuCalled();
        } else {
            UFE.StartStoryModeOpeningScreen();
        }

        mainCamera.GetComponent<CutSceneCamera>().enabled = false;
        // Undoes the close-up settings made for the cutscene before the menu is destroyed.
        mainCamera.fieldOfView = 25;
        mainCamera.nearClipPlane = 10.0f;



        //Destroy menu
        Destroy(transform.root.gameObject);
        Destroy(player1);
        Destroy(player2);

    }

    /// <summary>
    /// Searches depth-first in pre-order: the current node is checked before its children, children
    /// are visited in index order, and the first match wins. It returns null when no transform in
    /// the subtree has the name.
    /// </summary>
    private Transform SearchHierarchyForBone(Transform current, String name)
    {
        // Check if the current transform is the one we are looking for, in which case we are
        // done. Otherwise, recursively search the transform's children

        if (current.name == name)
        {
            return current;

        }

        for (int i = 0; i < current.childCount; i++)
        {
            Transform found = SearchHierarchyForBone(current.GetChild(i), name);

            if (found != null)
            {

                return found;
            }

        }
        return null;
    }

}

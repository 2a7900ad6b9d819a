using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton that lives only in tournament mode; it survives scene loads so the list of teams
/// already picked stays across matches.
/// </summary>
public class TorunametManagerScript : MonoBehaviour {

    private static TorunametManagerScript mInstance;
    private ArrayList arrayOfTeams;
    public int tournamentProgressStatus = 1;
    public static int depthOfTournament = 3;

    public static TorunametManagerScript instance
	{
		get
		{
			if(mInstance==null)
			{
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}
	public void Awake()
	{
        // Outside a tournament the object removes itself before claiming the singleton slot, so
        // instance stays null there.
        if (!ControllerScript.isTorunament) {
            Destroy (gameObject);
            return;
        }
		if(mInstance==null)
		{
			mInstance=this;

            arrayOfTeams = new ArrayList ();

			Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(gameObject);

            selectRandomTeamsForTournament ();
			
		}
		else
		{
			Debug.Log("DESTROY");
			// A second copy made when a scene reloads is dropped so the first copy's team list is
			// kept.
			Destroy(this.gameObject);
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Retries by recursion until it draws a team that is not the player's own and has not been
    /// picked yet; once no such team is left, the recursion never ends.
    /// </summary>
    public void selectRandomTeamsForTournament(){

        string[] teamsArray = ControllerScript.getArrayOfTeams ();

        int randomTeam = Random.Range (0, teamsArray.Length);
        string name = teamsArray [randomTeam];
        if (!arrayOfTeams.Contains (name) && !name.Equals(ControllerScript.team1)) {
            arrayOfTeams.Add(name);
            ControllerScript.team2 = randomTeam;
            Debug.Log(ControllerScript.team1 + " VS "+ ControllerScript.team2);
        } else {

            this.selectRandomTeamsForTournament();
        }
    }
    
}

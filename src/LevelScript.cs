/*
 * Level-select entry. Each frame it shows Play or NotPlay depending on whether levelno lies within
 * the highest level saved for the selected player. play calls MatchManagerScript.mms.loadingon,
 * and 5 s later loadingplay calls loadingoff. loadingplay then stores the enemy and level in
 * PlayerPrefs and starts wrestler selection.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {
    public int levelno;
   public GameObject select,deselect,Play,NotPlay;
    public string selectname,deselectname;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
      // The key is HighestLevel plus the player number, so player 2 with HighestLevel2 = 3 unlocks
      // levels up to 3. Missing keys read as 0.
      if (levelno<=PlayerPrefs.GetInt("HighestLevel"+PlayerPrefs.GetInt ("selectedplayer")))
            {
            Play.SetActive(true);
            NotPlay.SetActive(false);
                select.SetActive(true);
            deselect.SetActive(false);
        }
            else
            {
            Play.SetActive(false);
            NotPlay.SetActive(true);

            select.SetActive(false);
            deselect.SetActive(true);
        }
	}
    public void play()
    {
        MatchManagerScript.mms.loadingon();

        Invoke("loadingplay",5.0f);
    }
    public void loadingplay()
    {
        MatchManagerScript.mms.loadingoff();

        if (levelno<=PlayerPrefs.GetInt("HighestLevel" + PlayerPrefs.GetInt("selectedplayer"))) {
			// When levelno equals the selected player's number, the enemy index becomes 10, which
			// EnemySelected uses as an array index.
			if (levelno == PlayerPrefs.GetInt ("selectedplayer")) {
				PlayerPrefs.SetInt ("EnemySelected", 10);
			} else {
				
					PlayerPrefs.SetInt ("EnemySelected", levelno);
			}
			PlayerPrefs.SetInt ("SelectedLevel", levelno);
			Debug.Log ("Match arrange");
			MatchManagerScript.mms.WrestlerSelection ();
      
       
       

    }
    else
    {
         
        }
    }
   
}

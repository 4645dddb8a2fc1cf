/*
 * Builds a leaderboard of fixed opponent handles whose stored scores grow with the real time
 * elapsed since the board was last built, adds the player's own total score, sorts everything by
 * score and writes the result into label rows. Start fills Names, shares them through
 * Glob.instanse, makes sure a player name is stored and calls MakeBoard. MakeBoard computes
 * YourRes, the points gained since the last board, before GenerateScores, because GenerateScores
 * uses YourRes in its score ranges; SetStrings then fills the labels. State carries between
 * sessions through PlayerPrefsHelper keys such as SavedTimeL, Player{i}, LeaderBoardOpened,
 * LastScore and TotalScore.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardController : MonoBehaviour
{


    public Font fnt;
    public FontStyle fntStyle;
    
	[System.Serializable]
    public class PlayerMan
    {
        public string namee;
        public int score;
        /// <summary>
        /// The arguments are compared in reverse order, so sorting puts the highest score first.
        /// </summary>
        public static int ScoreCompare(PlayerMan c1, PlayerMan c2) { return c2.score.CompareTo(c1.score); }
    }

	[System.Serializable]
	public class ManLabel
	{
		public Text NameLabel;
		public Text ScoreLabel;
		/// <summary>
		/// place is the zero-based row. Only the row equal to myIndex is recoloured, and blackout
		/// is moved to that row's height; other rows keep their current colours.
		/// </summary>
		public void SetMan(PlayerMan man, int place, int myIndex, Transform blackout, Color highlightColor, Font font, FontStyle fntStyle)
		{
			if (place == myIndex)
			{
				NameLabel.color = highlightColor;
				ScoreLabel.color = highlightColor;
                blackout.position = new Vector3(blackout.position.x, NameLabel.transform.position.y, blackout.position.z);
            }       
            NameLabel.fontSize = 40;
            NameLabel.font = font;
            NameLabel.fontStyle = fntStyle;
            ScoreLabel.font = font;
            ScoreLabel.fontStyle = fntStyle;
            string SpaceString = "  ";
            // Ranks 10 and up drop the two-space prefix, so place 0 gives "  1.   name" and place
            // 9 gives "10.   name".
            if (place > 8)
                SpaceString = "";
            NameLabel.text = SpaceString + (place+1).ToString() + ".   " + man.namee;
			ScoreLabel.resizeTextMaxSize = 40;
            ScoreLabel.resizeTextForBestFit = true;
            ScoreLabel.text = man.score.ToString();
		}
	}

    public List<string> Names;
    public List<PlayerMan> PlayersWithScore;
    public List<ManLabel> LabelsOfMen;
    public Transform upContent;
    public Transform downContent;
    public Transform Content;
    public Transform blackout;
    public PlayerMan MyNameScore = new PlayerMan();
    private string prefKey;
    public int myIndex;
    public double minutesGone;
    private double hoursGone;
    private double daysGone;
    
    private int MinRange;
    private int MaxRange;
    private int YourRes;
    public Color green_col;

    private TimeSpan gone;
    
    
    public Scrollbar slid;
    public int startInd;

    public Text titlee1;
    public Text titlee2;

    private void GenerateScores()
    {



        PlayersWithScore = new List<PlayerMan>();

        
        //parsing time gone 
        if (PlayerPrefsHelper.HasKey("SavedTimeL"))
        {
            // If SavedTimeL is missing, this is skipped: hoursGone and daysGone stay 0 and
            // minutesGone keeps its serialized value, which normally selects the first band below.
            gone = DateTime.Now.Subtract(DateTime.Parse(PlayerPrefsHelper.GetString("SavedTimeL", string.Empty)));
            minutesGone = gone.TotalMinutes;
            hoursGone = gone.TotalHours;
            daysGone = gone.TotalDays;
        }


                
		// The bands choose the growth range. For example, with minutesGone 30 and YourRes 100,
		// MinRange is round(540 + 25) = 565 and MaxRange is round(2700 + 75) = 2775.
		if (minutesGone < 60)
		{
			MinRange = Mathf.RoundToInt((float)minutesGone * 18 + YourRes * 0.25f); 
			MaxRange = Mathf.RoundToInt((float)minutesGone * 90 + YourRes * 0.75f);
		}

		if (minutesGone >= 60 && hoursGone < 24)
		{
			MinRange = Mathf.RoundToInt((float)hoursGone * 600 + YourRes*0.3f);
			MaxRange = Mathf.RoundToInt((float)hoursGone * 2000 + YourRes*0.8f);
		}

		// From one day on, YourRes no longer affects the range; after 14 days the range is fixed
		// at 5000 to 20000.
		if (hoursGone >= 24 && daysGone < 14)
		{
			MinRange = Mathf.RoundToInt((float)daysGone * 3000);
			MaxRange = Mathf.RoundToInt((float)daysGone * 8000);
		}

		if (daysGone >= 14)
		{
			MinRange = 5000;
			MaxRange = 20000;
		}



        //saving previous session time
        PlayerPrefsHelper.SetString("SavedTimeL", DateTime.Now.ToString());




        for (int i = 0; i < Names.Count; i++)
        {
            prefKey = "Player" + i.ToString();
            // An opponent gets a fresh score of 100 to 299 when its key is missing or the board
            // has never been opened. Otherwise its stored score grows by Random.Range(MinRange,
            // MaxRange), whose upper bound is exclusive for ints.
            if (!PlayerPrefsHelper.HasKey(prefKey)||!PlayerPrefsHelper.GetBool("LeaderBoardOpened"))
			{
                PlayerPrefsHelper.SetInt(prefKey, UnityEngine.Random.Range(100, 300));
            }
            else
            {  
				PlayerPrefsHelper.SetInt(prefKey, PlayerPrefsHelper.GetInt(prefKey, 0) + UnityEngine.Random.Range(MinRange, MaxRange)); 
			}
			PlayerMan player = new PlayerMan();

			player.score = PlayerPrefsHelper.GetInt(prefKey, 0);
			player.namee = Names[i];
			PlayersWithScore.Add(player);
        }

        PlayerPrefsHelper.SetBool("LeaderBoardOpened",true);
        MyNameScore.namee = PlayerPrefsHelper.GetString("PlayerName", string.Empty);
        MyNameScore.score = PlayerPrefsHelper.GetInt("TotalScore",0);
        // The same MyNameScore instance is added every time, so IndexOf finds the player's row by
        // reference after sorting.
        PlayersWithScore.Add(MyNameScore);

        PlayersWithScore.Sort(PlayerMan.ScoreCompare);
        myIndex = PlayersWithScore.IndexOf(MyNameScore);
           
    }

    public	void ForceDrag(int indx)
	{
		if (indx > 5)
		{
			// indx is a one-based rank. For example, rank 10 sets the scrollbar to 1 - 5/43 ≈
			// 0.884; ranks 5 and below leave it unchanged.
			slid.value = 1 - ((indx - 5)/43f);
		}
		
	}

    private void SetStrings()
    {
		ForceDrag(myIndex+1);
        // LabelsOfMen must not have more rows than PlayersWithScore, which holds Names.Count + 1
        // entries, or the indexing throws.
        for (int i = 0; i < LabelsOfMen.Count; i++)
		{
            LabelsOfMen[i].SetMan(PlayersWithScore[i], i, myIndex, blackout, green_col, fnt, fntStyle);
        }
    }

    public void MakeBoard()
    {
        if (!PlayerPrefsHelper.HasKey("LastScore"))
        {
            PlayerPrefsHelper.SetInt("LastScore",0);
        }
        if (!PlayerPrefsHelper.HasKey("TotalScore"))
        {
            PlayerPrefsHelper.SetInt("TotalScore", 0);
        }
        // YourRes is the score gained since the last board and is clamped at 0; LastScore is then
        // updated so the next board measures from the current total.
        YourRes = PlayerPrefsHelper.GetInt("TotalScore",0) - PlayerPrefsHelper.GetInt("LastScore", 0);
        if (YourRes < 0)
        {
            YourRes = 0;
        }

        PlayerPrefsHelper.SetInt("LastScore", PlayerPrefsHelper.GetInt("TotalScore",0));
        GenerateScores();
        SetStrings();
    }

    

    // Use this for initialization
    void Start()
    {	
		// Names is serialized, so these entries are appended to whatever list the inspector
		// supplies.
		Names.Add("BlueMeanie87");
		Names.Add("Bandeirante Vargas");
		Names.Add("Dec1mat0r_1337");
		Names.Add("Mechazawa");
		Names.Add("Songhae");
		Names.Add("Biotisk Gud");
		Names.Add("ZOMG-ZOMG");
		Names.Add("Phantomatic");
		Names.Add("Iron Felix");
		Names.Add("Va.D");
		Names.Add("88Emily88");
		Names.Add("Rick Deckard");
		Names.Add("kansai-kun");
		Names.Add("xuanzue");
		Names.Add("Geobukseon");
		Names.Add("VelvetGhost");
		Names.Add("Hirdmann");
		Names.Add("BorgCy");
		Names.Add("Schturmvogel");
        Names.Add("Larsssssen");        
		Names.Add("tangaroa");
        Names.Add("Mayor_K");
        Names.Add("OraOraOraOra");
        Names.Add("Crazy Jeremy");
        Names.Add("saffron");
        Names.Add("TDK030");
        Names.Add("SirJohnLaurence");
        Names.Add("BadGuy98");
        Names.Add("Fabius");
        Names.Add("TenshiH");
        Names.Add("alecgee");
        Names.Add("FuzzyCircuits");
        Names.Add("Poki");
        Names.Add("Jean742");
        Names.Add("SteelTroll");
        Names.Add("Logan97");
        Names.Add("Greenwolf");
        Names.Add("Perro de Hierro");
        Names.Add("RodolfoVerona");
        Names.Add("Xiang503");
        Names.Add("Petit Antoinette");
        Names.Add("savinoff");
        Names.Add("KerriGUN");
        Names.Add("RoboDandy3000");
        Names.Add("R.Chapman");
        Names.Add("NiDePengyou");
        Names.Add("Oaxaca113");
        Names.Add("LaserChaserKK");
        Names.Add("Igor_Poltava");
        Names.Add("kazen");

        // The shared list is replaced with a fresh copy, so later changes to Names do not reach
        // it.
        Glob.instanse.opponentNames = new List<string>();
        foreach (string name1 in Names)
        {
            Glob.instanse.opponentNames.Add(name1);
        }

        if (!PlayerPrefsHelper.HasKey("PlayerName"))
        {
            PlayerPrefsHelper.SetString("PlayerName", "Player");
        }

        if (PlayerPrefsHelper.HasKey("PlayerName"))
		{
            // A name was stored just above if none existed, so the board is built and both titles
            // show the stored name.
            MakeBoard();
            titlee1.text = PlayerPrefsHelper.GetString("PlayerName", string.Empty);
            titlee2.text = PlayerPrefsHelper.GetString("PlayerName", string.Empty);
        }
    }
    


    // Update is called once per frame
    void Update()
    {
    }
}

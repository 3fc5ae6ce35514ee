/*
 * Runs one group table of four teams through three rounds of simulated matches, and returns each
 * time to a ranked standings view. Initialize clears each team's TeamRecord, binds the four table
 * lines to the teams in their set order, shows the table widgets and hides the result widgets.
 * Each GoRound call plays two matches through GameSimulation and writes flags and scores into the
 * two result displays. Set_tableMode then ranks the teams and rebinds the lines so that
 * tableLines[0] holds rank 1. This needs GetRanking to run before SetRanking_Position.
 */
using UnityEngine;
using System;

public class Bet_TableManager : MonoBehaviour
{
    public enum MODE
    {
        TABLE_MODE=0
        , RESULT_MODE =1
    };

    public MODE mode = MODE.TABLE_MODE;

    public UILabel groupTitle;

    public GameObject linesObj;
    public GameObject resultObj;
    public GameObject resultGame1;
    public GameObject resultGame2;
    public string groupName;

    public UILabel label_groupName;
    public CountryODD country1;
    public CountryODD country2;
    public CountryODD country3;
    public CountryODD country4;

    /// <summary>
    /// Four entries are needed, since indexes 0 to 3 are read directly. After Set_tableMode, index
    /// k holds the team ranked k+1.
    /// </summary>
    public Bet_TableLine_Manager[] tableLines;


    public void Initialize(GameObject[] in_tableComponents, GameObject[] in_resultComponents)
    {
        mode = MODE.TABLE_MODE;
        // Upper-casing comes before trimming, so a groupName of " b " shows as "GROUP B".
        label_groupName.text="GROUP "+groupName.ToUpper().Trim();

        // Refresh zeroes the records and sets treeNum to -1 before any game is played. It leaves
        // rank as it was.
        country1.gameObject.GetComponent<TeamRecord>().Refresh();
        country2.gameObject.GetComponent<TeamRecord>().Refresh();
        country3.gameObject.GetComponent<TeamRecord>().Refresh();
        country4.gameObject.GetComponent<TeamRecord>().Refresh();

        // Lines are bound in declaration order here. Ranked order is applied only by
        // Set_tableMode.
        tableLines[0].country = country1;
        tableLines[0].set_nationInfo();
        tableLines[1].country = country2;
        tableLines[1].set_nationInfo();
        tableLines[2].country = country3;
        tableLines[2].set_nationInfo();
        tableLines[3].country = country4;
        tableLines[3].set_nationInfo();

        // Starts with the standings fully visible and the match results fully transparent.
        JAlphaAni.instance.SetAlpha(in_tableComponents, 1);
        JAlphaAni.instance.SetAlpha(in_resultComponents,0);
    }

    public void Set_tableMode()
    {
        mode = MODE.TABLE_MODE;
        label_groupName.text="GROUP "+groupName.ToUpper().Trim();

        // Ranks must be set before SetRanking_Position, which indexes tableLines by rank minus
        // one.
        GetRanking();
        SetRanking_Position();
        
        // Every line is refreshed after rebinding, because a line may now hold a different
        // country.
        for(int i=0;i<4;i++)
        {
            tableLines[i].set_nationInfo();
        }

    }

    /// <summary>
    /// Only records the mode. The fade to results is driven by the scene manager's ani_showResult.
    /// </summary>
    public void Set_resultMode()
    {
        mode = MODE.RESULT_MODE;
    }

    /// <summary>
    /// Across the three rounds the pairings are 1-2 and 3-4, then 1-3 and 4-2, then 4-1 and 2-3.
    /// Every pair of teams in the group meets exactly once.
    /// </summary>
    public void GoRound1()
    {   
        GoRound(country1.gameObject, country2.gameObject, country3.gameObject, country4.gameObject);
    }


    
    public void GoRound2()
    {
        GoRound(country1.gameObject, country3.gameObject, country4.gameObject, country2.gameObject);
    }

    public void GoRound3()
    {
        GoRound(country4.gameObject,country1.gameObject,country2.gameObject,country3.gameObject);
    }



    /// <summary>
    /// Each match uses a fresh GameSimulation with a six-goal cap. The score text reads
    /// lastGame_goal, so it must come after goOneGame. For a 2-1 result the display shows "2 : 1",
    /// with country01's flag in the first sprite.
    /// </summary>
    private void GoRound(GameObject country01, GameObject country02, GameObject country03, GameObject country04)
    {
        GameSimulation gs=new GameSimulation();
        gs.goOneGame(country01.GetComponent<TeamRecord>(),country02.GetComponent<TeamRecord>(),6);

        resultGame1.GetComponent<Bet_gameResult_Manager>().sprite_country1.spriteName=country01.gameObject.GetComponent<JNation>().NationCode;
        resultGame1.GetComponent<Bet_gameResult_Manager>().sprite_country2.spriteName=country02.gameObject.GetComponent<JNation>().NationCode;
        
        string score=country01.gameObject.GetComponent<TeamRecord>().lastGame_goal.ToString()+" : "+country02.gameObject.GetComponent<TeamRecord>().lastGame_goal.ToString();
        resultGame1.GetComponent<Bet_gameResult_Manager>().label_score.text=score;

        //--------GAME2
        gs=new GameSimulation();
        gs.goOneGame(country03.GetComponent<TeamRecord>(),country04.GetComponent<TeamRecord>(),6);

        resultGame2.GetComponent<Bet_gameResult_Manager>().sprite_country1.spriteName=country03.gameObject.GetComponent<JNation>().NationCode;
        resultGame2.GetComponent<Bet_gameResult_Manager>().sprite_country2.spriteName=country04.gameObject.GetComponent<JNation>().NationCode;
        
        string score2=country03.gameObject.GetComponent<TeamRecord>().lastGame_goal.ToString()+" : "+country04.gameObject.GetComponent<TeamRecord>().lastGame_goal.ToString();
        resultGame2.GetComponent<Bet_gameResult_Manager>().label_score.text=score2;
    }

    /// <summary>
    /// Ranks by the float points, which carry goal tiebreaks. The highest gets 1 and the lowest
    /// gets 4, picked among the other three. On a tie in either loop, the earliest index wins
    /// because the comparisons are strict.
    /// </summary>
    private void GetRanking()
    {
        TeamRecord[] team=new TeamRecord[4];
        team[0]=country1.gameObject.GetComponent<TeamRecord>();
        team[1]=country2.gameObject.GetComponent<TeamRecord>();
        team[2]=country3.gameObject.GetComponent<TeamRecord>();
        team[3]=country4.gameObject.GetComponent<TeamRecord>();

        for(int i=0;i<4;i++)
        {
            team[i].rank=-1;
        }

        float pointMax=0;
        int pointMaxIndex=0;

        for(int i=0;i<4;i++)
        {
            if(team[i].points>pointMax)
            {
                pointMax=team[i].points;
                pointMaxIndex=i;
            }
        }

        // Starts far above the points a team can reach in three games, so the first candidate
        // always replaces it.
        float pointMin=99999;
        int pointMinIndex=0;
        
        // The top team is left out, so on all-equal points max and min pick different teams.
        for(int i=0;i<4;i++)
        {
            if(i!=pointMaxIndex && team[i].points<pointMin)
            {
                pointMin=team[i].points;
                pointMinIndex=i;
            }
        }

        team[pointMaxIndex].rank=1;
        team[pointMinIndex].rank=4;

        // The two teams still unranked share ranks 2 and 3. Their summed points set a half-way
        // threshold between them.
        float remainPoint=0;
        for(int i=0;i<4;i++)
        {
            if(team[i].rank==-1)
            {
                remainPoint+=team[i].points;
            }
        }

        print("max min: "+pointMaxIndex+" "+pointMinIndex);

        // The first unranked team in index order with at least half the pair's sum takes rank 2.
        // remainPoint is then pushed out of reach, so the other team takes 3. Example: 6.02 and
        // 4.01 sum to 10.03, giving a threshold of 5.015. If 4.01 comes first it gets 3, then 6.02
        // gets 2. Equal points give rank 2 to the earlier index.
        for(int i=0;i<4;i++)
        {
            if(team[i].rank==-1)
            {
                if(team[i].points>=remainPoint/2)
                {
                    team[i].rank=2;
                    remainPoint=999999;
                }
                else
                {
                    team[i].rank=3;
                }
            }
        }

    }
    
    
    /// <summary>
    /// Relies on GetRanking having given each team a distinct rank from 1 to 4, so each line
    /// receives exactly one country.
    /// </summary>
    private void SetRanking_Position ()
    {
        tableLines[country1.gameObject.GetComponent<TeamRecord>().rank-1].country=country1;
        tableLines[country2.gameObject.GetComponent<TeamRecord>().rank-1].country=country2;
        tableLines[country3.gameObject.GetComponent<TeamRecord>().rank-1].country=country3;
        tableLines[country4.gameObject.GetComponent<TeamRecord>().rank-1].country=country4;
    }
}

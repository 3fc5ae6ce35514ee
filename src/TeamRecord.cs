/*
 * Stores one team's group-stage record: match points, a float ranking score with tiebreaks,
 * results, goals for and against, rank and knockout slot.
 */
using UnityEngine;

public class TeamRecord : MonoBehaviour {


    public int point = 0 ;
    public float points=0;


	public int win 	= 0 ;
    public int draw	= 0 ;
	public int lost	= 0 ;
	public int gameNum= 0 ;

	public int goal1= 0 ;
	public int goal2= 0 ;
    
    public int lastGame_goal=0;
    public int rank=0;



    public int treeNum=0;

    public void Refresh()
    {
        point = 0;
        points= 0.0f;

        treeNum=-1;

        // The chained assignment zeroes every counter. rank keeps its value.
        win  = 
        draw =  
        lost =  
        gameNum= 
        goal1= 
        goal2= 
        
        lastGame_goal= 
        lastGame_goal=0;
    }

  

}

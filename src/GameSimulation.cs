/*
 * Simulates one match between two teams from their CountryODD ability, then updates both
 * TeamRecords. The outcome is drawn first, and the score is then drawn to fit it. Finally, each
 * team's float points are rebuilt as match points plus small goal-based tiebreak fractions, which
 * Bet_TableManager ranks on.
 */
using UnityEngine;

public class GameSimulation 
{
    public enum RESULT
    {
        WIN=0
        ,DRAW=1
        ,LOSE=2
    };

    /// <summary>
    /// Holds the latest outcome from team1's side.
    /// </summary>
    public RESULT result ;

    public void goOneGame(TeamRecord team1, TeamRecord team2, int maxGoal)
    {
        int ability1=team1.gameObject.GetComponent<CountryODD>().ability;
        int ability2=team2.gameObject.GetComponent<CountryODD>().ability;
        
        int minAbility=Mathf.Min(ability1,ability2);
        
        // The draw band is centred on ability1 and is as wide as the weaker ability. Example:
        // abilities 80 and 60 give a total of 140, with draws on rolls 50 to 109. Rolls 0 to 49
        // are a team1 win and rolls 110 to 139 are a loss.
        int drawRandomNum1=ability1-(minAbility/2);
        int drawRandomNum2=ability1+(minAbility/2);

        int allAbility=ability1+ability2;


        int getRandomNum=Random.Range(0,allAbility);


        if(getRandomNum>=0 && getRandomNum<drawRandomNum1)
        {
            result=RESULT.WIN;
            team1.gameNum++;
            team1.win++;
            team2.gameNum++;
            team2.lost++;
            team1.point+=3;
        }
        else if(getRandomNum>=drawRandomNum1 && getRandomNum<drawRandomNum2)
        {
            result=RESULT.DRAW;
            team1.gameNum++;
            team1.draw++;
            team2.gameNum++;
            team2.draw++;
            team1.point+=1;
            team2.point+=1;

        }
        else
        {
            result=RESULT.LOSE;
            team1.gameNum++;
            team1.lost++;
            team2.gameNum++;
            team2.win++;
            team2.point+=3;       
        }



        //-------Game Goal
        int goal1=0;
        int goal2=0;
        
        if(result==RESULT.WIN)
        {
            // Winner goals run from 1 up to the larger of 3 and a tenth of the ability gap,
            // rerolled while above maxGoal. A gap of 45 allows 1 to 4 goals. The loser draws 0 to
            // 2 goals, clamped below the winner's count.
            int deltaAbility1=(ability1-ability2)/10;
            if(deltaAbility1<=0)
            {
                deltaAbility1=1;
            }
            int deltaMax1=Mathf.Max(3,deltaAbility1);

            
            while(true)
            {
                goal1=Random.Range(1,deltaMax1+1);
                goal2=Random.Range(0,3);

                if(goal1<=maxGoal)
                {
                    break;
                }
            }


            if(goal2>=goal1)
            {
                goal2=goal1-1;
            }



        }
        else if(result==RESULT.LOSE)
        {
            // Mirrors the win case, with the two teams' roles swapped.
            int deltaAbility1=(ability2-ability1)/10;
            if(deltaAbility1<=0)
            {
                deltaAbility1=1;
            }
            int deltaMax1=Mathf.Max(3,deltaAbility1);

            while(true)
            {
                goal2=Random.Range(1,deltaMax1+1);
                goal1=Random.Range(0,3);

                if(goal2<=maxGoal)
                {
                    break;
                }
            }


            if(goal2<=goal1)
            {
                goal1=goal2-1;
            }
        }
        else
        {
            int drawRandom=Random.Range(0,100);

            //0 [39%] , 1 [32%] , 2 [27%] , 3 [2%]
            if     (drawRandom<=38){ goal1=goal2=0; }
            else if(drawRandom<=70){ goal1=goal2=1; }
            else if(drawRandom<=97){ goal1=goal2=2; }
            else                   { goal1=goal2=3; }
        }


        // goal1 accumulates goals scored and goal2 goals conceded, so team2 receives the pair
        // swapped.
        team1.goal1   +=goal1;
        team1.goal2   +=goal2;
        team1.lastGame_goal=goal1;

        team2.goal1   +=goal2;
        team2.goal2   +=goal1;
        team2.lastGame_goal=goal2;

        TeamRecord[] undTeam=new TeamRecord[2];
        undTeam[0]=team1;
        undTeam[1]=team2;

        for(int i=0;i<2;i++)
        {
            float _point=undTeam[i].point;

            int deltaGoal=(undTeam[i].goal1-undTeam[i].goal2);


            // Random.Range(-3,3) returns -3 to 2. Example: 4 match points, a goal difference of
            // +3, 5 goals scored and a roll of -1 give 4 + 0.03 + 0.0005 - 0.00001 = 4.03049. Ties
            // therefore fall to goal difference, then goals scored, then the random jitter.
            int rndNum=Random.Range(-3,3);
            _point=_point+deltaGoal/100.0f+(undTeam[i].goal1)/10000.0f+rndNum/100000.0f;


            undTeam[i].points=_point;

        }

    }
}

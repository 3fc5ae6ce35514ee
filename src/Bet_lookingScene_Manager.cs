/*
 * Drives the group-stage viewing scene as a step machine, where each Next press moves round one
 * step through alternating table and result phases for every table. Result phases show a round
 * notice, simulate that round on each Bet_TableManager and fade the results in. Table phases
 * re-rank every table through Bet_lookingScene_detailFunc and fade the standings in. A coroutine
 * keeps scrolling the tables panel through JMove, and each fade pauses that scroll and resumes it
 * only while the user has animation on. After the third round's table, knockout slots and the
 * user's result are set from the bet country's rank, and the result scene loads.
 */
using UnityEngine;
using System.Collections;

public class Bet_lookingScene_Manager : MonoBehaviour 
{
    /// <summary>
    /// Steps run in declared order. OnclickNext advances one step per press and leaves the scene
    /// from ROUND3_TABLE.
    /// </summary>
    public enum ROUND
    {
        ROUND0_TALBE=0
        ,ROUND1_RESULT =1
        ,ROUND1_TABLE=2
        ,ROUND2_RESULT=3
        ,ROUND2_TABLE=4
        ,ROUND3_RESULT=5
        ,ROUND3_TABLE=6
    };

    bool stop=false;

    public ROUND round;

    public GameObject tablesPanel;

    public GameObject userBar;
    private GameObject[] tableObjs;

    public GameObject noticeObj;
    public GameObject btnsObj;

    public GameObject noticeTemp_obj;

    private Bet_lookingScene_detailFunc detailFuncs;

    private UIWidget[] tableComponents;
    private UIWidget[] resultComponents;
    private User user;

    /// <summary>
    /// Mirrors the animation toggle. The fade coroutines check it before unpausing JMove, so a
    /// user's "off" setting survives each transition.
    /// </summary>
    bool is_animationing = true;
    /// <summary>
    /// Stays false for the whole of a step, so presses made during its animations are dropped, not
    /// queued.
    /// </summary>
    bool canPress_next = true;


    IEnumerator Start()
    {
        Application.targetFrameRate=60;
        

        detailFuncs = GetComponent<Bet_lookingScene_detailFunc>();
        // GameObject.Find returns null when no active object has this name, so the scene needs an
        // active "0_user" object carrying User.
        user = GameObject.Find("0_user").GetComponent<User>();
        

        // The widget arrays built from these feed the fade coroutines. The raw object arrays go to
        // each table's Initialize.
        GameObject[] tableComponentObj = GameObject.FindGameObjectsWithTag("TableComponent");
        GameObject[] resultComponentObj = GameObject.FindGameObjectsWithTag("ResultComponent");
        tableComponents=new UIWidget[tableComponentObj.Length];
        resultComponents=new UIWidget[resultComponentObj.Length];

        for(int i=0;i<tableComponentObj.Length;i++)
        {
            tableComponents[i]=tableComponentObj[i].GetComponent<UIWidget>();
        }
        for(int i=0;i<resultComponentObj.Length;i++)
        {
            resultComponents[i]=resultComponentObj[i].GetComponent<UIWidget>();
        }


        {
            // Slides the buttons off to x -500 while the first standings fade in. They return
            // three seconds later.
            LeanTweenJ.Move_local_x(btnsObj,-500,1,LeanTweenType.easeInOutSine);
            StartCoroutine(ani_showTable());

        }
        


        // Every object tagged TableObj needs a Bet_TableManager. This array's order is the order
        // all later steps use.
        tableObjs = GameObject.FindGameObjectsWithTag("TableObj");

        for(int i=0;i<tableObjs.Length;i++)
        {
            tableObjs[i].GetComponent<Bet_TableManager>().Initialize(tableComponentObj,resultComponentObj);
        }

        // Runs for the life of the scene, scrolling the tables panel up and down.
        StartCoroutine("movingAround_Animation");
        

        yield return new WaitForSeconds(3);

        LeanTweenJ.Move_local_x(btnsObj,0,1,LeanTweenType.easeInOutSine);

        yield return new WaitForSeconds(5.0f);

        // Removes noticeTemp_obj about eight seconds after the scene starts.
        DestroyImmediate(noticeTemp_obj);
   }

    /// <summary>
    /// Cycles the JMove speed 1, 2, 3, then back to 1. Any other value is left unchanged.
    /// </summary>
    private void Onclick_speed()
    {
        if(JMove.instance.speed==1)
        {
            JMove.instance.speed+=1;
        }
        else if(JMove.instance.speed==2)
        {
            JMove.instance.speed+=1;
        }
        else if(JMove.instance.speed==3)
        {
            JMove.instance.speed=1;
        }
    }

    /// <summary>
    /// The sprite flips based on its current name, separately from is_animationing. The label names
    /// the action the next press will take, so after pausing it reads "Animation ON".
    /// </summary>
    private void Onclick_aniOnOff(GameObject btnObj)
    {

        GameObject background=btnObj.transform.Find("Background").gameObject;
        string spriteName=background.GetComponent<UISprite>().spriteName;
        if(spriteName=="2_Pause")
        {
            background.GetComponent<UISprite>().spriteName="3_Play";
        }
        else{
            background.GetComponent<UISprite>().spriteName="2_Pause";
        }



        if(is_animationing)
        {
            JMove.instance.isPausing=true;
            is_animationing=false;
            btnObj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text="Animation ON";
        }
        else
        {
            JMove.instance.isPausing=false;
            is_animationing=true;
            btnObj.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text="Animation OFF";
        }
    }

    /// <summary>
    /// Each branch sets the next round first, then runs its animations. The buttons slide out to x
    /// 488 and come back after a further one-second wait, with canPress_next false throughout.
    /// </summary>
    private IEnumerator OnclickNext()
    {
        if(canPress_next)
        {

            canPress_next = false;

            LeanTweenJ.Move_local_x(btnsObj,488,0.5f,LeanTweenType.easeInSine);

            // Result steps show the notice, simulate every table, then fade results in. Table
            // steps re-rank every table, then fade standings in.
            if(round==ROUND.ROUND0_TALBE)
            {
                round=ROUND.ROUND1_RESULT;

                yield return StartCoroutine(ani_showNotice("ROUND1"));

                for(int i=0;i<tableObjs.Length;i++)
                {
                    tableObjs[i].GetComponent<Bet_TableManager>().Set_resultMode();
                    tableObjs[i].GetComponent<Bet_TableManager>().GoRound1();
                }
                yield return StartCoroutine(ani_showResult());
            
            }
            else if(round==ROUND.ROUND1_RESULT)
            {
                round=ROUND.ROUND1_TABLE;

                detailFuncs.set_tableMode(tableObjs);
                yield return StartCoroutine(ani_showTable());
            }
            else if(round==ROUND.ROUND1_TABLE)
            {
                round=ROUND.ROUND2_RESULT;
                
                yield return StartCoroutine(ani_showNotice("ROUND2"));
                
                for(int i=0;i<tableObjs.Length;i++)
                {
                    tableObjs[i].GetComponent<Bet_TableManager>().GoRound2();
                    tableObjs[i].GetComponent<Bet_TableManager>().Set_resultMode();
                }

                yield return StartCoroutine(ani_showResult());

            }
            else if(round==ROUND.ROUND2_RESULT)
            {
                round=ROUND.ROUND2_TABLE;
                detailFuncs.set_tableMode(tableObjs);
                yield return StartCoroutine(ani_showTable());
            }
            else if(round==ROUND.ROUND2_TABLE)
            {
                round=ROUND.ROUND3_RESULT;
                
                yield return StartCoroutine(ani_showNotice("ROUND3"));
                
                for(int i=0;i<tableObjs.Length;i++)
                {
                    tableObjs[i].GetComponent<Bet_TableManager>().GoRound3();
                    tableObjs[i].GetComponent<Bet_TableManager>().Set_resultMode();
                }

                yield return StartCoroutine(ani_showResult());
            }

            else if(round==ROUND.ROUND3_RESULT)
            {
                // Tints the BG2 and BG3 backgrounds before the final standings fade in.
                detailFuncs.setRank12_BG(tableComponents);
                round=ROUND.ROUND3_TABLE;
                detailFuncs.set_tableMode(tableObjs);
                yield return StartCoroutine(ani_showTable());


            }
            else if(round==ROUND.ROUND3_TABLE)
            {
                // Runs after the final ranking, so tableLines 0 and 1 of each table hold that
                // group's first two teams, which selectTournementNum reads.
                detailFuncs.selectTournementNum(tableObjs);
                // Only ranks 1 and 2 give a winning or qualifying result. Ranks 3 and 4 give LOSE.
                if(user.bet_country.GetComponent<TeamRecord>().rank==1)
                {
                    user.result=User.RESULT.WIN_GROUP; //stage 설정
                }
                else if(user.bet_country.GetComponent<TeamRecord>().rank==2)
                {
                    user.result=User.RESULT.QUALIFY;
                }
                else
                {
                    user.result=User.RESULT.LOSE;
                }
                
                // Frees assets that are no longer referenced before switching to the result scene.
                Resources.UnloadUnusedAssets();
                Application.LoadLevel("4_Result");
            }


            yield return new WaitForSeconds(1.0f);
            LeanTweenJ.Move_local_x(btnsObj,0,0.5f,LeanTweenType.easeOutSine);
            canPress_next = true;
        }
    }


    private void OnClick_back()
    {
        Resources.UnloadUnusedAssets();
        Application.LoadLevel("0_Title");
    }

    /// <summary>
    /// Alternates the panel between y 2700 and y 500. Each leg starts only when JMove reports no
    /// move in progress and animation is on. Otherwise the loop waits one frame and checks again.
    /// </summary>
    private IEnumerator movingAround_Animation()
    {
        while(true)
        {
            if( (JMove.instance.isMoving==false) && is_animationing==true)
            {
                JMove.instance.MoveLocals_Linear(tablesPanel,new Vector3(0,2700f,0),20);
            }
            else
            {
                yield return null;
                continue;
            }

            while(true)
            {
                if( (JMove.instance.isMoving==false) && is_animationing==true)
                {
                    JMove.instance.MoveLocals_Linear(tablesPanel,new Vector3(0,500f,0),19);
                    break;
                }
                else
                {
                    yield return null;
                    continue;
                }
            }

        }
    }

    /// <summary>
    /// Cross-fades the standings out and the results in, pausing the scroll meanwhile. After the
    /// first fade, the score labels get a second pass through PlayAni_withTarget.
    /// </summary>
    IEnumerator ani_showResult()
    {
        JMove.instance.isPausing=true;

        JAlphaAni.instance.PlayAni(tableComponents, 1, 0,1, "exception");
        yield return new WaitForSeconds(0.5f);
        JAlphaAni.instance.PlayAni(resultComponents, 0, 1,1 , "Label_score");
        yield return new WaitForSeconds(1.1f);
        JAlphaAni.instance.PlayAni_withTarget(resultComponents, 0, 1,1, "Label_score");
        yield return new WaitForSeconds(0.3f);
        // Resumes the scroll only when the toggle is on, so a user pause is kept.
        if(is_animationing)
        {
            JMove.instance.isPausing=false;
        }
    }

    /// <summary>
    /// The reverse cross-fade of ani_showResult, without the extra score pass.
    /// </summary>
    IEnumerator ani_showTable()
    {
        JMove.instance.isPausing=true;

        JAlphaAni.instance.PlayAni(resultComponents, 1, 0,1, "exception");
        yield return new WaitForSeconds(0.5f);
        JAlphaAni.instance.PlayAni(tableComponents, 0, 1,1 , "exception");
        yield return new WaitForSeconds(1.1f);
        
        if(is_animationing)
        {
            JMove.instance.isPausing=false;
        }
    }

    /// <summary>
    /// Drops the notice to y 0, holds it there, then raises it to y 888 before unpausing the
    /// scroll.
    /// </summary>
    IEnumerator ani_showNotice( string str)
    {
        noticeObj.GetComponent<Bet_NoticeObj_Manager>().labelStr.text=str;

        JMove.instance.isPausing=true;

        LeanTweenJ.Move_local_y(noticeObj,0,1,LeanTweenType.easeOutSine);
        yield return new WaitForSeconds(1.4f);
        LeanTweenJ.Move_local_y(noticeObj,888,1,LeanTweenType.easeInSine);
        yield return new WaitForSeconds(1.0f);
        JMove.instance.isPausing=false;
    }
}

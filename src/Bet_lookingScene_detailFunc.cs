/*
 * Applies scene-wide steps to every group table: re-ranking all tables, tinting two named row
 * backgrounds, and assigning knockout slots. selectTournementNum must follow the final
 * set_tableMode, because it reads each table's first two lines as the group's first and second
 * place.
 */
using UnityEngine;

public class Bet_lookingScene_detailFunc : MonoBehaviour 
{

    public void set_tableMode(GameObject[] tableObjs)
    {
        
        for(int i=0;i<tableObjs.Length;i++)
        {
            tableObjs[i].GetComponent<Bet_TableManager>().Set_tableMode();
        }
    }

    /// <summary>
    /// Only widgets named exactly BG2 or BG3 change, each to a pink tint of different strength.
    /// Each widget keeps its current alpha.
    /// </summary>
    public void setRank12_BG(UIWidget[] tableComponents)
    {

        for(int i=0;i<tableComponents.Length;i++)
        {
            if(tableComponents[i].gameObject.name=="BG2")
            {
                tableComponents[i].color=new Color(1,0.62f,0.62f,tableComponents[i].color.a);
            }

            if(tableComponents[i].gameObject.name=="BG3")
            {
                tableComponents[i].color=new Color(1,0.78f,0.78f,tableComponents[i].color.a);
            }
        }
    }

    /// <summary>
    /// Gives the first two teams of groups A to H the slots 0 to 15, using each slot once.
    /// First-placed teams of A, C, E and G take 0, 2, 4 and 6, and their second-placed teams take
    /// 9, 11, 13 and 15. First-placed teams of B, D, F and H take 8, 10, 12 and 14, and their
    /// second-placed teams take 1, 3, 5 and 7. So slots 0 and 1 pair A's first with B's second, and
    /// slots 8 and 9 pair B's first with A's second.
    /// </summary>
    public void selectTournementNum(GameObject[] tableObjs)
    {
        Bet_TableManager[] table=new Bet_TableManager[tableObjs.Length];
        for(int i=0;i<tableObjs.Length;i++)
        {
            table[i]=tableObjs[i].GetComponent<Bet_TableManager>();
        }


        for(int i=0;i<table.Length;i++)
        {
            // Names are compared upper-cased and trimmed, so " c " counts as C. Any other name
            // leaves its teams at the treeNum of -1 set by Refresh.
            string gn=table[i].groupName.ToUpper().Trim();

            if(gn=="A")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=0;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=9;
            }
            if(gn=="B")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=8;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=1;
            }
            if(gn=="C")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=2;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=11;
            }
            if(gn=="D")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=10;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=3;
            }
            if(gn=="E")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=4;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=13;
            }
            if(gn=="F")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=12;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=5;
            }
            if(gn=="G")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=6;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=15;
            }
            if(gn=="H")
            {
                table[i].tableLines[0].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=14;
                table[i].tableLines[1].GetComponent<Bet_TableLine_Manager>().country.gameObject.GetComponent<TeamRecord>().treeNum=7;
            }
        }
    }

}

/*
 * Supplies the per-turn helpers that the scene controller calls in order: clearing and spawning
 * balls, giving balls past a depth line a rubber material, deciding when a turn has ended and
 * whether a ball lies in the goal box, placing the players by role, and sliding banner panels in
 * and out. The ballObj array filled by MakeBall is read back by the caller. player1 and player2
 * must be assigned before showObject runs on a panel carrying ShowGoal_manager, because that path
 * reads their scores.
 */
using UnityEngine;
using System.Collections;

public class DetailFunc_game : MonoBehaviour {
	[HideInInspector]
	public GameObject[] ballObj;
	[HideInInspector]
	public GameObject player1,player2;

		/// <summary>
		/// Balls are found by the "ball" tag, so every tagged object goes, not only those in
		/// ballObj; DestroyImmediate removes them at once rather than at the end of the frame.
		/// </summary>
		public void DestroyAllBall(){
			GameObject[] BallObjs = GameObject.FindGameObjectsWithTag("ball");
			for (int i = 0; i <BallObjs.Length; i++) 
				DestroyImmediate(BallObjs[i]);		
		}

		public void MakeBall(int ball_num, GameObject ballPrefab, GameObject ballParent, Vector3 localScale, Vector3 stand_pos, float minX, float maxX){
			ballObj = new GameObject[ball_num];

			// Four spots share stand_pos and step right by a quarter of the maxX-minX span,
			// starting from stand_pos.x itself. With minX 0 and maxX 0.87 the step is 0.2175, so
			// the first spot sits at stand_pos.x and the fourth at stand_pos.x + 0.6525.
			Vector3[] pos = new Vector3[4];
			float widthInterval = (maxX - minX)/4;
			for (int i = 0; i < 4; i++) {
				pos [i] = stand_pos;
				Vector3 inVec = stand_pos;
				inVec.x = stand_pos.x + (widthInterval*i);
				pos [i] = inVec;
			}

			// Each clone is parented first, then placed at its spot in world space and given the
			// requested local scale.
			for (int i = 0; i < ball_num; i++) {
				ballObj[i] = Instantiate(ballPrefab) as GameObject;
				ballObj [i].transform.parent = ballParent.transform;
				ballObj [i].transform.position = pos[i];
				ballObj [i].transform.localScale = localScale;	
			}		
		}

		/// <summary>
		/// A turn ends once every ball's local z is at or below local_bottomZ; any ball still above
		/// it returns false, and an empty array returns true.
		/// </summary>
		public bool CheckFinish_turn(float local_bottomZ, GameObject[] in_ballObj){
			int arr_length = in_ballObj.Length;

			for (int i = 0; i < arr_length; i++) {
				if(in_ballObj[i].transform.localPosition.z > local_bottomZ)
					return false;
			}
			return true;
		}

	/// <summary>
	/// Returns true as soon as one ball lies strictly inside the box: x between startX and endX,
	/// and z below startZ and above endZ, so startZ must be the larger z bound.
	/// </summary>
	public bool isGoal(float startX, float endX, float startZ, float endZ, GameObject[] in_goalObj){
		for (int i = 0; i < in_goalObj.Length; i++) {
			Vector3 pos = in_goalObj [i].transform.localPosition;
			print (pos);
			if(pos.x > startX && pos.x < endX && pos.z < startZ && pos.z > endZ)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Slides showObj to showX over 1 s and holds it until 1.5 s have passed. It then slides to
	/// endX over 1 s and snaps back to its starting local position, so the next call begins from
	/// the same place; the object needs a moveInfo component.
	/// </summary>
	public IEnumerator showObject(GameObject showObj){
		if (showObj.GetComponent<ShowGoal_manager> () != null) {
			showObj.GetComponent<ShowGoal_manager>().label_player1_score.text =player1.GetComponent<player>().score.ToString();
			showObj.GetComponent<ShowGoal_manager>().label_player2_score.text = player2.GetComponent<player>().score.ToString();
		}

		float show_posX = showObj.GetComponent<moveInfo> ().showX;
		float gone_posX = showObj.GetComponent<moveInfo> ().endX;
		
		Vector3 oriPos = showObj.transform.localPosition;
		
		LeanTweenJ.Move_local_x (showObj, show_posX, 1f, LeanTweenType.easeOutExpo);
		
		yield return new WaitForSeconds(1.5f);
		
		LeanTweenJ.Move_local_x (showObj, gone_posX, 1f, LeanTweenType.easeInExpo);
		
		yield return new WaitForSeconds(1.0f);

		showObj.transform.localPosition = oriPos;
	}

	/// <summary>
	/// Balls whose local z has dropped below local_bottomZ get the rubber material; this runs every
	/// frame of a turn, so balls already past the line get the same material again.
	/// </summary>
	public void makeRubberBall(GameObject[] in_goalObj, float local_bottomZ, PhysicMaterial rubberMat){
		for (int i = 0; i < in_goalObj.Length; i++) {
			if(in_goalObj[i].transform.localPosition.z < local_bottomZ){
				in_goalObj[i].GetComponent<SphereCollider>().material = rubberMat;
			}
		}
	}

	/// <summary>
	/// When player1 attacks, both players sit at the local origin; otherwise player1 moves to +gap
	/// on z and player2 to -gap.
	/// </summary>
	public void change_playerPos(bool is_player1Attack, GameObject player1, GameObject player2, float gap){
		
		if (is_player1Attack) {
			player1.transform.localPosition = new Vector3(0,0,0);
			player2.transform.localPosition = new Vector3(0,0,0);
		}else{
			player1.transform.localPosition = new Vector3(0,0,gap);
			player2.transform.localPosition = new Vector3(0,0,-gap);
		}
	}
}

/*
 * Lights up to three stars at the end of a level according to a win count. Start captures the
 * current spawner index as the level. GetFinalStars picks that level's three thresholds and plays
 * the alpha tween of each star reached.
 */
using UnityEngine;

public class StarsLevel : MonoBehaviour
{
	public static StarsLevel Instance;
	public TweenAlpha[] Star;
	
	private int LevelGame;

	//Количесвто звезд= 5 15 28 
	private int[] Level1Win = new int[3] { 5, 15, 28 };

	//Количесвто звезд= 10 20 35 
	private int[] Level2Win = new int[3] { 10, 20, 35 };

	//Количесвто звезд= 15 25 40 
	private int[] Level3Win = new int[3] { 15, 25, 40 };

	//Количесвто звезд= 30 40 60 
	private int[] Level4Win = new int[3] { 30, 40, 60 };
	
	void Start ()
	{
		Instance = this;

		LevelGame = TrainSpawnManager.currentSpawner;
	}

	public void GetFinalStars (int winNum)
	{

		// Levels other than 0 to 3 match no case, so no star is shown.
		switch (LevelGame) {

		case 0:
			CheckNumbers (winNum, Level1Win);
			break;

		case 1:
			CheckNumbers (winNum, Level2Win);
			break;

		case 2:
			CheckNumbers (winNum, Level3Win);
			break;

		case 3:
			CheckNumbers (winNum, Level4Win);
			break;

		}
	}

	/// <summary>
	/// Thresholds are checked in order. For example, 18 wins on level 0 (5, 15, 28) passes 5 and 15
	/// and lights two stars.
	/// </summary>
	private void CheckNumbers (int winNum, int[] levelNeed)
	{
		if (winNum >= levelNeed [0]) {
			
			TweenStar (Star [0]);
			if (winNum >= levelNeed [1]) {
				
				TweenStar (Star [1]);
				if (winNum >= levelNeed [2]) {
					
					TweenStar (Star [2]);
				}
				
			}
		}
	}

	
	
	//Измение состояние тона
	private void TweenStar (TweenAlpha item)
	{
		item.ResetToBeginning ();
		item.PlayForward ();
		
		
	}
}

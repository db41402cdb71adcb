/*
 * Adds the count of Player-tagged objects to the score each physics step, and shows a game-over
 * final score once none remain.
 */
using UnityEngine;

public class UpdateScore : MonoBehaviour 
{

	private int score;
	
	// FixedUpdate is called once per physics step
	private void FixedUpdate () 
	{
		int newScore = GameObject.FindGameObjectsWithTag("Player").Length;
		score += newScore;
		if (newScore > 0)
		{
			guiText.text = "Score: " + score;
		}
		else
		{
			guiText.text = "Final Score: " + score + " Game Over";
		}
	}
}

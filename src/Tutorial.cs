/*
 * Plays a looping scripted tutorial in which the Loop coroutine resets every prop and then steps
 * through captions on fixed waits. It shows the selected peg, the green move markers, a tweened
 * slide into the empty hole and the jumped peg's removal. One pass lasts 26 delay units, which is
 * 26 seconds at the default delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
	[SerializeField]
	Text instructions;
	[SerializeField]
	GameObject fingerPeg;
	[SerializeField]
	GameObject legalMoveMarkers;
	[SerializeField]
	GameObject slidePeg;
	[SerializeField]
	Transform emptyPeg;
	[SerializeField]
	Image selectPegImage;
	[SerializeField]
	Sprite emptySprite;
	[SerializeField]
	Sprite pegSprite;
	[SerializeField]
	ParticleSystem particle;
	[SerializeField]
	Image removePeg;
	
	/// <summary>
	/// Base unit in seconds for every wait, so changing it scales the whole loop.
	/// </summary>
	float delay = 1;


	void OnEnable()
	{
		StartCoroutine(Loop());
	}

	IEnumerator Loop()
	{
		while (true) {
			// Setup
			legalMoveMarkers.GetComponent<LegalMoveMarkers>().ShowAllMarkers();
			legalMoveMarkers.SetActive(false);
			selectPegImage.sprite = pegSprite;
			fingerPeg.SetActive(false);
			slidePeg.SetActive(false);
			// Puts the slide peg back on the finger peg, undoing the previous pass's tween.
			slidePeg.transform.position = fingerPeg.transform.position;
			removePeg.sprite = pegSprite;
			instructions.text = "Instructions";

			// Slide Peg
			yield return new WaitForSeconds(delay * 2);
			instructions.text = "To move a peg, you simply touch and hold your finger down to drag it.";
			
			yield return new WaitForSeconds(delay * 4);
			instructions.text = "The selected peg will become highlighted like this.";
			fingerPeg.SetActive(true);
			
			yield return new WaitForSeconds(delay * 4);
			instructions.text = "Spaces you can move to will be highlighted in green, like this.";
			legalMoveMarkers.SetActive(true);
			fingerPeg.gameObject.SetActive(false);
			
			yield return new WaitForSeconds(delay * 4);
			instructions.text = "Slide your finger onto an empty space to move the selected peg.";
			selectPegImage.sprite = emptySprite;
			slidePeg.SetActive(true);
			// At a delay of 1, this 2-second GoKit tween ends halfway through the following
			// 4-second wait.
			slidePeg.transform.positionTo(2f, emptyPeg.position);
			legalMoveMarkers.SetActive(false);
			
			yield return new WaitForSeconds(delay * 4);
			instructions.text = "The peg you moved over will be removed from the board.";
			removePeg.sprite = emptySprite;
			particle.Play();
			
			yield return new WaitForSeconds(delay * 4);
			instructions.text = "The goal of the game is to end up with only one peg left.";
		
			// After this last wait the loop returns to the setup step.
			yield return new WaitForSeconds(delay * 4);
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}

/*
 * Swaps an idle object for a show object and restarts the tk2d animation from frame 0; ShowEnd
 * swaps them back. Runs in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RHANI_CBEffect_DuckSceneAni : MonoBehaviour {
	
	public GameObject pervertIdle;
	public GameObject pervertShow;
	public tk2dSpriteAnimator showAnim;
	
	public void ShowStart(){
		pervertIdle.SetActive(false);
		pervertShow.SetActive(true);
		
		
		showAnim.SetFrame(0);
		showAnim.Play();
	}

	public void ShowEnd(){
		pervertIdle.SetActive(true);
		pervertShow.SetActive(false);
	}
	
}

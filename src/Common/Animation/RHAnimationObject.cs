/*
 * Shared base: Start caches the Cani found on the object named AniManager.
 */
using UnityEngine;

public class RHAnimationObject : MonoBehaviour {

		protected Cani aniMgr;

		protected void Start(){
				if(!aniMgr){
					aniMgr = GameObject.Find("AniManager").GetComponent<Cani>();
				}
		}
}

/*
 * Plays one clip per sequence step: after the base setup it subscribes to the animation manager's
 * sequence delegate, and each step's enum value picks a clip by index.
 */
using UnityEngine;

public class RHAnimationScene : RHAnimationObject {
	
		public AnimationClip[] seqAnimations;

		void Start(){
				
				base.Start();
				RegDelegate();
				
				
		}
		
		
		void RegDelegate(){
				aniMgr.SequenceDelegate += OnSequence;

		}
		
		void OnSequence(SEQUENCE seq){
				int idx = (int)seq;
				// Example: step value 2 plays seqAnimations[2]. Steps past the array end, or with
				// a null slot, are ignored.
				if(seqAnimations.Length > idx && seqAnimations[idx] != null){
					animation.Stop();
					animation.Play(seqAnimations[idx].name);
				}
			
		}
}

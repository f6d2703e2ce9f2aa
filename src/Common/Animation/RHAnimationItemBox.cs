using UnityEngine;

public class RHAnimationItemBox : RHAnimationObject {
	
		public GameObject itemBox;

		void Start(){
				// base.Start must run first, because it finds aniMgr and RegDelegate subscribes to
				// it.
				base.Start();
				RegDelegate();
		}
		
		void RegDelegate(){
				aniMgr.ItemDelegate += OnItemNote;
				aniMgr.ItemPickDelegate += OnItemPick;
		}
		
		// An item note brings the box out; a pick takes it away.
		void OnItemNote(int pattern){
				itemBox.SetActive(true);
		}
		
		void OnItemPick(BOX_ITEM itemType){
				itemBox.SetActive(false);
		}
}

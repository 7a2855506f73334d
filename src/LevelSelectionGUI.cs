/*
 * Level list view. UpdateGUI rebuilds the grid from the controller's drawList, and the button
 * handlers forward to the controller.
 */
using UnityEngine;



	public class LevelSelectionGUI : MonoBehaviour {

		public UIGrid grid;
		public LevelScrollItem scrollItem;

		LevelSelectionGUICtrl controller;

		public void Init (LevelSelectionGUICtrl ctrl)
		{
			this.controller = ctrl;
		}

		public void UpdateGUI(){
			for (int i = 0; i < grid.transform.childCount; i++) {
				GameObject go = grid.transform.GetChild(i).gameObject;
				// Deactivating hides each old item at once, since Destroy only takes effect at the
				// end of the frame.
				go.SetActive(false);
				Destroy(go);
			}
			grid.Reposition();

			for (int i = 0; i < controller.drawList.Count; i++) {
				// Entries with a levelNumber of 0 or below get no cell.
				if(controller.drawList[i].levelNumber > 0){
				GameObject item = Instantiate(scrollItem.gameObject) as GameObject;
				item.transform.parent = grid.transform;
				item.transform.localEulerAngles = Vector3.zero;
				item.transform.localScale = Vector3.one;
				item.transform.localPosition = Vector3.zero;
				// The name is levelNumber/10 followed by the number: level 7 becomes 07 and level
				// 12 becomes 112.
				item.name = ((controller.drawList[i].levelNumber)/10).ToString()+ controller.drawList[i].levelNumber.ToString();

				item.SetActive(true);
				
				LevelScrollItem lvlItem = item.GetComponent<LevelScrollItem>();
				
				lvlItem.Setup(controller.drawList[i]);
				}
			}
			grid.Reposition();
		}

		public void LevelSelected(string levelNumber){
			controller.LevelSelected(levelNumber);
		}
	
		public void BackButtonPressed(){
			controller.BackButtonPressed();
		}

		public void MoreGamesButtonPressed()
		{
			controller.MoreGamesButtonPressed();
		}
		
		public void AdvertisementButtonPressed()
		{
			controller.AdvertisementButtonPressed();
		}
	}

/*
 * ButtonMessage sends its methodName with the message string to target on click. LevelScrollItem
 * fills one level-selection cell from a LevelData.
 */
using UnityEngine;


	public class ButtonMessage : MonoBehaviour
	{

		public GameObject target;
		public string methodName;
		public string message;
		
		public void OnClick()
		{
			if ( target != null && !string.IsNullOrEmpty( methodName ) )
				target.SendMessage( methodName, message );
		}
	}

	public class LevelScrollItem : MonoBehaviour {

		public UILabel lvlNumber;
		public UISprite LockSprite;
	
		public ButtonMessage message;
	
		public UISprite[] stars;
	
		public string activeSpriteName;
		public string passiveSpriteName;
	
		LevelData m_data;
		
		public void Setup(LevelData data)
		{
		// The first starsCount stars get the active sprite: with three stars and a starsCount of
		// 2, the last one is passive.
		for(int i = 0; i < stars.Length; i++){
			if(i < data.starsCount){
				stars[i].spriteName = activeSpriteName;
			}
			else{
				stars[i].spriteName = passiveSpriteName;
			}
		}
	
			lvlNumber.text = data.levelNumber.ToString();
			if(!data.isLoked)
			{
				LockSprite.gameObject.SetActive(false);
				message.message = data.levelNumber.ToString();
			}
			else
			{
				LockSprite.gameObject.SetActive(true);
				// Clearing target makes OnClick do nothing, so a locked cell sends no message.
				message.target = null;
			}
		}
	}

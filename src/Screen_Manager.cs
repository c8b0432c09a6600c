using UnityEngine;

public class Screen_Manager : MonoBehaviour{

	public static Screen_Manager Instance;
	
	private void Awake()
	{
		Instance = this;
	}
	
	//Level end: the ad wait, then the level end prefab, through the GameManager's own flow
	public void Screen_LevelEnd()
	{
		GameManager.Instance.playerInGame = false;
		GameManager.Instance.StartCoroutine(GameManager.Instance.loadingCompleteDialogs("LevelEnd"));
	}
	
	//In game: only the mobile HUD is shown
	public void Screen_MainGame()
	{
		GameManager.Instance.removeAllPrefabs();
		GameManager.Instance.displayPrefab(GameManager.Instance.MobileHUD_Prefab);
		GameManager.Instance.playerInGame = true;
	}
}

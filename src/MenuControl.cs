using UnityEngine;


public class MenuControl : MonoBehaviour
{
	public string screenName;
	public AudioClip hoverAudio;
	public Camera camera_enable;
	public Camera camera_disable;
	public GameObject screen_enable;
	public GameObject screen_disable;
	public GameObject click;
	public GameObject GameManager;
	public GameObject select;
	public GameObject nowScreen;
	public bool isStart;
	private string moreGamesURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	private string curGameURL = "https://play.google.com/store/apps/details?id=";

	private void Start(){
		GameManager = GameObject.Find ("Manager");
		if (isStart) {
			GameManager.GetComponent<GameManager>().isMenu = true;
			GameManager.GetComponent<GameManager>().deact = nowScreen;
		}
	}

    void OnMouseUp(){
        switch (screenName)
        {
            case "moregames":
                Application.OpenURL(moreGamesURL);
                break;
            case "rate":
                #if UNITY_ANDROID
                    string link = curGameURL + Application.identifier;
                    Application.OpenURL(link);
                #endif
                break;
            case "next":
                Instantiate(click);
                GameManager.GetComponent<GameManager>().deact = select;
                camera_disable.enabled = false;
                camera_enable.enabled = true;
                screen_enable.SetActive(true);
                screen_disable.SetActive(false);
                break;
            case "quit":
                Application.Quit();
                break;
			default:
				Debug.Log ("Unknown menu control option!");
				break;
        }
    }

}

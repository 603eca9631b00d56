using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handlers are public and parameterless so button click events can call them.
/// </summary>
public class GooglePlayCon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// _____Google Play_____
	public void Conection(){
		GooglePlayConnection.instance.connect();
	}

	public void Disconection(){
		GooglePlayConnection.instance.disconnect();
	}

	public void Achieve(){
		GooglePlayManager.instance.ShowAchievementsUI();
	}
	
	public void Leader(){
		GooglePlayManager.instance.showLeaderBoardsUI();
	}

	// ______Google___Adsc___
	public void GoAds(){
		// The scene must be in the build settings under this exact name.
		Application.LoadLevel("ButtonTestAds");
	}
}

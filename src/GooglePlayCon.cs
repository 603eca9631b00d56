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
		GooglePlayConnection.Instance.Connect();
	}

	public void Disconection(){
		GooglePlayConnection.Instance.Disconnect();
	}

	public void Achieve(){
		GooglePlayManager.Instance.ShowAchievementsUI();
	}
	
	public void Leader(){
		GooglePlayManager.Instance.ShowLeaderBoardsUI();
	}

	// ______Google___Adsc___
	public void GoAds(){
		// The scene must be in the build settings under this exact name.
		Application.LoadLevel("ButtonTestAds");
	}
}

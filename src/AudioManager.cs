/*
 * Plays looping menu or gameplay music and bike sound effects, choosing the music by the loaded
 * scene name and reading volumes from PlayerPrefs every frame. EventManager events start the
 * effect methods while this object is enabled. The object persists across scene loads, so
 * inGamePlayed carries from one scene to the next.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
public AudioSource Music;
public AudioSource FxChar;
public AudioSource FxEnemy;
public AudioSource FxMisc;
public AudioClip[] clip;
/// <summary>
/// True while clip[1] is the music, so moving between two gameplay scenes does not restart the
/// track.
/// </summary>
bool inGamePlayed;

void OnEnable()
{
	EventManager.OnDerrapin += 	new EventManager.ActivatorEventHandler(Derrape);
	EventManager.OnFrenin += 	new EventManager.ActivatorEventHandler(Freno);
	EventManager.OnAcelerin += 	new EventManager.ActivatorEventHandler(Acelerar);
	EventManager.OnRalentin += 	new EventManager.ActivatorEventHandler(Ralentin);
	// Both the circuit start and the idle event start the same idle loop.
	EventManager.OnCircuitStart+=new EventManager.ActivatorEventHandler(Ralentin);
}

void OnDisable()
{
	EventManager.OnDerrapin -= 	new EventManager.ActivatorEventHandler(Derrape);
	EventManager.OnFrenin -= 	new EventManager.ActivatorEventHandler(Freno);
	EventManager.OnAcelerin -=	new EventManager.ActivatorEventHandler(Acelerar);
	EventManager.OnRalentin -=	new EventManager.ActivatorEventHandler(Ralentin);
	EventManager.OnCircuitStart-=new EventManager.ActivatorEventHandler(Ralentin);
}

void Awake()
{
	// The methods below read clip[0], 1, 2, 3, 5 and 7, so the array needs at least eight entries.
	Music.clip= clip[0];
	Music.Play();
	Music.loop=true;
}

void Start()
{
	DontDestroyOnLoad(gameObject);
}

void OnLevelWasLoaded (int level)
{
	// Scenes named "1" to "8" count as gameplay; loading "2" right after "1" leaves the music
	// running.
	if(Application.loadedLevelName=="1" || Application.loadedLevelName=="2" || Application.loadedLevelName=="3" || Application.loadedLevelName=="4" || Application.loadedLevelName=="5" || Application.loadedLevelName=="6"|| Application.loadedLevelName=="7" || Application.loadedLevelName=="8")
	{
		if(!inGamePlayed)
		{
			Music.clip= clip[1];
			Music.Play();
			inGamePlayed=true;
			Music.loop=true;
		}
	}
	// Leaving gameplay for any other scene restores clip[0] and stops FxMisc, so the idle loop
	// ends there.
	if(Application.loadedLevelName!="1" && Application.loadedLevelName!="2" && Application.loadedLevelName!="3" && Application.loadedLevelName!="4" && Application.loadedLevelName!="5" && Application.loadedLevelName!="6"&& Application.loadedLevelName!="7" && Application.loadedLevelName!="8" && inGamePlayed==true)
	{
		Music.clip= clip[0];
		Music.Play();
		inGamePlayed=false;
		Music.loop=true;
		FxMisc.Stop();
	}
}

void Update ()
{
	// If the key is unset, volume defaults to 0.5; all three effect sources share the FxSound key.
	Music.volume=PlayerPrefs.GetFloat("Music",0.5f);
	FxChar.volume=PlayerPrefs.GetFloat("FxSound",0.5f);
	FxEnemy.volume=PlayerPrefs.GetFloat("FxSound",0.5f);
	FxMisc.volume=PlayerPrefs.GetFloat("FxSound",0.5f);
}

void Derrape()
{
	// Skid and brake sounds play once and replace whatever FxChar was playing, including the
	// looping acceleration clip.
	FxChar.clip=clip[2];
	FxChar.loop=false;
	FxChar.Play();
}

void Freno()
{
	FxChar.clip=clip[3];
	FxChar.loop=false;
	FxChar.Play();
}

void Acelerar()
{
	FxChar.clip=clip[7];
	FxChar.loop=true;
	FxChar.Play();
}

void Ralentin()
{
	// The idle loop plays on FxMisc, apart from FxChar, so it keeps sounding under the other
	// effects.
	FxMisc.clip=clip[5];
	FxMisc.loop=true;
	FxMisc.Play();
}

}

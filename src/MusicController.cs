/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate's GameObject.
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	public static MusicController Instance;
	
	void Awake() {
		InstantiateController();
	}
	
	void InstantiateController(){
		if(Instance == null){
			Instance = this;
			DontDestroyOnLoad(this);
		}
		else if(this != Instance)
			Destroy(this.gameObject);
	}
}

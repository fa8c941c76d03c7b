using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class FontChanger : MonoBehaviour {

	public Text[] alltexts;
	public Font[] fonts;
    // Start is called before the first frame update
    void Start() {
        for (int i = 0; i < alltexts.Length; i++) {
            // menu.fontno must be a valid index into fonts.
            alltexts[i].font = fonts[menu.fontno];
        }
    }

    // Update is called once per frame
    void Update() {
        
    }
}

/*
 * Changes a texture index: T cycles it, V saves it under the PlayerPrefs key newTop and N loads it
 * back. Only the index changes; no texture is applied here.
 */
using UnityEngine;

public class textureforplayer : MonoBehaviour
{
    public Texture[] textures;
    public int currentTexture;
    public string thisOne;
    void Start()
    {
        
    }

   
    void Update()
    {
      
        if (Input.GetKeyDown(KeyCode.T))
        {
            currentTexture++;
            // Wraps around, so with 3 textures the index goes 0, 1, 2, 0; an empty array makes
            // this modulo throw.
            currentTexture %= textures.Length;
        }

        if (Input.GetKeyDown(KeyCode.V))
        {
           
            PlayerPrefs.SetInt("newTop", currentTexture);
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            currentTexture = PlayerPrefs.GetInt("newTop");
        }
    }
}

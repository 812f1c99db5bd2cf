/*
 * On Awake, gives this object's material a randomly chosen texture from the array.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour {

    public Texture[] textures;

    // Use this for initialization
    void Awake () {

        GetComponent<Renderer>().material.mainTexture = textures[Random.Range(0, textures.Length)];
		
	}
}

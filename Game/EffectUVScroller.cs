/*
 * Scrolls one material's texture offset at a set speed, only while the renderer is visible to a
 * camera.
 */
using UnityEngine;

public class EffectUVScroller : MonoBehaviour {
	public float velocityX = 0.5f; 
	public float velocityY;
	public int matNumber;
	
	Renderer _thisRenderer;
	Material[] _material;
	
	
	void Start()
	{  
		_thisRenderer = renderer;
		if(_thisRenderer){
			// Stays off until OnBecameVisible; matNumber indexes the materials array cached here.
			this.enabled = false;
			_material = _thisRenderer.materials;
		}
	}
	
	void Update() {
		if(velocityX == 0 && velocityY == 0)
			return ;
		// A velocityX of 0.5 moves the offset half a texture width per second.
		_material[matNumber].mainTextureOffset += new Vector2(velocityX * Time.deltaTime,velocityY * Time.deltaTime);
	}
	
	void OnBecameVisible() {
		this.enabled = true ;
	}
	
	void OnBecameInvisible() {
		this.enabled = false ;
	}
}

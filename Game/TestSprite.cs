using UnityEngine;

public class TestSprite : MonoBehaviour {
    /// <summary>
    /// Public field, so Unity shows it in the Inspector and serializes it with the component.
    /// </summary>
    public GameObject dd;
    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}

using UnityEngine;

public class Over_animation : MonoBehaviour {

    public bool isplay;
    Vector3 Base;
   Vector2 rand;
	// Use this for initialization
	void Start () {
        isplay = false;
        Base = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if (isplay) {
             // Each frame jumps to a random offset within radius 10 of the start; clearing isplay
             // leaves the last offset in place.
             rand = Random.insideUnitCircle*10;
            transform.localPosition = Base+new Vector3(rand.x,rand.y,0);
            
        }
	}
}

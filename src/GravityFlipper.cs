using UnityEngine;

public class GravityFlipper : MonoBehaviour
{
	public bool permanent;
	public float newX;
	public float newY;
	// Use this for initialization
	void Start()
	{

	}
	
	// Update is called once per frame
	void Update()
	{
	}
	/// <summary>
	/// Sets world gravity for every body. A non-permanent flipper is destroyed after one use.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player") {
			Physics2D.gravity = new Vector2(newX,newY);
			if(!permanent)
					GameObject.Destroy(gameObject);
		}
	}

}
